/*
 * Runs a main UI panel. At Start it builds its child UI from a JSON resource config, wires buttons
 * and registers handlers for incoming protocol messages, which OnDestroy removes again. Config
 * entries marked Delay are not built; their component types are kept in PrafabScriptMapping so
 * InitRobotPanel can build a robot panel on demand. Once App.Instance.app_login_time is positive,
 * Update samples each robot's chassis power and capacitor energy every second, tracks whether each
 * robot has stayed connected for two seconds, and keeps a sliding average of each robot's Wi-Fi
 * upstream bandwidth, using separate seven-slot red and blue arrays.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ServerUI : PanelBase
{
    /// <summary>
    /// Set in Awake to the latest instance; other code reaches this panel's public methods through
    /// Instance.
    /// </summary>
    private static ServerUI s_instance;
    public static ServerUI Instance { get { return s_instance; } }
    private GameObject networkMonitorPanel;
    private GameObject SettingPanelObj;
    private Button btnLeaveServerUI;
    private Button NetworkMonitorBtn;
    private Button SetBtn;
    private TMP_Text VersionText;
    private TMP_InputField GMInput;
    /// <summary>
    /// Frame-time accumulators for the once-per-second power and capacitor-energy samples.
    /// </summary>
    private float m_powerRecordTime = 0f;
    private float m_capEnergyRecordTime = 0f;
    /// <summary>
    /// Sampling period and averaging window for Wi-Fi upstream bandwidth, in seconds; Start divides
    /// them into the sample count per window, nominally 25.
    /// </summary>
    private float m_wifiAverageSpanTimeFix = 0.2f;
    private float m_wifiAverageCalTimeFix = 5f;
    private int m_wifiAverageRecCount;

    /// <summary>
    /// Per-robot time since the last bandwidth sample and next write slot in the sample rows; the
    /// index is id - 1 for red and id - 101 for blue, so only seven robots per side fit.
    /// </summary>
    private float[] redWifiAverageSpanTime;
    private float[] blueWifiAverageSpanTime;
    private int[] redwifiCurRecNum;
    private int[] bluewifiCurRecNum;

    /// <summary>
    /// A robot must stay connected for this many seconds before it counts as stably logged in; the
    /// spans below accumulate toward it.
    /// </summary>
    private float robotLoginTimeFix = 2f;
    private float[] redRobotLoginTimeSpan;
    private float[] blueRobotLoginTimeSpan;

    //记录7个机器人的上行流量
    private uint[,] redRobotWifiUpBwRec;
    /// <summary>
    /// Blue counterpart of the array above; each row holds one window of samples, oldest first.
    /// </summary>
    private uint[,] blueRobotWifiUpBwRec;

    [HideInInspector]
    public PopManager popManager;

    private string resourceFilePath;
    private Button btnChangeLanguage;
    private float updateTimeSpan;
    /// <summary>
    /// Maps a Delay config entry's name to the component types to add when that prefab is built
    /// later; filled by LoardResource, read by InitRobotPanel.
    /// </summary>
    private Dictionary<string, List<Type>> PrafabScriptMapping = new Dictionary<string, List<Type>>();

    void Awake()
    {
        Languages.SetCurrentLanguageType(BRIRERELLanguageType.zh);
        s_instance = this;
        // App.Instance.RemoveServerUIAllEvent runs here in Awake, ahead of the handler
        // registrations made in Start.
        App.Instance.RemoveServerUIAllEvent();
    }

    void Start()
    {
        // The config name is built from the game type, e.g. a GameTypeStr of "A" gives
        // Config/AResource.json under StreamingAssets.
        string jsonName = string.Format("Config/{0}Resource.json", App.Instance.GameTypeStr);
        resourceFilePath = System.IO.Path.Combine(Application.streamingAssetsPath, jsonName);
        // Loads the config-driven children first; the Find paths below name (Clone) objects that
        // this load is meant to place under this transform, so moving it later would leave them
        // missing.
        AbResource();

        networkMonitorPanel = transform.Find("UI(Clone)/NetworkMonitorPanel(Clone)").gameObject;
        SettingPanelObj = transform.Find("UI(Clone)/SettingPanel(Clone)/SettingPanelObj").gameObject;
        btnLeaveServerUI = transform.Find("LeaveServerUI").GetComponent<Button>();
        btnLeaveServerUI.onClick.AddListener(OnLeaveServerUI);
        SetBtn = transform.Find("UI(Clone)/SetBtn(Clone)").GetComponent<Button>();
        NetworkMonitorBtn = transform.Find("UI(Clone)/NetworkMonitorBtn(Clone)").GetComponent<Button>();
        GMInput = transform.Find("GMInput(Clone)").GetComponent<TMP_InputField>();
        // The GM input stays hidden until Ctrl+Enter in Update shows it.
        GMInput.gameObject.SetActive(false);
        popManager = transform.Find("PopManager(Clone)").GetComponent<PopManager>();

        SetBtn.onClick.AddListener(OnOpenSetPanel);
        NetworkMonitorBtn.onClick.AddListener(OnOpenNetworkMonitorPanel);

        btnChangeLanguage = transform.Find("ChangeLanguage").GetComponent<Button>();
        btnChangeLanguage.onClick.AddListener(OnChangeLanguage);

        VersionText = transform.Find("Version").GetComponent<TMP_Text>();
        VersionText.text = App.Instance.ServerUIVersion;
        // Handlers registered here are removed one by one in OnDestroy, so any new one needs a
        // matching removal there.
        App.Instance.ServerUIAddEvent(S1ProtoDef.ID_S1ProtoLoginAck, OnLoginAck);
        App.Instance.ServerUIAddEvent(10068, OnGameValidate);
        App.Instance.ServerUIAddEvent(10110, OnShowMessage);
        App.Instance.ServerUIAddEvent(10266, OnClientGameSystemInfoNotify);

        // Window length in samples: 5 s / 0.2 s, truncated to an int; it sizes the second
        // dimension of both bandwidth arrays.
        m_wifiAverageRecCount = (int)(m_wifiAverageCalTimeFix / m_wifiAverageSpanTimeFix);

        redWifiAverageSpanTime = new float[7];
        blueWifiAverageSpanTime = new float[7];
        redwifiCurRecNum = new int[7];
        bluewifiCurRecNum = new int[7];
        redRobotLoginTimeSpan = new float[7];
        blueRobotLoginTimeSpan = new float[7];
        redRobotWifiUpBwRec = new uint[7, m_wifiAverageRecCount];
        blueRobotWifiUpBwRec = new uint[7, m_wifiAverageRecCount];

        // Only the RMUCJLS game type runs the expiry check coroutine, started on this component.
        if (App.Instance.GameType == GameTypeEnum.RMUCJLS)
        {
            // 验证JLS游戏软件是否处于有效期
            StartCoroutine(new SoftwareExpiryCheckerTORBERO(this).StartCheck());
        }
    }

    /// <summary>
    /// Builds a robot panel under UI(Clone) on demand from the types recorded for the Delay entry
    /// named ServerUI/RobotPanel; only the first recorded type is added, and the Init call needs it
    /// to be RobotPanel or a subclass. If the config had no such entry, the dictionary lookup
    /// throws KeyNotFoundException.
    /// </summary>
    public void InitRobotPanel(int robotId)
    {
        Transform gameInit_BgImages_garrison = transform.Find("UI(Clone)");
        GameObject robotPanel = Utility.LoadAssetSync("ServerUI/RobotPanel", gameInit_BgImages_garrison);
        System.Type type = PrafabScriptMapping["ServerUI/RobotPanel"][0];
        robotPanel.AddComponent(type);
        robotPanel.GetComponent<RobotPanel>().Init(robotId);
    }

    /// <summary>
    /// Logs the application version, then loads the resource config.
    /// </summary>
    void AbResource()
    {
        Debuger.Log(DebugLogEnum.JUDGE, string.Format("主界面初始化 裁判端版本：{0}", Application.version));
        LoadResourceJsonFile();
    }

    /// <summary>
    /// Reads the whole config file and walks only its top-level ServerUI property; a missing file,
    /// empty text or any parse or load exception is logged, nothing further is built, and no
    /// exception leaves this method.
    /// </summary>
    void LoadResourceJsonFile()
    {
        if (!System.IO.File.Exists(resourceFilePath))
        {
            Debuger.Error(DebugLogEnum.JUDGE, "resourceFilePath路径无效");
            return;
        }

        try
        {
            var data = System.IO.File.ReadAllText(resourceFilePath);
            if (string.IsNullOrEmpty(data))
            {
                Debuger.Error(DebugLogEnum.JUDGE, "resourceFilePath为空");
                return;
            }

            Debuger.Log(DebugLogEnum.JUDGE, "加载{0}资源文件",resourceFilePath);
            JObject jsonObject = JObject.Parse(data);
            foreach (JProperty property in jsonObject.Properties())
            {
                if (property.Name == "ServerUI")
                {
                    LoardResource( property.Value, transform);
                }
            }
        }
        catch (Exception ex)
        {
            Debuger.Error(DebugLogEnum.JUDGE, "resourceFilePath读取异常,{0},{1}", ex.Message, ex.StackTrace);
        }

    }

    /// <summary>
    /// Recursively builds children from a config object whose properties are module names, each
    /// holding PrefabName, Init, ExtraScript and an optional Submodule. A non-object token does
    /// nothing. Init equal to Delay records script types without loading; otherwise the prefab is
    /// loaded under parent, scripts and a PrefabInitProperty are added, and a Submodule object
    /// recurses with the new object as parent.
    /// </summary>
    void LoardResource(JToken obj,Transform parent)
    {
        if (obj is JObject)
        {
            foreach (JProperty property in (obj as JObject).Properties())
            {
                // 延时加载模块，记录脚本，但不加载 prefab
                if ((string)property.Value["Init"] == "Delay")
                {
                    string prefabName = (string)property.Value["PrefabName"];
                    Debuger.Log(DebugLogEnum.JUDGE, "{0}模块加载预制体: {1}", property.Name, prefabName);

                    string extraScript = (string)property.Value["ExtraScript"];
                    // "None" means no scripts; otherwise trailing NUL characters are trimmed and
                    // the comma-separated names are resolved with Type.GetType, silently skipping
                    // any that do not resolve, so names must not carry spaces around the commas.
                    if (extraScript != "None")
                    {
                        extraScript = extraScript.TrimEnd('\0');
                        string[] x = extraScript.Split(',');
                        for (int i = 0; i < x.Length; i++)
                        {
                            Type type = Type.GetType(x[i]);
                            if (type != null)
                            {
                                // Types are stored per module name without duplicates; a name
                                // repeated in the list is added once.
                                if (!PrafabScriptMapping.ContainsKey(property.Name))
                                {
                                    PrafabScriptMapping[property.Name] = new List<Type> { type };
                                }
                                else if (!PrafabScriptMapping[property.Name].Contains(type))
                                {
                                    PrafabScriptMapping[property.Name].Add(type);
                                }

                                Debuger.Log(DebugLogEnum.JUDGE, "{0}添加脚本{1}", property.Name, x[i]);
                            }
                        }
                    }

                }
                else
                {
                    // 匹成功加载预制体
                    string prefabName = (string)property.Value["PrefabName"];
                    // The module is loaded before its scripts so they attach to the new object;
                    // Submodule recursion later uses this object's transform as parent.
                    GameObject gameObject = Utility.LoadAssetSync(prefabName, parent);
                    Debuger.Log(DebugLogEnum.JUDGE, "{0}模块加载预制体: {1}", property.Name, prefabName);

                    //添加脚本
                    string extraScript = (string)property.Value["ExtraScript"];
                    // Same ExtraScript parsing as the Delay branch, but each resolved type is
                    // added straight to the loaded object.
                    if (extraScript != "None")
                    {
                        extraScript = extraScript.TrimEnd('\0');
                        string[] x = extraScript.Split(',');
                        for (int i = 0; i < x.Length; i++)
                        {
                            Type type = Type.GetType(x[i]);
                            if (type != null)
                            {
                                gameObject.AddComponent(type);
                                Debuger.Log(DebugLogEnum.JUDGE, "{0}添加脚本{1}", property.Name, x[i]);
                            }
                        }
                    }
                    // Any Init value other than None (Delay never reaches this branch) is handed
                    // to a PrefabInitProperty added to the new object.
                    if ((string)property.Value["Init"] != "None")
                    {
                        gameObject.AddComponent<PrefabInitProperty>();
                        gameObject.GetComponent<PrefabInitProperty>().Init( (string)property.Value["Init"]);
                        Debuger.Log(DebugLogEnum.JUDGE, "添加脚本初始化:{0}", property.Name, (string)property.Value["Init"]);
                    }

                    // 加载他的子模块
                    if (property.Value["Submodule"] is JObject)
                    {
                        LoardResource(property.Value["Submodule"], gameObject.transform);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes the four handlers registered in Start, by the same ids.
    /// </summary>
    void OnDestroy()
    {
        App.Instance.RemoveEvent(S1ProtoDef.ID_S1ProtoLoginAck, OnLoginAck);
        App.Instance.RemoveEvent(10068, OnGameValidate);
        App.Instance.RemoveEvent(10110, OnShowMessage);
        App.Instance.RemoveEvent(10266, OnClientGameSystemInfoNotify);
    }

    void Update()
    {
        // Robot sampling and the GM shortcut run only after login time has been set above zero;
        // the fullscreen save below runs regardless.
        if (App.Instance.app_login_time > 0)
        {
            RecordRobotPowerData();
            RecordRobotCapEnergyData();
            UpdateRobotLoginTime();
            CalWifiUpBwAverage();

            // Ctrl+Enter toggles the GM input: when visible it is hidden whether or not it holds
            // text, when hidden it is shown and focused, and App.Instance.isGMEx follows its
            // visibility.
            if(Input.GetKeyDown(KeyCode.Return))
            {
                if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
                {
                    if (GMInput.gameObject.activeSelf)
                    {
                        if (string.IsNullOrEmpty(GMInput.text))
                        {
                            GMInput.gameObject.SetActive(false);
                            App.Instance.isGMEx = false;
                        }
                        else
                        {
                            GMInput.gameObject.SetActive(false);
                            App.Instance.isGMEx = false;
                        }
                    }
                    else
                    {
                        GMInput.gameObject.SetActive(true);
                        GMInput.ActivateInputField();
                        App.Instance.isGMEx = true;
                    }

                }
            }
        }

        // Every second the fullscreen flag is written to PlayerPrefs as the string "true" or
        // "false" under isFullScreen; the timer resets to zero, so any excess past one second is
        // dropped.
        updateTimeSpan += Time.deltaTime;
        if (updateTimeSpan >= 1.0f)
        {
            updateTimeSpan = 0.0f;

            string value = Screen.fullScreen ? "true" : "false";
            PlayerPrefs.SetString("isFullScreen", value);
        }
    }

    /// <summary>
    /// On a successful login acknowledgement, and only when MatchConfig's GameModel is 1, sends the
    /// user's cookie_key to the server as the meta key.
    /// </summary>
    void OnLoginAck(RecvProtoEvent ev)
    {
        S1ProtoLoginAck msg = new S1ProtoLoginAck();
        msg.UnPack(ev.header, new ByteBuffer(ev.body));
        if (msg.resultID == e_LoginAck_ResultType.elrt_成功)
        {
            Debuger.Log(DebugLogEnum.JUDGE, "裁判端登录");
            //绑定账户
            if (MatchConfig.Instance.GameModel == 1)
            {
                S1ProtoSetMetaKey s1ProtoSetMetaKey = new S1ProtoSetMetaKey();
                s1ProtoSetMetaKey.metakey = App.Instance.brirerelUserInfo.cookie_key;
                App.Instance.Send(S1ProtoDef.ID_S1ProtoSetMetaKey, s1ProtoSetMetaKey);
            }
        }
    }

    /// <summary>
    /// Stores the decoded result in App.Instance.ResultInfo, then shows the validation popup for
    /// every ServeruiID except WG.
    /// </summary>
    void OnGameValidate(RecvProtoEvent ev)
    {
        S1BattleProto2022ClientResultDataInfo msg = new S1BattleProto2022ClientResultDataInfo();
        msg.UnPack(ev.header, new ByteBuffer(ev.body));
        App.Instance.ResultInfo = msg;

        if (App.Instance.ServeruiID != ServerUIIDEnum.WG)
        {
            popManager.SetVisible(PopID.ServerUIValidate, true);
        }
    }

    /// <summary>
    /// Decodes msg_params through UserIDConvertor.GetGB2312FromBase64, trimming trailing NULs
    /// before and after, and splits it on commas; the branches below use only query[0]. msg_enum
    /// picks the branch, and unlisted values do nothing.
    /// </summary>
    void OnShowMessage(RecvProtoEvent ev)
    {
        S1BattleProto2022ClientShowMessage msg = new S1BattleProto2022ClientShowMessage();
        msg.UnPack(ev.header, new ByteBuffer(ev.body));
        string[] query = UserIDConvertor.GetGB2312FromBase64(msg.msg_params.TrimEnd('\0')).TrimEnd('\0').Split(',');
        MarqueeType marqueeType = (MarqueeType)msg.msg_enum;

        switch (marqueeType)
        {
            case MarqueeType.S0_XpcallError:
                // 显示系统异常
                popManager.CreatePopSync("ServerUI/GlobalMessage", PopID.ServerUIServeError, true);
                // Init runs only if CreatePopSync left the popup in PopManager.Popup under this
                // id; otherwise the message is dropped.
                if (popManager.Popup.ContainsKey(PopID.ServerUIServeError))
                {
                    popManager.Popup[PopID.ServerUIServeError].GetComponent<GlobalMessage>().Init("服务器异常", "服务器出现重大异常，请立即联系相关人员处理");
                }
                break;
            case MarqueeType.S0_ClientUpdateNotify:
                {
                    // 客户端版本不一致
                    Debug.Log($"客户端版本更新版本信息： {query[0]}");
                    string errorProduct = "";
                    // query[0] is parsed into key-to-value pairs; a negative value under keys 40
                    // to 59 flags 选手端 and under key 71 flags 裁判端. E.g. {45:-1, 71:-2} flags both,
                    // giving 选手端、裁判端, while {71:-2} alone gives 裁判端.
                    Dictionary<int, int> serverVersion = Utility.ParseInputToDictionary2(query[0]);
                    bool bArUpdate = false;
                    bool bBrirerelUpdate = false;
                    foreach (KeyValuePair<int, int> entry in serverVersion)
                    {
                        {
                            if (entry.Key >= 40 && entry.Key < 60 && entry.Value < 0)
                            {
                                bArUpdate = true;
                            }
                            else if (entry.Key == 71 && entry.Value<0)
                            {
                                bBrirerelUpdate = true;
                            }
                        }
                    }
                    if (bArUpdate)
                    {
                        errorProduct += "选手端";
                    }
                    if (bBrirerelUpdate)
                    {
                        if (bArUpdate)
                        {
                            errorProduct += "、裁判端";
                        }
                        else
                        {
                            errorProduct += "裁判端";
                        }
                    }
                    // No popup is shown when nothing is flagged, such as when every value is zero
                    // or positive.
                    if( bArUpdate || bBrirerelUpdate)
                    {
                        popManager.CreatePopSync("ServerUI/GameEngineNeedUpdate", PopID.ServerUIGameEngineNeedUpdate, true);
                        if (popManager.Popup.ContainsKey(PopID.ServerUIGameEngineNeedUpdate))
                        {
                            string message = string.Format("当前{0}软件版本低，请至https://\r\nforum.example/wiki/20204847/\r\n804683?source=7 下载更新。", errorProduct);
                            popManager.Popup[PopID.ServerUIGameEngineNeedUpdate].GetComponent<GameEngineNeedUpdate>().Init(message);
                        }
                    }
                }
                break;
            case MarqueeType.S0_FirmwareUpdateNotify:
                {
                    // 固件版本更新
                    Debug.Log($"固件版本更新版本信息：{query[0]}");
                    string message = "";
                    // query[0] maps each robot id to a list of module type ids; each robot becomes
                    // one line of its name, a space and its module names joined by 、, ending in
                    // \r\n. E.g. modules [1, 2] give the name followed by
                    // MoudleTypeNameData[1]、MoudleTypeNameData[2].
                    Dictionary<int, List<int>> Source = Utility.ParseInputToDictionary(query[0]);
                    foreach (KeyValuePair<int, List<int>> entry in Source)
                    {
                        string strrobot = Utility.GetRobotName(entry.Key);
                        strrobot += " ";
                        List<int> eb = entry.Value;
                        for (int i = 0; i < eb.Count; ++i)
                        {
                            strrobot += MoudleTypeName.MoudleTypeNameData[eb[i]];
                            if (i != eb.Count - 1)
                            {
                                strrobot += "、";
                            }
                        }
                        message += strrobot;
                        message += "\r\n";
                    }
                    // This popup is created even when Source is empty, leaving an empty message.
                    popManager.CreatePopSync("ServerUI/JudgeSystemNeedUpdate", PopID.ServerUIJudgeSystemNeedUpdate, true);
                    if (popManager.Popup.ContainsKey(PopID.ServerUIJudgeSystemNeedUpdate))
                    {
                        popManager.Popup[PopID.ServerUIJudgeSystemNeedUpdate].GetComponent<JudgeSystemNeedUpdate>().Init("固件版本需要更新", message);
                    }
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Keeps the latest match token from the server in App.Instance.serverToken, overwriting any
    /// earlier one.
    /// </summary>
    void OnClientGameSystemInfoNotify(RecvProtoEvent ev)
    {
        S1BattleProto2023ClientGameSystemInfoNotify msg = new S1BattleProto2023ClientGameSystemInfoNotify();
        msg.UnPack(ev.header, new ByteBuffer(ev.body));
        App.Instance.serverToken = msg.curMatchToken;
    }

    /// <summary>
    /// Leaving goes through a confirmation popup rather than acting directly.
    /// </summary>
    void OnLeaveServerUI()
    {
        popManager.CreatePopSync("ServerUI/ServerUIExitConfirm", PopID.ServerUIExit,true);
    }

    void OnOpenNetworkMonitorPanel()
    {
        networkMonitorPanel.SetActive(true);
    }

    void OnOpenSetPanel()
    {
        SettingPanelObj.SetActive(true);
    }

    /// <summary>
    /// Once per second of frame time, appends (time of day in seconds, chassis power) to each
    /// robot's robotPower queue, capping it at 31 points by dropping the oldest first. E.g. at
    /// 14:05:09 the x value is 14*3600 + 5*60 + 9 = 50709; it restarts from zero after midnight.
    /// </summary>
    void RecordRobotPowerData()
    {
        m_powerRecordTime += Time.deltaTime;
        if (m_powerRecordTime > 1)
        {
            // Subtracting 1 instead of resetting keeps the leftover fraction, so samples stay one
            // second apart on average.
            m_powerRecordTime -= 1;

            foreach (var id in App.Instance.RobotIDList)
            {
                User player = App.Instance.FindUser_ByUID((ulong)id);

                float nowTime = DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
                Vector2 vec2 = new Vector2(nowTime, player.GetVal(enumAttr.attr_Player_ChassisPower));
                if (player.m_data.robotPower.Count >= 31)
                {
                    player.m_data.robotPower.Dequeue();
                }
                player.m_data.robotPower.Enqueue(vec2);
            }
        }
    }

    /// <summary>
    /// Same schedule and 31-point cap as RecordRobotPowerData, recording m_data.capEnergy into
    /// robotCapEnergy with its own timer.
    /// </summary>
    void RecordRobotCapEnergyData()
    {
        m_capEnergyRecordTime += Time.deltaTime;
        if (m_capEnergyRecordTime > 1)
        {
            m_capEnergyRecordTime -= 1;

            foreach (var id in App.Instance.RobotIDList)
            {
                User player = App.Instance.FindUser_ByUID((ulong)id);

                float nowTime = DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
                Vector2 vec2 = new Vector2(nowTime, player.m_data.capEnergy);
                if (player.m_data.robotCapEnergy.Count >= 31)
                {
                    player.m_data.robotCapEnergy.Dequeue();
                }
                player.m_data.robotCapEnergy.Enqueue(vec2);
            }
        }
    }

    /// <summary>
    /// For each robot with a client, counts how long it has been connected in a row;
    /// isLoginStability turns true once the span reaches robotLoginTimeFix (2 s), and turns false
    /// with the span reset on any frame it is disconnected. The span stops growing at the limit.
    /// Team 0 uses the red arrays indexed id - 1; any other team uses blue, indexed id - 101, e.g.
    /// id 103 uses slot 2.
    /// </summary>
    void UpdateRobotLoginTime()
    {
        foreach (int id in App.Instance.RobotWithClientIDList)
        {
            if (Utility.GetTeamByRobotId(id) == 0)
            {
                int redIndex = id - 1;
                if (App.Instance.FindUser_ByUID((ulong)id).m_data.m_status.connState)
                {
                    if (redRobotLoginTimeSpan[redIndex] < robotLoginTimeFix)
                    {
                        redRobotLoginTimeSpan[redIndex] += Time.deltaTime;
                        if (redRobotLoginTimeSpan[redIndex] >= robotLoginTimeFix)
                        {
                            App.Instance.FindUser_ByUID((ulong)id).m_data.isLoginStability = true;
                        }
                    }
                }
                else
                {
                    redRobotLoginTimeSpan[redIndex] = 0.0f;
                    App.Instance.FindUser_ByUID((ulong)id).m_data.isLoginStability = false;
                }
            }
            else
            {
                int blueIndex = id - 101;
                if (App.Instance.FindUser_ByUID((ulong)id).m_data.m_status.connState)
                {
                    if (blueRobotLoginTimeSpan[blueIndex] < robotLoginTimeFix)
                    {
                        blueRobotLoginTimeSpan[blueIndex] += Time.deltaTime;
                        if (blueRobotLoginTimeSpan[blueIndex] >= robotLoginTimeFix)
                        {
                            App.Instance.FindUser_ByUID((ulong)id).m_data.isLoginStability = true;
                        }
                    }
                }
                else
                {
                    blueRobotLoginTimeSpan[blueIndex] = 0.0f;
                    App.Instance.FindUser_ByUID((ulong)id).m_data.isLoginStability = false;
                }
            }
        }
    }

    /// <summary>
    /// Keeps a sliding average of wifi_up_bw per stably logged-in robot. Every 0.2 s a sample goes
    /// into the next slot; when the window fills, the count steps back one, the mean of all slots
    /// is written to wifi_up_bw_average, and the slots shift left so the next sample overwrites the
    /// last slot. From then on each new sample refreshes the average over the latest window. A
    /// robot that is not stable has its timer, count and samples cleared and its average set to
    /// 65535.
    /// </summary>
    void CalWifiUpBwAverage()
    {
        foreach (int id in App.Instance.RobotWithClientIDList)
        {
            if (Utility.GetTeamByRobotId(id) == 0)
            {
                int redIndex = id - 1;
                //只有在该机器人上线的前提下，才开始记录
                if (App.Instance.FindUser_ByUID((ulong)id).m_data.isLoginStability)
                {
                    redWifiAverageSpanTime[redIndex] += Time.deltaTime;
                    //每隔0.2秒记录该机器人wifi上行流量
                    if (redWifiAverageSpanTime[redIndex] >= m_wifiAverageSpanTimeFix)
                    {
                        redWifiAverageSpanTime[redIndex] -= m_wifiAverageSpanTimeFix;
                        redRobotWifiUpBwRec[redIndex, redwifiCurRecNum[redIndex]] = App.Instance.FindUser_ByUID((ulong)id).m_data.networkMonitorData.wifi_up_bw;
                        redwifiCurRecNum[redIndex]++;
                        //每隔5秒计算平均值
                        if (redwifiCurRecNum[redIndex] == m_wifiAverageRecCount)
                        {
                            redwifiCurRecNum[redIndex]--;
                            // The sum is built as uint and widened to long only for the division,
                            // so the result is a whole-number mean; e.g. samples totalling 2500
                            // over 25 slots give 100.
                            uint sumNum = 0;
                            for (int i = 0; i < m_wifiAverageRecCount; i++)
                            {
                                sumNum += redRobotWifiUpBwRec[redIndex, i];
                            }
                            App.Instance.FindUser_ByUID((ulong)id).m_data.networkMonitorData.wifi_up_bw_average = (long)sumNum / m_wifiAverageRecCount;

                            //空出队尾
                            for (int i = 0; i < m_wifiAverageRecCount - 1; i++)
                            {
                                redRobotWifiUpBwRec[redIndex, i] = redRobotWifiUpBwRec[redIndex, i + 1];
                            }
                        }
                    }
                }
                else
                {
                    redWifiAverageSpanTime[redIndex] = 0.0f;
                    redwifiCurRecNum[redIndex] = 0;
                    for (int i = 0; i < m_wifiAverageRecCount; i++)
                    {
                        redRobotWifiUpBwRec[redIndex, i] = 0;
                    }
                    App.Instance.FindUser_ByUID((ulong)id).m_data.networkMonitorData.wifi_up_bw_average = 65535;
                }
            }
            else
            {
                // Same sampling and averaging as the red branch, on the blue arrays indexed id -
                // 101.
                int blueIndex = id - 101;
                //只有在该机器人上线的前提下，才开始记录
                if (App.Instance.FindUser_ByUID((ulong)id).m_data.isLoginStability)
                {
                    blueWifiAverageSpanTime[blueIndex] += Time.deltaTime;
                    //每隔0.2秒记录该机器人wifi上行流量
                    if (blueWifiAverageSpanTime[blueIndex] >= m_wifiAverageSpanTimeFix)
                    {
                        blueWifiAverageSpanTime[blueIndex] -= m_wifiAverageSpanTimeFix;
                        blueRobotWifiUpBwRec[blueIndex, bluewifiCurRecNum[blueIndex]] = App.Instance.FindUser_ByUID((ulong)id).m_data.networkMonitorData.wifi_up_bw;
                        bluewifiCurRecNum[blueIndex]++;
                        //每隔5秒计算平均值
                        if (bluewifiCurRecNum[blueIndex] == m_wifiAverageRecCount)
                        {
                            bluewifiCurRecNum[blueIndex]--;
                            uint sumNum = 0;
                            for (int i = 0; i < m_wifiAverageRecCount; i++)
                            {
                                sumNum += blueRobotWifiUpBwRec[blueIndex, i];
                            }
                            App.Instance.FindUser_ByUID((ulong)id).m_data.networkMonitorData.wifi_up_bw_average = (long)sumNum / m_wifiAverageRecCount;

                            //空出队尾
                            for (int i = 0; i < m_wifiAverageRecCount - 1; i++)
                            {
                                blueRobotWifiUpBwRec[blueIndex, i] = blueRobotWifiUpBwRec[blueIndex, i + 1];
                            }
                        }
                    }
                }
                else
                {
                    blueWifiAverageSpanTime[blueIndex] = 0.0f;
                    bluewifiCurRecNum[blueIndex] = 0;
                    for (int i = 0; i < m_wifiAverageRecCount; i++)
                    {
                        blueRobotWifiUpBwRec[blueIndex, i] = 0;
                    }
                    App.Instance.FindUser_ByUID((ulong)id).m_data.networkMonitorData.wifi_up_bw_average = 65535;
                }
            }
        }
    }

    /// <summary>
    /// This and the exception-widget methods below look up ExceptionWidget by path on every call
    /// and forward to it.
    /// </summary>
    public void TriggerRobotInfoVerifyFail(int robotid, string message)
    {
        transform.Find("UI(Clone)/ExceptionWidget(Clone)").GetComponent<ExceptionWidget>().TriggerRobotInfoVerifyFail(robotid, message);
    }

    public void ClearRobotInfoVerifyFail(int robotid)
    {
        transform.Find("UI(Clone)/ExceptionWidget(Clone)").GetComponent<ExceptionWidget>().ClearRobotInfoVerifyFail(robotid);
    }

    public void ClearAllRobotInfoVerifyFail()
    {
        transform.Find("UI(Clone)/ExceptionWidget(Clone)").GetComponent<ExceptionWidget>().ClearAllRobotInfoVerifyFail();
    }

    public void ShrinkExceptionWidget()
    {
        transform.Find("UI(Clone)/ExceptionWidget(Clone)").GetComponent<ExceptionWidget>().Shrink();
    }

    public void ExpandExceptionWidget()
    {
        transform.Find("UI(Clone)/ExceptionWidget(Clone)").GetComponent<ExceptionWidget>().Expand();
    }

    /// <summary>
    /// Forwards to the SystemNotify component found by path under UI(Clone), looked up on each
    /// call.
    /// </summary>
    public void ShrinkSystemNotify()
    {
        transform.Find("UI(Clone)/SystemNotify(Clone)").GetComponent<SystemNotify>().Shrink();
    }

    public void ClearSystemNotify()
    {
        transform.Find("UI(Clone)/SystemNotify(Clone)").GetComponent<SystemNotify>().ClearAllNotify();
    }

    /// <summary>
    /// Toggles between zh and en; any other current language switches to zh.
    /// </summary>
    void OnChangeLanguage()
    {
        if (Languages.CurrentLanguageType == BRIRERELLanguageType.zh)
        {
            Languages.SetCurrentLanguageType(BRIRERELLanguageType.en);
        }
        else
        {
            Languages.SetCurrentLanguageType(BRIRERELLanguageType.zh);
        }
    }


}
