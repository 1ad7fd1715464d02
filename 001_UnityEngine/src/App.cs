/*
 * Acts as the single scene-wide hub of the match client: one App instance holds the registry of
 * robot users, both teams' data, per-device status objects, the current screen state and the event
 * loop and timer manager. Awake loads configuration, applies display and analytics settings, and
 * registers the handlers that link the event loop to the network. Update runs in a fixed order
 * each frame: the current AppState's Update, then draining posted events, then ticking timers.
 * Outgoing packets go Send → SendProtoEvent → OnSendProto → m_net; incoming RecvProtoEvent bodies
 * are decoded in OnRecvProto and re-posted as ParseProtoEvent. The classes after App are plain
 * data holders and constant tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using System.IO;
using Debug = UnityEngine.Debug;

public class App : MonoBehaviour
{
    // Singleton
    static App s_instance;
    /// <summary>
    /// Set to this object in Awake, so it is null for any code that reads it before Awake has run.
    /// </summary>
    public static App Instance { get { return s_instance; } }
    Canvas m_canvas;

    /// <summary>
    /// Replaces every device-status holder with a fresh object rather than clearing it in place.
    /// Any reference to an old object cached elsewhere keeps the stale values after a reset. The
    /// paired arrays each get exactly two entries.
    /// </summary>
    private void DeviceDateInit()
    {
        baseShield = new SHIELDDATA();
        //飞机
        redAirplaneStatus = new AirplaneStatusNotify();
        blueAirplaneStatus = new AirplaneStatusNotify();

        //基地
        baseRobotDevStatus = new BaseRobotDevStatus[2] { new BaseRobotDevStatus(), new BaseRobotDevStatus() };

        // 飞镖云台
        flycats = new FlycatStatus[2] { new FlycatStatus(), new FlycatStatus() };

        // 飞镖发射机
        dartwells = new DartWellStatus[2] { new DartWellStatus(), new DartWellStatus() };

        // 供弹机构
        supplies = new SupplyStatus[2] { new SupplyStatus(), new SupplyStatus() };

        // 神符 
        runeInfo = new RuneData[2] { new RuneData(), new RuneData() };

        // 前哨站
        outpostInfo = new OutpostDeviceStatusSync[2] { new OutpostDeviceStatusSync(), new OutpostDeviceStatusSync() };

        // 兑换站
        exchangeInfo = new ExchangeProState[2] { new ExchangeProState(), new ExchangeProState() };

        // 科技核心
        techcoreInfo = new TechCoreState[2] { new TechCoreState(), new TechCoreState() };
        // engineVersionQueryTime is set to DateTime.MinValue to mark that no query time has been
        // recorded yet.
        radarRadioState = new RadarRadioStateData[2] { new RadarRadioStateData(), new RadarRadioStateData() };
        engineVersionState = new S1BattleProto2024EngineVersionState();
        engineVersionQueryTime = DateTime.MinValue;
    }

    /// <summary>
    /// Resets the lineup data and its query bookkeeping together. LineupInfoStatus starts at
    /// QueryFailed, and LineupInfoError gets a new array of six entries that are all false.
    /// </summary>
    public void TeamLineupInfoInit()
    {
        TeamLineupInfoDateClear();
        updateLineupInfoTime = DateTime.MinValue;
        LineupInfoStatus = TeamLineupInfoStatus.QueryFailed;
        LineupInfoError = new bool[6];
    }

    public void TeamLineupInfoDateClear()
    {
        // TeamLineup is created with two null slots, so this loop is what first fills them. Each
        // new TeamLineupInformation starts with eleven inspectionRobots entries of -1 and a
        // lineupStandardStatus of -1.
        for (int count = 0; count < TeamLineup.Length; count++)
        {
            TeamLineup[count] = new TeamLineupInformation();
        }
    }

    /// <summary>
    /// Team also starts with null slots; indexing a team's fields before this has run throws
    /// NullReferenceException. It runs from CreateUsers and UserDateInit.
    /// </summary>
    private void TeamDateInit()
    {
        for (int index = 0; index < Team.Length; index++)
        {
            Team[index] = new TeamInfoData();
        }

        TeamLineupInfoInit();
    }

    /// <summary>
    /// Users are keyed by m_data.m_uid. A duplicate uid returns false and the existing User stays
    /// registered; the new object is dropped.
    /// </summary>
    public bool AddUser(User u)
    {
        if (IsUserExist(u.m_data.m_uid))
        {
            return false;
        }

        m_users.Add(u.m_data.m_uid, u);
        return true;
    }

    /// <summary>
    /// The existence check only decides the return value; the Dictionary Remove would also return
    /// false for a missing key.
    /// </summary>
    public bool RemoveUser(ulong uid)
    {
        if (!IsUserExist(uid))
        {
            return false;
        }

        return m_users.Remove(uid);
    }

    public bool IsUserExist(ulong uid)
    {
        return m_users.ContainsKey(uid);
    }

    /// <summary>
    /// Scans the values and compares m_data.m_uid instead of looking up the key. It returns null
    /// when nothing matches, so callers must check before using the result.
    /// </summary>
    public User FindUser_ByUID(ulong uid)
    {
        foreach (var u in m_users)
        {
            if (u.Value.m_data.m_uid == uid)
            {
                return u.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Like the other FindUser_By* lists, this builds a new list on each call and returns it empty,
    /// never null, when nothing matches.
    /// </summary>
    public List<User> FindUser_ByTid(uint tid)
    {
        List<User> ret = new List<User>();
        foreach (var u in m_users)
        {
            if (u.Value.m_data.m_tid == tid)
            {
                ret.Add(u.Value);
            }
        }

        return ret;
    }

    public List<User> FindUser_ByTeam(sbyte teamid)
    {
        List<User> ret = new List<User>();
        foreach (var u in m_users)
        {
            if (u.Value.m_data.m_team_id == teamid)
            {
                ret.Add(u.Value);
            }
        }

        return ret;
    }

    /// <summary>
    /// Uses ordinal string equality, so the match is case-sensitive and a null account matches only
    /// users whose m_account is null.
    /// </summary>
    public List<User> FindUser_ByAccount(string account)
    {
        List<User> ret = new List<User>();
        foreach (var u in m_users)
        {
            if (u.Value.m_data.m_account == account)
            {
                ret.Add(u.Value);
            }
        }

        return ret;
    }

    public List<User> FindUser_ByNickName(string nickname)
    {
        List<User> ret = new List<User>();
        foreach (var u in m_users)
        {
            if (u.Value.m_data.m_nickname == nickname)
            {
                ret.Add(u.Value);
            }
        }

        return ret;
    }

    public List<User> FindUser_ByLocation(e_Role_Location l)
    {
        List<User> ret = new List<User>();
        foreach (var u in m_users)
        {
            if (u.Value.m_data.m_curr_location == l)
            {
                ret.Add(u.Value);
            }
        }

        return ret;
    }

    /// <summary>
    /// For each user, empties the buff collection, then posts one UIBuffChangeEvent with op -1 and
    /// the uid cast to int as robotid, so the UI gets one event per robot.
    /// </summary>
    public void ClearUsersBuff()
    {
        foreach (var u in m_users)
        {
            u.Value.m_buffs.Clear();
            Debuger.Log(DebugLogEnum.JUDGE, string.Format("清空buff {0}", (int)u.Value.m_data.m_uid));
            UIBuffChangeEvent ev = new UIBuffChangeEvent();
            ev.robotid = (int)u.Value.m_data.m_uid;
            ev.op = -1;
            Instance.PostEvent(ev);
        }
    }

    /// <summary>
    /// For each id in RobotIDList whose user reports connState, sends three GM commands that carry
    /// the id. For example, robot 3 produces "-modulequery 3", "-modulesncode 3" and
    /// "-cameracountryquery 3".
    /// </summary>
    public void QuerryUsersVersion()
    {
        foreach (var robotiditem in Instance.RobotIDList)
        {
            if (FindUser_ByUID((ulong)robotiditem).m_data.m_status.connState)
            {
                Utility.JudgeSendGMOrder(string.Format("-modulequery {0}", robotiditem));
                Utility.JudgeSendGMOrder(string.Format("-modulesncode {0}", robotiditem));
                Utility.JudgeSendGMOrder(string.Format("-cameracountryquery {0}", robotiditem));
            }
        }
    }
    /// <summary>
    /// Walks by index from the last entry down to the first. ElementAt on a Dictionary enumerates
    /// from the start each time, so one pass costs quadratic work in the user count.
    /// </summary>
    void UpdateUsers()
    {
        // 遍历每一个User实例
        for (int i = m_users.Count - 1; i >= 0; i--)
        {
            var u = m_users.ElementAt(i);
            u.Value.Update();
        }
    }

    private void ClearUsers()
    {
        if (m_users.Count != 0)
        {
            m_users.Clear();
        }
    }

    /// <summary>
    /// Rebuilds the registry from scratch. It creates uids 1 to 11 and 101 to 111, which is 22
    /// users, each typed through Utility.GetRobottypeByRobotID. Because ClearUsers runs first,
    /// AddUser never rejects a duplicate here. Team and device data are reset afterwards.
    /// </summary>
    public void CreateUsers()
    {
        ClearUsers();

        for (int i = 1; i < 12; i++)
        {
            User u = new User();
            u.Init((ulong)i, (uint)Utility.GetRobottypeByRobotID(i));
            AddUser(u);
        }

        for (int i = 101; i < 112; i++)
        {
            User u = new User();
            u.Init((ulong)i, (uint)Utility.GetRobottypeByRobotID(i));
            AddUser(u);
        }

        TeamDateInit();
        DeviceDateInit();
    }

    /// <summary>
    /// Re-initialises every existing User in place with its own uid and tid, so User objects held
    /// elsewhere remain the registered ones. It then resets team and device data the same way
    /// CreateUsers does.
    /// </summary>
    public void UserDateInit()
    {
        foreach (var user in m_users)
        {
            ulong uid = user.Value.m_data.m_uid;
            uint tid = user.Value.m_data.m_tid;
            user.Value.Init(uid, tid);
        }

        TeamDateInit();
        DeviceDateInit();
    }

    /// <summary>
    /// code records the outcome and is checked in finally, which runs even after the early returns.
    /// 1 means a switch or first entry, 0 means Splash was requested after the first time, -1 means
    /// the same state, -2 means the app is currently in Splash, -3 means Login→Room and -4 means
    /// Room→Login. An exception is logged in catch and leaves code at 1, so finally adds no second
    /// warning.
    /// </summary>
    public void SetState(eAppState state_new)
    {
        int code = 1;

        try
        {
            // 说明：切换状态意味着生成新的状态对象，只管切换之前的状态对象是否离开
            if (m_state == null)
            {
                // 很显然，第一次进入游戏，我们需要出发到闪屏界面
                m_state = new SplashState();
                // The very first call always creates SplashState, whatever state_new is. It does
                // not set curAppState, so GetState returns the enum's default value during that
                // first splash.
                m_state.Init();
            }
            else
            {
                // 闪屏界面只在第一次进入时创建，之后不再切换到闪屏界面
                if (state_new == eAppState.Splash)
                {
                    code = 0;
                    return;
                }

                // 如果前后状态相同，则不进行切换
                if (m_state.m_type == state_new)
                {
                    code = -1;
                    return;
                }

                // 当前处于闪屏界面时不进行切换
                if (m_state.m_type == eAppState.Splash)
                {
                    code = -2;
                    return;
                }

                // 第四：如果是从登录界面切换到房间做，则有异常
                if (m_state.m_type == eAppState.Login
                    && state_new == eAppState.Room)
                {
                    code = -3;
                    return;
                }

                // 第五：如果是从房间界面切换到登录界面，则有异常
                if (m_state.m_type == eAppState.Room
                    && state_new == eAppState.Login)
                {
                    code = -4;
                    return;
                }

                // 处理好了前后状态是否能进行切换之后，后续流程肯定是切换了，那么需要将当前状态资源释放
                m_state.Release();

                // 最后，不要忘了，正常的切换流程要真正的进行
                if (state_new == eAppState.Login)
                {
                    m_state = new LoginState();
                    curAppState = eAppState.Login;
                }
                else if (state_new == eAppState.SelectMatch)
                {
                    m_state = new SelectMatchState();
                    curAppState = eAppState.SelectMatch;
                }
                else if (state_new == eAppState.UserLoginPage)
                {
                    m_state = new UserLoginState();
                    curAppState = eAppState.UserLoginPage;
                }
                else if (state_new == eAppState.Room)
                {
                    m_state = new RoomState();
                    curAppState = eAppState.Room;
                }
                else if (state_new == eAppState.LoginWeb)
                {
                    m_state = new WebLoginState();
                    curAppState = eAppState.LoginWeb;
                }
                else if (state_new == eAppState.Start)
                {
                    m_state = new StartState();
                    curAppState = eAppState.Start;
                }

                m_state.Init();
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning((string.Format("Process App Enter State exception {0}", e)));
        }
        finally
        {
            if (1 != code)
            {
                Debug.LogWarning(string.Format("Process App Enter State error {0}", code));
            }
        }
    }

    /// <summary>
    /// Returns curAppState, which only a successful switch inside SetState updates, not the stored
    /// m_state object.
    /// </summary>
    public eAppState GetState()
    {
        return curAppState;
    }

    // Send ProtoBase to Server
    public void Send(int protoID, S1ProtoBase proto)
    {
        SendProtoEvent ev = new SendProtoEvent();
        ev.protoID = protoID;
        ev.proto = proto;

        PostEvent(ev);
    }

    // Handle Event
    void OnSendProto(SendProtoEvent ev)
    {
        if (ev == null)
        {
            return;
        }

        if (ev.proto == null)
        {
            return;
        }

        if (m_net == null)
        {
            return;
        }

        m_net.Send(ev.protoID, ev.proto);
    }

    /// <summary>
    /// Decodes only a few ids. Among ids that S1ProtoDef.GetProtoType recognises, only LoginAck and
    /// HeartBeatAck are unpacked here, so other recognised ids leave proto null and are dropped.
    /// Among unrecognised ids, only 10080 is unpacked, as a power-state notify.
    /// </summary>
    void OnRecvProto(RecvProtoEvent ev)
    {
        if (ev == null)
        {
            return;
        }

        if (ev.body == null)
        {
            return;
        }

        if (ev.header == null)
        {
            return;
        }

        S1ProtoBase proto = null;

        if (S1ProtoDef.GetProtoType(ev.header.protoID) != null)
        {
            if (ev.header.protoID == S1ProtoDef.ID_S1ProtoLoginAck)
            {
                proto = new S1ProtoLoginAck();
                proto.UnPack(ev.header, new ByteBuffer(ev.body));
            }
            else if (ev.header.protoID == S1ProtoDef.ID_S1ProtoHeartBeatAck)
            {
                proto = new S1ProtoHeartBeatAck();
                proto.UnPack(ev.header, new ByteBuffer(ev.body));
            }
        }
        else
        {
            if (ev.header.protoID == 10080)
            {
                proto = new S1BattleProto2022S2C_PowerStateNotify();
                proto.UnPack(ev.header, new ByteBuffer(ev.body));
            }
        }

        if (proto != null)
        {
            // The decoded packet is posted again together with its original header, so
            // ParseProtoEvent handlers receive the typed object rather than raw bytes.
            ParseProtoEvent packetEvent = new ParseProtoEvent();

            packetEvent.header = ev.header;
            packetEvent.body = proto;

            // 触发引用层数据包分发
            Instance.PostEvent(packetEvent);

            Debuger.Log(DebugLogEnum.COMMON, ("recv packet " + proto.ToString()));
        }
    }

    /// <summary>
    /// With remove_old set, every handler for the id is removed before del is added, which leaves
    /// del as the only handler added through this call.
    /// </summary>
    public void AddEvent(int id, Delegate del, bool remove_old = false)
    {
        if (true == remove_old)
        {
            RemoveAllEvent(id);
        }

        m_eventLoop.AddEvent(id, del);
    }

    /// <summary>
    /// Records the id so that RemoveServerUIAllEvent can detach it later. The same id is recorded
    /// again on each call, so the list can hold duplicates.
    /// </summary>
    public void ServerUIAddEvent(int id, Delegate del, bool remove_old = false)
    {
        AddEvent(id, del, remove_old);
        ServerUIEventID.Add(id);
    }

    /// <summary>
    /// RemoveAllEvent takes only an id, so handlers added under a recorded id through plain
    /// AddEvent are detached here as well. The list is emptied afterwards.
    /// </summary>
    public void RemoveServerUIAllEvent()
    {
        foreach (var eventid in ServerUIEventID)
        {
            RemoveAllEvent(eventid);
        }
        ServerUIEventID.Clear();
    }

    public void RemoveEvent(int id, Delegate del)
    {
        m_eventLoop.RemoveEvent(id, del);
    }

    /// <summary>
    /// These typed overloads only cast to Delegate and forward, so they share the same registration
    /// and removal paths as the untyped methods.
    /// </summary>
    public void AddEvent<T>(int id, Action<T> del, bool remove_old = false) => AddEvent(id, (Delegate)del, remove_old);

    public void ServerUIAddEvent<T>(int id, Action<T> del, bool remove_old = false) => ServerUIAddEvent(id, (Delegate)del, remove_old);

    public void RemoveEvent<T>(int id, Action<T> del) => RemoveEvent(id, (Delegate)del);

    public void PostEvent<T>(T ev) where T : BaseEvent => PostEvent((BaseEvent)ev);

    public void RemoveAllEvent(int id)
    {
        m_eventLoop.RemoveAllEvent(id);
    }

    public void PostEvent(BaseEvent ev)
    {
        m_eventLoop.PostEvent(ev);
    }

    /// <summary>
    /// Keeps taking events until GetEvent returns null, so everything the loop hands out is
    /// processed within this one frame.
    /// </summary>
    void UpdateEvent()
    {
        while (true)
        {
            BaseEvent baseEvent = m_eventLoop.GetEvent();
            if (null == baseEvent)
            {
                break;
            }

            m_eventLoop.ProcessEvent(baseEvent);
        }
    }

    public int AddTimer(int timerID, float delay, long callcount, Delegate callback)
    {
        return m_timer_mgr.AddTimer(timerID, delay, callcount, callback);
    }
    /// <summary>
    /// Both overloads forward to m_timer_mgr and return its result unchanged; the two differ only
    /// in the callback type.
    /// </summary>
    public int AddTimer(int timerID, float delay, long callcount, TimerCallBack callback)
    {
        return m_timer_mgr.AddTimer(timerID, delay, callcount, callback);
    }

    public void RemoveTimer(int timerID)
    {
        // 移除不存在的timer是ok的
        m_timer_mgr.RemoveTimer(timerID);
    }

    /// <summary>
    /// m_timer_debug is initialised with 1.0 in Awake and ticked by frame time here. Whenever
    /// isActive reports true it is reset, and nothing else is done with it in this method. Shared
    /// timers then update.
    /// </summary>
    void UpdateTimers()
    {
        // 保活timer
        m_timer_debug.Tick(Time.deltaTime);
        if (m_timer_debug.isActive())
        {
            m_timer_debug.Reset();
        }

        m_timer_mgr.Update();
    }

    // Lifycycle
    void Awake()
    {
        // The singleton is assigned first, so anything constructed later in Awake that reads
        // App.Instance already finds this object.
        s_instance = this;

        m_net = new Network();

        // 游戏后台依旧运行
        Application.runInBackground = true;

        // 禁用数据统计
        Analytics.enabled = false;
        Analytics.deviceStatsEnabled = false;
        Analytics.limitUserTracking = true;
        //Performance Report数据隐私
        PerformanceReporting.enabled = false;

        // 禁止睡眠
        Screen.sleepTimeout = -1; // SleepTimeout.NeverSleep = -1

        // 禁用开发者模式
        Debug.developerConsoleEnabled = false;

        //设置全屏
        if (Screen.resolutions.Length > 0)
        {
            // Only the exact stored string "false" gives windowed mode; a missing key reads as ""
            // and gives full screen.
            bool isFullScreen = (PlayerPrefs.GetString("isFullScreen", "") == "false" ? false : true);
            // Takes the last entry of Screen.resolutions. The surrounding Length check keeps this
            // index from being -1.
            Resolution maxResolution = Screen.resolutions[Screen.resolutions.Length - 1];
            Screen.SetResolution(maxResolution.width, maxResolution.height, isFullScreen);
        }

        // 日志系统
        gameObject.AddComponent<LogOutput>();

        ServerUIVersion = Application.version;
        serverVersion = "1.0.0.1";
        ServeruiID = 71;

        // Configuration must load before the MatchConfig.Instance.GameModel check below, because
        // LoadDateConfig is what calls MatchConfig.Instance.LoadConfig.
        LoadDateConfig();

        // Ids 0, 1 and 7 connect the event loop to the network send, receive and disconnect paths.
        // Send depends on id 0 being registered here.
        AddEvent(0, new Action<SendProtoEvent>(OnSendProto));
        AddEvent(1, new Action<RecvProtoEvent>(OnRecvProto));
        AddEvent(7, new Action<DisConnectSuccessEvent>(OnDisconnectSuccess));

        // 主线程保活timer
        m_timer_debug.Init(1.0f);
        // Both pause limits start at -1 until other code assigns them.
        ShortPauseMax = -1;
        LongPauseMax = -1;

        if (MatchConfig.Instance.GameModel == 1)  //金银铜
        {
            Application.targetFrameRate = 30;
            QualitySettings.SetQualityLevel(1);
        }
        else  //16强和8强
        {
            Application.targetFrameRate = 60;
            QualitySettings.SetQualityLevel(5);
        }
        // vSyncCount 0 is needed because Unity ignores targetFrameRate while VSync is on, so
        // without it the 30 and 60 limits above would not apply.
        QualitySettings.vSyncCount = 0;

        ExceptionRecorcd.Instance.Init();
    }

    /// <summary>
    /// SetState(Splash) here is the first SetState call, so it takes the path that creates
    /// SplashState. m_canvas is null if this GameObject has no Canvas.
    /// </summary>
    void Start()
    {
        gameObject.AddComponent<WebHeartBeat>();
        m_canvas = gameObject.transform.GetComponent<Canvas>();
        SetState(eAppState.Splash);
    }

    void OnDestroy()
    {
        // Disconnects only when app_login_time is positive, so an app that never logged in or
        // already handled a disconnect skips the call.
        if (Instance.app_login_time > 0)
        {
            m_net.Disconnect();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (m_state != null)
        {
            m_state.Update();
        }
        UpdateEvent();
        UpdateTimers();
    }

    /// <summary>
    /// Setting app_login_time to 0 makes this run once per login, because a later disconnect event
    /// fails the &gt; 0 check. It re-initialises users, team and device data, then posts progress
    /// 0, not paused.
    /// </summary>
    void OnDisconnectSuccess(DisConnectSuccessEvent ev)
    {
        if (app_login_time > 0)
        {
            Debuger.Log(DebugLogEnum.COMMON, "Disconnect Server");
            app_login_time = 0;
            UserDateInit();
            GameProgressNotify progressEvent = new GameProgressNotify();
            progressEvent.curProgress = 0;
            progressEvent.isPause = false;
            PostEvent(progressEvent);
        }
    }

    /// <summary>
    /// Only the MC config path is built here, under StreamingAssets; the other loaders take no path
    /// from this method.
    /// </summary>
    private void LoadDateConfig() //读取配置文件参数
    {
        ServerIPConfig.Instance.LoadConfig();
        MCConfig.LoadMicConfig(Path.Combine(Application.streamingAssetsPath, "Config/McConfig.txt"));
        BuffConfig.Instance.LoadConfig();
        LoadConfig.Instance.InitModuleStateErrorInfo();
        MatchConfig.Instance.LoadConfig();
    }

    // App Data
    [HideInInspector]
    public long app_login_time = -1;   //登陆时间如果未登陆那么login time为0

    [HideInInspector]
    public bool loginWebServerSuccess = false; //web端login成功
    [HideInInspector]
    public float login_WebServerTimeSpan = 0;

    [HideInInspector]
    public bool loginWebFail = false;

    [HideInInspector]
    public bool isReadNetOperation = false;   //是否阅读网络安全
    [HideInInspector]
    public bool isAgreeUserPrivacy = false;     //是否同意相关隐私协议

    [HideInInspector]
    public int ClientId;
    [HideInInspector]
    public uint ClientTid;
    [HideInInspector]
    public uint ClientTeamId;

    [HideInInspector]
    public int totalRound;
    [HideInInspector]
    public int currentRound;

    [HideInInspector]
    public int web_gameid;
    [HideInInspector]
    public string division;
    [HideInInspector]
    public int PrepareCountDownTime;
    [HideInInspector]
    public int GameCountDownTime;
    [HideInInspector]
    public float GamePassTime;
    [HideInInspector]
    public float GameLeftTime;
    [HideInInspector]
    public int GameMode;
    [HideInInspector]
    public GameTypeEnum GameType;
    [HideInInspector]
    public GameTypeVersionEnum GameTypeVersion;
    [HideInInspector]
    public String GameTypeStr;

    [HideInInspector]
    public int lastProgress;
    [HideInInspector]
    public int progress;

    [HideInInspector]
    public bool isPaused = false;
    [HideInInspector]
    public float pausedTime = 0f;

    [HideInInspector]
    public int redShortPauseLeftCount;
    [HideInInspector]
    public int redLongPauseLeftCount;
    [HideInInspector]
    public int blueShortPauseLeftCount;
    [HideInInspector]
    public int blueLongPauseLeftCount;
    /// <summary>
    /// Assigned -1 in Awake, the same start value as LongPauseMax below.
    /// </summary>
    [HideInInspector]
    public short ShortPauseMax;
    [HideInInspector]
    public short LongPauseMax;
    [HideInInspector]
    public byte uwbBSStatus;
    [HideInInspector]
    public float centerPointCoolTime;
    [HideInInspector]
    public Sprite redSchoolIcon;
    [HideInInspector]
    public Sprite blueSchoolIcon;

    [HideInInspector]
    public DateTime updateLineupInfoTime;
    [HideInInspector]
    public TeamLineupInfoStatus LineupInfoStatus;
    /// <summary>
    /// Null until TeamLineupInfoInit allocates six entries; each lineup reset replaces the whole
    /// array.
    /// </summary>
    [HideInInspector]
    public bool[] LineupInfoError;
    [HideInInspector]
    public bool isLineupError = false;
    [HideInInspector]
    public bool isServerLineupError = false;
    [HideInInspector]
    public bool isLineupErrorReport = true;
    [HideInInspector]
    public bool isManualProcessLineup;

    [HideInInspector]
    public int vtmControlHighDelayWarmupSeconds = 10;
    [HideInInspector]
    public int scanInputMode;
    [HideInInspector]
    public bool isBigBulletDetection = true;
    /// <summary>
    /// Holds the ids registered through ServerUIAddEvent and is read only by
    /// RemoveServerUIAllEvent.
    /// </summary>
    List<int> ServerUIEventID = new List<int>();
    [HideInInspector]
    public List<int> RobotWithBaseIDList = new List<int>();
    /// <summary>
    /// QuerryUsersVersion looks up each id here as a uid in m_users.
    /// </summary>
    [HideInInspector]
    public List<int> RobotIDList = new List<int>();
    [HideInInspector]
    public List<int> RobotWithClientIDList = new List<int>();
    public S1BattleProto2022ClientResultDataInfo ResultInfo = new S1BattleProto2022ClientResultDataInfo();
    /// <summary>
    /// Keys are not contiguous: 16, 19 and 20 are absent. Indexing with a missing code throws
    /// KeyNotFoundException, whereas TryGetValue does not.
    /// </summary>
    public Dictionary<int, string> WinReason = new Dictionary<int, string>()
        {
            { 0, "平局" },
            { 1, "败方基地已被摧毁" },
            { 2, "败方机器人已被全部歼灭"},
            { 3, "时间到，按基地血量（再按总血量，总血量一样则平局）" },
            { 4, "时间到，按总血量（总血量一样则平局）" },
            { 5, "时间到，按基地血量判定" },
            { 6, "主裁判手动判定红方胜" },
            { 7, "主裁判手动判定蓝方胜"},
            { 8, "主裁判手动终止比赛"},
            { 9, "时间到，按总伤害血量判定" },
            { 10, "败方基地掉线时间过长" },
            { 11, "时间到，按总剩余血量判定胜负"},
            { 12, "时间到，按前哨站击毁情况判定" },
            { 13, "时间到，按前哨站血量判定" },
            { 14, "时间到，双方前哨站均未被击毁且前哨站剩余血量一致，全队伤害血量高的一方获胜" },
            { 15, "时间到，双方基地、前哨站、哨兵机器人剩余血量、伤害血量一致，总剩余血量高者胜利(总剩余血量一致,平局)" },
            { 17, "双方基地剩余血量，哨兵血量一致，全队伤害血量高的一方获胜" },
            { 18, "时间到，步兵剩余血量高的一方获胜"},
            { 21, "一方胜利点耗尽" },
            { 22, "时间到，胜利点高的一方获胜"},
            { 23, "时间到，按总伤害血量判定"},
            { 24, "时间到，按总剩余血量判定 "},
            { 25, "时间到，按首次被扣除血量时间判定"},
            { 26, "时间到，按总发弹量判定"},
            { 27, "时间到，按首次发弹时间判定"},
    };

    [HideInInspector]
    public string ServerUIVersion;
    [HideInInspector]
    public string serverVersion;
    [HideInInspector]
    public int ServeruiID;
    [HideInInspector]
    public bool isPopEx, isGMEx, isExceptionEx, isIgnoreExcep;
    [HideInInspector]
    public string[] module_state_error_info;//电控模块状态码错误异常提示信息
    [HideInInspector]
    public Dictionary<string, string> divisionToken = new Dictionary<string, string>();
    [HideInInspector]
    public bool divisionTokenListError = false;
    [HideInInspector]
    public string serverToken;

    [HideInInspector]
    public Dictionary<int, bool> exceptionSubs = new Dictionary<int, bool>();
    [HideInInspector]
    public Dictionary<(int, int), bool> exceptionSubsDetails = new Dictionary<(int, int), bool>();
    [HideInInspector]
    public int yellowRateWarningCount = 0;
    [HideInInspector]
    public int redRateWarningCount = 0;
    [HideInInspector]
    public UInt32 lastYellowTimestamp = 0;
    [HideInInspector]
    public UInt32 lastRedTimestamp = 0;
    [HideInInspector]
    public int lastYellowGameLeftTime = 0;
    [HideInInspector]
    public int lastRedGameLeftTime = 0;
    [HideInInspector]
    public byte currAlertLevel = 0; //0=无效，1=红色显示，2=橙色显示，3=黄色显示
    [HideInInspector]
    public byte lineupRequireErrorUL;

    public ushort OpenShellHpThredshold;

    public List<UploadFileDataInfo> ufs_upload_log = new List<UploadFileDataInfo>();

    public ClinetSettings m_settings = new ClinetSettings();
    public BRIRERELUserCenter.Item brirerelUserInfo = new BRIRERELUserCenter.Item();
    /// <summary>
    /// Null until DeviceDateInit first runs, which is during CreateUsers or UserDateInit.
    /// </summary>
    public SHIELDDATA baseShield;
    public AirplaneStatusNotify redAirplaneStatus = new AirplaneStatusNotify();
    public AirplaneStatusNotify blueAirplaneStatus = new AirplaneStatusNotify();
    /// <summary>
    /// These arrays are null until DeviceDateInit, which replaces them and their elements on every
    /// reset instead of clearing them.
    /// </summary>
    public BaseRobotDevStatus[] baseRobotDevStatus;
    public FlycatStatus[] flycats;
    public DartWellStatus[] dartwells;
    public SupplyStatus[] supplies;
    public RuneData[] runeInfo;
    public OutpostDeviceStatusSync[] outpostInfo;
    public ExchangeProState[] exchangeInfo;
    public TechCoreState[] techcoreInfo;
    public RadarRadioStateData[] radarRadioState;
    public S1BattleProto2024EngineVersionState engineVersionState;
    public DateTime engineVersionQueryTime;
    /// <summary>
    /// Holds two null slots until TeamDateInit fills them.
    /// </summary>
    public TeamInfoData[] Team = new TeamInfoData[2];
    /// <summary>
    /// Holds two null slots until TeamLineupInfoDateClear fills them.
    /// </summary>
    public TeamLineupInformation[] TeamLineup = new TeamLineupInformation[2];
    /// <summary>
    /// Keyed by each user's m_data.m_uid; AddUser is what keeps key and uid equal.
    /// </summary>
    Dictionary<UInt64, User> m_users = new Dictionary<UInt64, User>();

    /// <summary>
    /// Null until the first SetState call; Update skips the state step while it is null.
    /// </summary>
    AppState m_state = null;
    eAppState curAppState;
    public Network m_net = null;
    EventLoop m_eventLoop = new EventLoop();
    const float APP_TIMER_DEBUG = 1.0f;
    /// <summary>
    /// Initialised with 1.0 in Awake and ticked in UpdateTimers.
    /// </summary>
    Timerr m_timer_debug = new Timerr();
    TimerMgrShared m_timer_mgr = new TimerMgrShared();
}

/// <summary>
/// Plain field container. TeamDateInit creates one per entry of App.Team, with every field at its
/// zero or null default.
/// </summary>
public class TeamInfoData
{
    public int team_id;
    public string team_name;
    public string team_draw;
    public string emblem;
    public string college_name;
    public string college_logo;
    public int score;
    public int totalHP;
    public int winPoint;
    public int winMaxPoint;
    public bool occupiedGainPoint;
    public int totalHurt;
    public int currentHP;
    public int warning1Count;
    public int warning2Count;
    public int warning3Count;
    public int BigBulletAvailableNum;
    public int SmallBulletAvailableNum;
    public int bloodPackNum;
    public int gainPointData;
    public int coinNum;
    public int BigBulletCanBuyNum;
    public int SmallBulletCanBuyNum;
    public int SmallBulletQuotaNum;
    public int BigBulletQuotaNum;
    public int exchangeSmallBulletPackageCount;
    public int exchangeBigBulletPackageCount;
    public int exchangeRemoteHealCount;
    public int sentryRemainRevivalCount;
    public float smallBulletPackageUnitPrice;
    public float bigBulletPackageUnitPrice;
    public float bigBulletUnitPrice;
    public float smallBulletUnitPrice;
    public float currentRemoteHealPrice;
    public float sentryControlPrice;
    public float guardLeftPatrolAreatime;
    public byte isCountDownActive;
    public byte teamRebuildOutpostChanceSum;
    public byte teamRebuildOutpostChanceLeft;
    public ushort rebuildProgressThredsholder;
    public ushort rebuildProgressMaxInTeam;
}

public class TeamLineupInformation
{
    public string applicationNum;
    public string processStatus;
    public string sessionNum;
    public int team_id;
    public int[] inspectionRobots;
    public string numThreeRobotType;
    public string numFourRobotType;
    public string numFiveRobotType;
    public string backOneRobotType;
    public string backTwoRobotType;
    public int lineupStandardStatus;
    public string remarkStr;
    public string applicant;
    public string applicationTime;
    public string updateTime;
    /// <summary>
    /// -1 is the value every inspection slot and the standard status hold before any lineup data is
    /// written; the robot-type strings start null.
    /// </summary>
    public TeamLineupInformation()
    {
        inspectionRobots = new int[11];
        for (int i = 0; i < inspectionRobots.Length; i++)
        {
            inspectionRobots[i] = -1;
        }

        lineupStandardStatus = -1;
    }
}

public class ClinetSettings
{
    public int exceptionTipSound = 36;
}

/// <summary>
/// Plain per-device record; DeviceDateInit creates two. armorLifeData is a new empty list for each
/// instance.
/// </summary>
public class RuneData
{
    // 额外处理
    public byte runeId;
    public byte connect;

    public byte state;
    public byte round;
    public byte time;
    public byte error;

    public byte armor0;
    public byte armor1;
    public byte armor2;
    public byte armor3;
    public byte armor4;
    public byte rlogo_state;
    public byte motor;

    // 额外处理
    public byte availble_countdown;
    public List<S1BattleProto2022ClientArmorLifeInfo> armorLifeData = new List<S1BattleProto2022ClientArmorLifeInfo>();
}

/// <summary>
/// The Description attributes carry each field's meaning and value codes. The Length attribute
/// names its size constant as a string rather than a number.
/// </summary>
public class RadarRadioStateData
{
    [Description("当前广播源的干扰等级（0关闭，其他>0为具体等级）")]
    public byte interference_level;
    [Description("当前广播源的信息波是否开启（0关闭1开）")]
    public byte push_on_off;
    [Description("当前广播源状态（0正常1自检2异常）")]
    public byte status;
    [Description("当前广播源的错误码")]
    public byte error_code;

    [Description("密钥")]
    [Length("S1Common.Buff_Len_32")]
    public string secret_key;

    [Description("机器人ID")]
    public byte robot_id;

    [Description("是否在线（0离线1在线）")]
    public byte is_online;

    [Description("ioctrl模块是否离线0在线1离线")]
    public byte ioctrl_offline;

    [Description("密钥来源.0服务器自行产生1来源雷达机器人")]
    public byte secret_source;
}

/// <summary>
/// Integer codes 1 to 17 in sequence, with no gaps.
/// </summary>
public class BattleTypeID
{
    public const int HIT_BULLET = 1;   //小弹丸伤害
    public const int HIT_GOLF = 2;   //大弹丸伤害
    public const int HIT_CRASH = 3;   //碰撞
    public const int SERVER_KILL = 4;   //被裁判系统秒
    public const int WARNING = 5;   //黄卡警告
    public const int OVER_POWER = 6;   //功率过载
    public const int OVER_FREQ = 7;   //射击频率超限
    public const int OVER_SPEED = 8;   //弹速超限
    public const int OVER_HEAT = 9;   //热量超限
    public const int MODULE_OFFLINE = 10;   //小电脑离线
    public const int WIFI_OFFLINE = 11;   //WIFI离线
    public const int HIT_MISSILE = 12;   //被飞镖击中
    public const int RECOVER_SAPPER = 13;   //回程防守
    public const int RECOVER_RFID = 14;   //修改站复活
    public const int RECOVER_AIRPORT = 15;   //飞机起降复活
    public const int SERVER_RESET = 16;   //服务器重启
    public const int RECOVER_GUARD_KILL = 17;   //复活第二次判负
}

public class RecordType
{
    public const int HP_CHANGE = 1;
    public const int TRIGGER_EVENT = 2;
    public const int ROBOT_DEATH = 3;
}

/// <summary>
/// Codes run from 1 to 14. HpChangeDescription has 13 entries, so a code's text is at index code -
/// 1: ert_17mm (2) gives index 1 ("小子弹"), and ert_GMEndGame (13) gives index 12. ert_Max (14) would
/// index 13, which is out of range.
/// </summary>
public class HpChangeType
{
    public const int ert_Unknow = 1;              //未知
    public const int ert_17mm = 2;              //小子弹被攻击 -> 17mm
    public const int ert_42mm = 3;              //高尔夫被攻击 -> 42mm
    public const int ert_Crash = 4;              //被碰撞
    public const int ert_Missile = 5;              //被飞镖小弹头击中
    public const int ert_ShootSpeedLimit = 6;              //射击速度超限
    public const int ert_ShootHeatLimit = 7;              //枪口热量超限
    public const int ert_ChassisPowerLimit = 8;              //底盘功率超限
    public const int ert_RobotOffline = 9;              //机器人离线
    public const int ert_ModuleOffline = 10;             //机器人模块离线
    public const int ert_Warning = 11;             //警告
    public const int ert_Faxia = 12;             //罚下处罚
    public const int ert_GMEndGame = 13;             //结束比赛
    public const int ert_Max = 14;   //大值
    public static string[] HpChangeDescription = new string[] {"none", "小子弹", "高尔夫", "撞击", "被飞镖攻击", "射击速度超限", "枪口热量超限",
                                                               "底盘功率超限", "机器人离线", "机器人模块离线", "被警告", "被罚下", "直接判胜负" };
}
