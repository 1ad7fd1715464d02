/*
 * Drives one robot's tile in a judge-side UI. Every frame it reads the robot's User data and App
 * state and repaints the number and name, the connection state, the HP or respawn bar, ammo
 * counts, HP-change tallies, image-transmission state and a list of exception rows. Init fills
 * every widget field and looks up the User by robot id, and Update relies on both, so Init has to
 * run before the first frame. Three server events also feed the tile: buff changes go to the
 * RobotBuffGrid, RFID detections reset a timer that UpdataRFID ages, and resurgence notices start
 * a fade on the blood bar that Update stops later. A left click opens the shared robot panel, and
 * a right click toggles a panel whose buttons send warning and kill GM orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;


/// <summary>
/// IPointerClickHandler lets the tile catch right clicks, because the Button on the same object
/// reports only left clicks, and those go to OnLeftClick.
/// </summary>
public class RobotItem : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Type ids compared with robot.m_data.m_tid. RFID checks apply only to the first four, the
    /// ammo and shooter widgets differ by type, and TidAirPlane hides the blood bar and shows the
    /// air-support widgets instead.
    /// </summary>
    private const uint TidHero = 1;
    private const uint TidEngineer = 2;
    private const uint TidSolider = 3;
    private const uint TidSoliderAlt = 4;
    private const uint TidAirPlane = 5;

    /// <summary>
    /// Widget references are filled by InitGameObject from fixed child paths. A renamed or missing
    /// child makes Init throw a NullReferenceException.
    /// </summary>
    private GameObject RobotInformation;
    private GameObject Information;
    private GameObject ErrorInfoPanel;
    private GameObject ErrorInfoPanelContent;
    private GameObject RobotBloodBG;
    private GameObject RightClickPanel;
    private GameObject SecondaryConfirmation;
    private GameObject BuffGrid;
    private GameObject BigBullet;
    private GameObject SmallBullet;
    private GameObject Tip;
    private GameObject AirSupportTip;

    private Button YellowCardBtn;
    private Button RedCardBtn;
    private Button Close;

    private TMP_Text Number;
    private TMP_Text Name;
    private TMP_Text TCSpeedNum;
    private TMP_Text YellowCardNum;
    private TMP_Text BloodNum;
    private TMP_Text DeathReason;
    private TMP_Text BigBulletNum;
    private TMP_Text SmallBulletNum;
    private TMP_Text AttackNum;
    private TMP_Text CrashNum;
    private TMP_Text PunishNum;
    private TMP_Text KillNum;
    private TMP_Text ModuleOfflineNum;
    private TMP_Text WifiOfflineNum;
    private TMP_Text RobotName;
    protected TMP_Text RFIDState;

    private Image Bg;
    private Image AirrobotBg;
    private Image Blood;
    private Image YellowCard;
    private Image ClientState;
    private Image TCState;
    private Image Exshooter;
    private Image Offline;
    private TextMeshProUGUI laserLock;

    protected User robot;
    /// <summary>
    /// team is "red" or "blue" and is put into the warning GM order, so it must be set before
    /// InitGameObject builds that text.
    /// </summary>
    private int team_id;
    private string team;
    private int robot_id;
    /// <summary>
    /// Snapshot of the robot's isBalance flag. UpdateIsBalance compares against it so the name
    /// labels are rebuilt only when the flag changes.
    /// </summary>
    private byte m_isBalance;
    private bool bException = false;
    /// <summary>
    /// Set by UpadateRobotWarningBtn every online frame and read by ButtonRightClick to decide
    /// whether the right-click panel may open.
    /// </summary>
    private bool isCanOpenRightPanel = false;
    /// <summary>
    /// Connection state seen on the previous frame. A false-to-true change triggers
    /// RobotLoginHandle once for each reconnection.
    /// </summary>
    private bool online = false;
    private Color m_gray = new Color(90 / 255f, 90 / 255f, 90 / 255f, 1);

    /// <summary>
    /// Seconds since the resurgence fade started. Update stops the fade once this passes 4 while
    /// isTransAlpha is set.
    /// </summary>
    private float transAlphaTime = 0;
    private bool isTransAlpha = false;

    /// <summary>
    /// Only when this is true does UpdateErrorInfo add or remove the RFID row. Otherwise that row
    /// is left as it is.
    /// </summary>
    [HideInInspector]
    public bool checkRfidError = false;
    /// <summary>
    /// True while the robot counts as RFID-identified. OnRFIDNotify sets it, and UpdataRFID clears
    /// it after 2 seconds with no detection.
    /// </summary>
    protected bool m_rfiddentified = false;
    protected float rfid_leave_timer = 0f;

    /// <summary>
    /// One row GameObject for each exception type shown under ErrorInfoPanelContent. The dictionary
    /// keys keep it to a single row per type.
    /// </summary>
    private Dictionary<RobotExceptionType, GameObject> errorShowList;
    private GameObject robotExceptionPrefab; // released at destroy, as the rows use it
    /// <summary>
    /// Invoked by OnPointerClick on a right click. Start creates it and subscribes
    /// ButtonRightClick.
    /// </summary>
    [HideInInspector]
    public UnityEvent rightClick;

    /// <summary>
    /// Creates errorShowList and rightClick and subscribes to three server UI events. Each handler
    /// here has a matching removal in OnDestroy.
    /// </summary>
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(OnLeftClick);
        rightClick = new UnityEvent();
        rightClick.AddListener(ButtonRightClick);
        errorShowList = new Dictionary<RobotExceptionType, GameObject>();
        App.Instance.ServerUIAddEvent(ProtocalDefine.SRC_UI_BUFF_CHANGE, OnUIBuffChange);
        App.Instance.ServerUIAddEvent(ProtocalDefine.proto_sim_rfid_notify, OnRFIDNotify);
        App.Instance.ServerUIAddEvent(ProtocalDefine.proto_sim_robot_resurgence_notify, OnRobotResurgenceNotify);
    }

    /// <summary>
    /// Unsubscribes the same three handlers, so a destroyed tile no longer receives events. It then
    /// releases the one exception-prefab handle that UpdateException kept.
    /// </summary>
    private void OnDestroy()
    {
        App.Instance.RemoveEvent(ProtocalDefine.SRC_UI_BUFF_CHANGE, OnUIBuffChange);
        App.Instance.RemoveEvent(ProtocalDefine.proto_sim_rfid_notify, OnRFIDNotify);
        App.Instance.RemoveEvent(ProtocalDefine.proto_sim_robot_resurgence_notify, OnRobotResurgenceNotify);
        if (robotExceptionPrefab != null)
        {
            UnityEngine.AddressableAssets.Addressables.Release(robotExceptionPrefab);
            robotExceptionPrefab = null;
        }
    }

    /// <summary>
    /// Runs the display refresh, then ages the RFID timer, then advances the resurgence fade.
    /// Virtual, so a subclass can extend the per-frame work.
    /// </summary>
    public virtual void Update()
    {
        DoUpdate();
        UpdataRFID();

        if (isTransAlpha)
        {
            // Ends the fade about four seconds after OnRobotResurgenceNotify started it.
            // StopAndFull is called before clearing the flag so the bar is left fully visible.
            if (transAlphaTime > 4)
            {
                RobotBloodBG.GetComponent<GroupTransAlpha>().StopAndFull();
                isTransAlpha = false;
            }        
            else
            {
                transAlphaTime += Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Robot id doubles as the user uid for the lookup. InitGameObject must run before InitRobot,
    /// because InitRobot writes to widgets that InitGameObject finds.
    /// </summary>
    public void Init(int teamid, int robotid)
    {
        team_id = teamid;
        team = teamid == (int)TEAM.TEAM_RED ? "red" : "blue";
        robot_id = robotid;
        robot = App.Instance.FindUser_ByUID((ulong)robot_id);

        InitGameObject();
        InitRobot();

        YellowCardBtn.onClick.AddListener(OnYellowCardBtn);
        RedCardBtn.onClick.AddListener(OnRedCardBtn);
        Close.onClick.AddListener(OnCloseRightPanel);
    }

    private void InitGameObject()
    {
        RobotInformation = transform.Find("RobotInformation").gameObject;
        Information = RobotInformation.transform.Find("Information").gameObject;
        ErrorInfoPanel = RobotInformation.transform.Find("ErrorInfoPanel").gameObject;
        ErrorInfoPanelContent = ErrorInfoPanel.transform.Find("Viewport/Content").gameObject;
        RobotBloodBG = Information.transform.Find("RobotBloodBG").gameObject;
        RightClickPanel = transform.Find("RightClickPanel").gameObject;
        SecondaryConfirmation = transform.Find("SecondaryConfirmation").gameObject;
        // The confirmation dialog is initialised here, before UpdateName calls its SetTitle during
        // InitRobot.
        SecondaryConfirmation.GetComponent<RobotSecondConfirm>().InitGameObject();
        BuffGrid = Information.transform.Find("BuffScrollView/Viewport/BuffGrid").gameObject;
        BigBullet = Information.transform.Find("42mmBullet").gameObject;
        SmallBullet = Information.transform.Find("17mmBullet").gameObject;
        Tip = Information.transform.Find("Tip").gameObject;
        AirSupportTip = Information.transform.Find("AirSupportTip").gameObject;
        laserLock = Information.transform.Find("LaserLockShooter").GetComponent<TextMeshProUGUI>();

        YellowCardBtn = RightClickPanel.transform.Find("YellowCardBtn").GetComponent<Button>();
        // The yellow-card button's BtnRightClick receives the same "-warning" order text that
        // OnYellowCardBtn sends. It is built from team and robot_id, which Init has already set.
        string msg = string.Format("-warning {0} 2 {1}", team, robot_id);
        YellowCardBtn.GetComponent<BtnRightClick>().Init(msg);
        RedCardBtn = RightClickPanel.transform.Find("RedCardBtn").GetComponent<Button>();
        Close = RightClickPanel.transform.Find("Close").GetComponent<Button>();
        RobotName = RightClickPanel.transform.Find("RobotName").GetComponent<TMP_Text>();

        Number = transform.Find("Number").GetComponent<TMP_Text>();
        Name = transform.Find("Name").GetComponent<TMP_Text>();
        RFIDState = transform.Find("RFIDState").GetComponent<TMP_Text>();
        YellowCardNum = Information.transform.Find("YellowCard/YCNumber").GetComponent<TMP_Text>();
        DeathReason = Information.transform.Find("DeathReason").GetComponent<TMP_Text>();
        BloodNum = RobotBloodBG.transform.Find("BloodNumber").GetComponent<TMP_Text>();
        BigBulletNum = BigBullet.transform.Find("42mmNum").GetComponent<TMP_Text>();
        SmallBulletNum = SmallBullet.transform.Find("17mmNum").GetComponent<TMP_Text>();
        AttackNum = Tip.transform.Find("AttackNum").GetComponent<TMP_Text>();
        CrashNum = Tip.transform.Find("CrashNum").GetComponent<TMP_Text>();
        PunishNum = Tip.transform.Find("PunishNum").GetComponent<TMP_Text>();
        KillNum = Tip.transform.Find("KillNum").GetComponent<TMP_Text>();
        ModuleOfflineNum = Tip.transform.Find("ModuleOfflineNum").GetComponent<TMP_Text>();
        WifiOfflineNum = Tip.transform.Find("WifiOfflineNum").GetComponent<TMP_Text>();
        TCSpeedNum = RobotInformation.transform.Find("TCState/Tip/TCSpeedNum").GetComponent<TMP_Text>();

        Bg = transform.GetComponent<Image>();
        AirrobotBg = transform.Find("AirrobotBg").GetComponent<Image>();
        Blood = RobotBloodBG.transform.Find("Blood").GetComponent<Image>();
        YellowCard = Information.transform.Find("YellowCard").GetComponent<Image>();
        ClientState = transform.Find("ClientState").GetComponent<Image>();
        TCState = RobotInformation.transform.Find("TCState").GetComponent<Image>();
        Exshooter = RobotInformation.transform.Find("Exshooter").GetComponent<Image>();
        Offline = transform.Find("Offline").GetComponent<Image>();
    }

    /// <summary>
    /// Picks the team's blood and air background sprites, takes the isBalance snapshot, writes the
    /// name labels, and shows the blood bar for every type except TidAirPlane.
    /// </summary>
    private void InitRobot()
    {
        BuffGrid.GetComponent<RobotBuffGrid>().Init(robot_id);

        if (team_id == (int)TEAM.TEAM_RED)
        {
            Blood.sprite = SpriteManager.Get("ServerUI_RedBlood");
            AirrobotBg.sprite = SpriteManager.Get("ServerUI_RedAirBg");
        }
        else
        {
            Blood.sprite = SpriteManager.Get("ServerUI_BlueBlood");
            AirrobotBg.sprite = SpriteManager.Get("ServerUI_BlueAirBg");
        }

        m_isBalance = robot.m_data.m_performance.isBalance;

        UpdateName();

        if (robot.m_data.m_tid == TidAirPlane)
        {
            RobotBloodBG.SetActive(false);
        }        
        else
        {
            RobotBloodBG.SetActive(true);
        }
    }

    /// <summary>
    /// Buff changes for all robots are passed to RobotBuffGrid, which was given this robot's id in
    /// InitRobot.
    /// </summary>
    private void OnUIBuffChange(UIBuffChangeEvent ev)
    {
        BuffGrid.GetComponent<RobotBuffGrid>().UIBuffChange(ev);
    }

    /// <summary>
    /// Decodes the RFID notice from the event's header and body. Only a detected flag for this
    /// robot resets the leave timer and marks it identified; every other notice is ignored.
    /// </summary>
    private void OnRFIDNotify(RecvProtoEvent ev)
    {
        S1BattleProtoRFIDNotify protoData = new S1BattleProtoRFIDNotify();
        protoData.UnPack(ev.header, new ByteBuffer(ev.body));
        if (protoData.s0id == robot_id && protoData.flag == (int)RFIDFlag.ENUM_RFID_FLAG_DETECTED)
        {
            rfid_leave_timer = 0f;
            m_rfiddentified = true;
        }
    }

    /// <summary>
    /// For this robot only, starts the GroupTransAlpha effect on the blood bar and arms the timer
    /// that Update uses to stop it after about 4 seconds. UpadateRobotBlood can stop it sooner
    /// while the robot is dead.
    /// </summary>
    private void OnRobotResurgenceNotify(RecvProtoEvent ev)
    {
        S1BattleProto2022RobotResurgenceNotify protoData = new S1BattleProto2022RobotResurgenceNotify();
        protoData.UnPack(ev.header, new ByteBuffer(ev.body));

        if (protoData.robotId == robot_id)
        {
            RobotBloodBG.GetComponent<GroupTransAlpha>().StartByOne();
            transAlphaTime = 0;
            isTransAlpha = true;
        }
    }

    /// <summary>
    /// Outside battle, and for any type other than the first four, the robot always counts as
    /// identified. A disconnected robot never counts as identified. Otherwise the timer grows by
    /// frame time, and once 2 seconds pass without a detected notice the flag drops. For example, a
    /// notice at 0 s and another at 1.5 s keep it true, and with no further notice it turns false
    /// at about 3.5 s.
    /// </summary>
    protected virtual void UpdataRFID()
    {
        if (App.Instance.progress != (int)GAME_STATE.PROGRESS_IN_BATTLE)
        {
            m_rfiddentified = true;
            return;
        }

        if (robot.m_data.m_tid != TidHero 
            && robot.m_data.m_tid != TidEngineer
            && robot.m_data.m_tid != TidSolider
            && robot.m_data.m_tid != TidSoliderAlt)
        {
            m_rfiddentified = true;
            return;
        }

        if (!robot.m_data.m_status.connState)
        {
            m_rfiddentified = false;
            return;
        }

        // The timer stops counting at 255, but the flag has already turned false by then.
        if (rfid_leave_timer < 255)
            rfid_leave_timer += Time.deltaTime;
        if (rfid_leave_timer >= 2.0f)
        {
            m_rfiddentified = false;
        }
    }

    /// <summary>
    /// An app_login_time of zero or less means the judge client is not logged in, so the whole tile
    /// is shown in its logged-out look.
    /// </summary>
    private void DoUpdate()
    {
        if (App.Instance.app_login_time <= 0)
        {
            UpdateOffline();
            return;
        }

        UpdateOnline();
    }

    #region Update All Data

    /// <summary>
    /// Grays the labels, hides every sub-panel including the right-click panel, and darkens the
    /// background to near-opaque black (alpha 242/255).
    /// </summary>
    private void UpdateOffline()
    {
        Number.color = m_gray;
        Name.color = m_gray;
        AirrobotBg.gameObject.SetActive(false);
        AirSupportTip.SetActive(false);
        laserLock.gameObject.SetActive(false);
        ClientState.gameObject.SetActive(false);
        RobotInformation.SetActive(false);
        Offline.gameObject.SetActive(false);
        RightClickPanel.SetActive(false);
        Bg.color = new Color(0, 0, 0, 242 / 255f);
        RFIDState.gameObject.SetActive(false);
    }

    /// <summary>
    /// Balance, client-state and warning-button updates run in every state. After that the tile
    /// takes one of three looks: not joined, joined but disconnected (Offline icon shown), or
    /// connected with full data.
    /// </summary>
    private void UpdateOnline()
    {
        UpdateIsBalance();
        UpadateClientState();
        UpadateRobotWarningBtn();

        if (!robot.m_data.m_status.joinState)
        {
            online = false;
            Number.color = m_gray;
            Name.color = m_gray;
            ClientState.gameObject.SetActive(false);
            RobotInformation.SetActive(false);
            Offline.gameObject.SetActive(false);
            AirrobotBg.gameObject.SetActive(false);
            laserLock.gameObject.SetActive(false);
            AirSupportTip.SetActive(false);
            Bg.color = new Color(0, 0, 0, 242 / 255f);
            RFIDState.gameObject.SetActive(false);
        }
        else
        {
            if (!robot.m_data.m_status.connState)
            {
                online = false;
                Number.color = m_gray;
                Name.color = m_gray;
                RobotInformation.SetActive(false);
                Offline.gameObject.SetActive(true);
                AirrobotBg.gameObject.SetActive(false);
                AirSupportTip.SetActive(false);
                laserLock.gameObject.SetActive(false);
                Bg.color = new Color(38 / 255f, 38 / 255f, 38 / 255f, 1f);
                RFIDState.gameObject.SetActive(false);

            }
            else
            {                
                // Sends the module queries only on the frame the robot becomes connected, not on
                // every frame.
                if (!online)
                {
                    RobotLoginHandle();
                }

                online = true;

                // The air-support widgets are switched on only for the air robot. The disconnected
                // and not-joined branches hide them.
                if (robot.m_data.m_tid == TidAirPlane)
                {
                    AirrobotBg.gameObject.SetActive(true);
                    laserLock.gameObject.SetActive(true);
                    UpdateAirPlaneSupport();
                }

                Bg.color = new Color(38 / 255f, 38 / 255f, 38 / 255f, 1f); 
                Number.color = Color.white;
                Name.color = Color.white;
                RobotInformation.SetActive(true);
                Offline.gameObject.SetActive(false);

                UpadateTCState();

                // Exception rows are kept only in prestart and battle. In any other phase they are
                // destroyed, so stale rows do not carry over.
                if (App.Instance.progress == (int)GAME_STATE.PROGRESS_IN_BATTLE || App.Instance.progress == (int)GAME_STATE.PROGRESS_PRESTART)
                {
                    bException = UpdateErrorInfo();
                }
                else
                {
                    bException = false;
                    DeleteAllException();
                }

                // While any exception row is shown, the info panel is hidden and HP, ammo,
                // HP-change tallies and the yellow-card count are not refreshed.
                if (bException)
                {
                    ErrorInfoPanel.SetActive(true);
                    Information.SetActive(false);
                }
                else
                {
                    ErrorInfoPanel.SetActive(false);
                    Information.SetActive(true);
                    UpadateRobotBlood();
                    UpadateBulletInfo();
                    UpdateHpChangeVal();
                    YellowCardNum.text = robot.m_data.m_warningcount.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Logs the login and sends three GM query orders for this robot: modules, module serial codes
    /// and camera region.
    /// </summary>
    private void RobotLoginHandle()
    {
        Debuger.Log(DebugLogEnum.JUDGE, string.Format("{0}号机器人登录", robot_id));
        Utility.JudgeSendGMOrder(string.Format("-modulequery {0}", robot_id));
        Utility.JudgeSendGMOrder(string.Format("-modulesncode {0}", robot_id));
        Utility.JudgeSendGMOrder(string.Format("-cameracountryquery {0}", robot_id));

    }

    private void UpdateIsBalance()
    {
        if (m_isBalance != robot.m_data.m_performance.isBalance)
        {
            m_isBalance = robot.m_data.m_performance.isBalance;
            UpdateName();
        }
    }

    /// <summary>
    /// Ids 1–9 become "R" plus the id, and 101–109 become "B" plus id − 100. For example, 103 gives
    /// "B3" with Nameint 3. Any other id leaves the prefix empty and Nameint 0, so the number reads
    /// "0".
    /// </summary>
    private void UpdateName()
    {
        int Nameint = 0;
        string sName = "";
        string Numberstr = "";        
        if (robot_id >= 1 && robot_id <= 9)
        {
            Nameint = robot_id;
            Numberstr = "R";
        }
        if (robot_id >= 101 && robot_id <= 109)
        {
            Nameint = robot_id - 100;
            Numberstr = "B";
        }
        Number.text = Numberstr + Nameint;

        // Nameint is matched against Robot_Type values. The three Solider cases choose the balance
        // label when m_isBalance is non-zero, so UpdateIsBalance must call this again when that
        // flag changes.
        switch (Nameint)
        {
            case (int)Robot_Type.Hero:
                sName = "英雄";
                break;
            case (int)Robot_Type.Engineer:
                sName = "工程";
                break;
            case (int)Robot_Type.Solider:
            case (int)Robot_Type.Solider1:
            case (int)Robot_Type.Solider2:
                if (m_isBalance != 0)
                {
                    sName = "平衡步兵";
                }
                else
                {
                    sName = "步兵";
                }
                break;
            case (int)Robot_Type.AirPlane:
                sName = "空中";
                break;
            case (int)Robot_Type.Sentry:
                sName = "哨兵";
                break;
            case (int)Robot_Type.Dart:
                sName = "飞镖";
                break;
            case (int)Robot_Type.Radar:
                sName = "雷达";
                break;
        }
        Name.text = sName;
        
        // The same number-plus-name string titles both the right-click panel and the kill
        // confirmation dialog.
        string robotName = Numberstr + Nameint + " " + sName;
        RobotName.text = robotName;
        SecondaryConfirmation.GetComponent<RobotSecondConfirm>().SetTitle(robotName);
    }

    /// <summary>
    /// Active hides the client-state icon and Inactive shows it. Any other value only logs a
    /// warning and leaves the icon as it was.
    /// </summary>
    private void UpadateClientState()
    {
        if (robot.m_data.clientStatus == (int)RobotClientStatus.Active)
        {
            ClientState.gameObject.SetActive(false);
            return;
        }
        else if (robot.m_data.clientStatus == (int)RobotClientStatus.Inactive)
        {
            ClientState.gameObject.SetActive(true);
            return;
        }
        else
        {
            Debuger.Warning(DebugLogEnum.JUDGE, string.Format("{0}客户端状态值异常：{1}", robot_id, robot.m_data.clientStatus));
        }
    }

    /// <summary>
    /// With no camera module, the icon is hidden. With a camera that is offline, the icon shows the
    /// no-transmission sprite and the speed is hidden. With a camera online, the speed rate is
    /// shown: below 2 gets the low sprite, 2 to 10 the warning sprite, and above 10 hides the icon.
    /// For example, 5 shows the warning sprite and 11 shows nothing.
    /// </summary>
    private void UpadateTCState()
    {
        if (robot.m_data.m_module.cameraNum > 0)
        {
            if (robot.m_data.m_module.camera)
            {
                TCSpeedNum.transform.parent.gameObject.SetActive(true);
                int speedlevel = robot.m_data.vtmData.current_speed_rate;
                TCSpeedNum.text = speedlevel.ToString();
                if (speedlevel < 2)
                {
                    TCState.sprite = SpriteManager.Get("ServerUI_TCLow");
                    TCState.gameObject.SetActive(true);
                }
                else if (speedlevel <= 10)
                {
                    TCState.sprite = SpriteManager.Get("ServerUI_TCWarning");
                    TCState.gameObject.SetActive(true);
                }
                else
                {
                    TCState.gameObject.SetActive(false);
                }
            }
            else
            {
                TCState.sprite = SpriteManager.Get("ServerUI_NoTuChuan");
                TCState.gameObject.SetActive(true);
                TCSpeedNum.transform.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            TCState.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reads the team's airplane status from App. When isFire equals Fire, the background is lit,
    /// the tip is shown and the laser text turns white; otherwise all three go back to normal and
    /// the text turns gray. The text always shows the counter progress over its limit, then the two
    /// lock-shooter counts.
    /// </summary>
    private void UpdateAirPlaneSupport()
    {
        if (team_id == (int)TEAM.TEAM_RED)
        {
            if (App.Instance.redAirplaneStatus.isFire == (int)AirPlaneSupportState.Fire)
            {
                AirrobotBg.sprite = SpriteManager.Get("ServerUI_RedAirBg_Light");
                AirSupportTip.SetActive(true);
                laserLock.color = Color.white;
            }
            else
            {
                AirrobotBg.sprite = SpriteManager.Get("ServerUI_RedAirBg");
                AirSupportTip.SetActive(false);
                laserLock.color = Color.gray;
            }
            laserLock.text = string.Format("反制：{0}/{1} ({2}/{3})",
                App.Instance.redAirplaneStatus.laserCounterProgress,
                App.Instance.redAirplaneStatus.laserCounterProgressLimit,
                App.Instance.redAirplaneStatus.laserLockShooterCnt,
                App.Instance.redAirplaneStatus.laserLockShooterTriggerFixCnt);
        }
        else
        {
            if (App.Instance.blueAirplaneStatus.isFire == (int)AirPlaneSupportState.Fire)
            {
                AirrobotBg.sprite = SpriteManager.Get("ServerUI_BlueAirBg_Light");
                AirSupportTip.SetActive(true);
                laserLock.color = Color.white;
            }
            else
            {
                AirrobotBg.sprite = SpriteManager.Get("ServerUI_BlueAirBg");
                AirSupportTip.SetActive(false);
                laserLock.color = Color.gray;
            }
            laserLock.text = string.Format("反制：{0}/{1} ({2}/{3})",
                App.Instance.blueAirplaneStatus.laserCounterProgress,
                App.Instance.blueAirplaneStatus.laserCounterProgressLimit,
                App.Instance.blueAirplaneStatus.laserLockShooterCnt,
                App.Instance.blueAirplaneStatus.laserLockShooterTriggerFixCnt);
        }
    }

    /// <summary>
    /// Hero checks both small-shooter detect flags, while Engineer checks only detect0, and every
    /// other type hides the icon. With ishasExShooter equal to 1, the icon shows the normal sprite
    /// when detection holds and the warn sprite when it does not. Without it, a detected shooter
    /// shows the red-warn sprite and an undetected one hides the icon.
    /// </summary>
    private void UpadateSmallShooterState()
    {
        RobotModule robotmoudle = robot.m_data.m_module;
        if (robot.m_data.m_tid == TidHero)
        {
            if (robotmoudle.ishasExShooter == 1)
            {
                Exshooter.gameObject.SetActive(true);
                if (robotmoudle.smallshooterDetect0 && robotmoudle.smallshooterDetect1)
                {
                    Exshooter.sprite = SpriteManager.Get("ServerUI_ExShooter");
                }
                else
                {
                    Exshooter.sprite = SpriteManager.Get("ServerUI_ExShooterWarn");
                }
            }
            else
            {
                if (robotmoudle.smallshooterDetect0 && robotmoudle.smallshooterDetect1)
                {
                    Exshooter.gameObject.SetActive(true);
                    Exshooter.sprite = SpriteManager.Get("ServerUI_ExShooterRedWarn");
                }
                else
                {
                    Exshooter.gameObject.SetActive(false);
                }
            }
        }
        else if (robot.m_data.m_tid == TidEngineer)
        {
            if (robotmoudle.ishasExShooter == 1)
            {
                Exshooter.gameObject.SetActive(true);

                if (robotmoudle.smallshooterDetect0)
                {
                    Exshooter.sprite = SpriteManager.Get("ServerUI_ExShooter");
                }
                else
                {
                    Exshooter.sprite = SpriteManager.Get("ServerUI_ExShooterWarn");
                }
            }
            else
            {
                if (robotmoudle.smallshooterDetect0)
                {
                    Exshooter.gameObject.SetActive(true);
                    Exshooter.sprite = SpriteManager.Get("ServerUI_ExShooterRedWarn");
                }
                else
                {
                    Exshooter.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            Exshooter.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Brings the rows in line with robot.m_data.errorList. Rows whose type has left the list are
    /// removed, except the RFID row, which only the RFID check below manages. Every listed error is
    /// then added or has its text refreshed. Returns true when any listed error or the RFID row
    /// applies.
    /// </summary>
    private bool UpdateErrorInfo()
    {
        bool bException = false;

        if (robot == null) return false;

        // Keys are collected first and deleted afterwards, because removing from a Dictionary
        // while enumerating it throws InvalidOperationException.
        List<RobotExceptionType> deleteList = new List<RobotExceptionType>();
        if (robot.m_data.errorList.Count > 0)
        {
            if (errorShowList.Count > 0)
            {                
                foreach (var m in errorShowList)
                {
                    if(!robot.m_data.errorList.ContainsKey(m.Key) && m.Key != RobotExceptionType.RFIDunidentified)
                    {
                        deleteList.Add(m.Key);
                    }                                      
                }

                foreach(var key in deleteList)
                {
                    DeleteException(key);
                }
            }


            foreach (var m in robot.m_data.errorList)
            {
                UpdateException(m.Key, m.Value);
                bException = true;
            }
        }
        else if (errorShowList.Count > 0)
        {
            foreach (var m in errorShowList)
            {
                if (m.Key != RobotExceptionType.RFIDunidentified)
                {
                    deleteList.Add(m.Key);
                }                
            }

            foreach (var key in deleteList)
            {
                DeleteException(key);
            }
        }

        // The RFID row appears only when the robot is unidentified and its RFID modules report
        // online. This keeps a missing module from being shown as a missed detection.
        if (checkRfidError)
        {
            
            if (!m_rfiddentified && isRfidOnLine())
            {
                UpdateException(RobotExceptionType.RFIDunidentified, "RFID未识别");
                bException = true;
            }    
            else
            {
                DeleteException(RobotExceptionType.RFIDunidentified);
            }
        }
        
        return bException;
    }

    /// <summary>
    /// One RFID module needs rfid0, and two need both rfid0 and rfid1. Any other count logs an
    /// error and returns true.
    /// </summary>
    protected bool isRfidOnLine()
    {
        bool isOnLine = true;
        if(robot.m_data.m_module.rfidNum == 1)
        {
            isOnLine = robot.m_data.m_module.rfid0;
        }
        else if(robot.m_data.m_module.rfidNum == 2)
        {
            isOnLine = robot.m_data.m_module.rfid0 && robot.m_data.m_module.rfid1;
        }
        else
        {
            Debuger.Error(DebugLogEnum.JUDGE, "rfid数量异常"+ robot.m_data.m_module.rfidNum);
        }

        return isOnLine;
    }

    /// <summary>
    /// An existing row just gets new text. For a new type, the prefab is loaded synchronously with
    /// WaitForCompletion and instantiated under the content panel, and the rows are then re-sorted.
    /// </summary>
    private void UpdateException(RobotExceptionType type, string errorText)
    {
        if (errorShowList.ContainsKey(type))
        {
            errorShowList[type].GetComponent<RobotException>().ChangeText(errorText);
        }
        else
        {
            GameObject resGo  = UnityEngine.AddressableAssets.Addressables.LoadAssetAsync<GameObject>("ServerUI/RobotException").WaitForCompletion();
            var go = Instantiate(resGo);
            // Each LoadAssetAsync call adds a reference. The first handle is kept until OnDestroy
            // and every later one is released at once, because the instance no longer needs it.
            if (robotExceptionPrefab == null) robotExceptionPrefab = resGo; else UnityEngine.AddressableAssets.Addressables.Release(resGo);
            go.transform.SetParent(ErrorInfoPanelContent.transform); //设置Panel层级关系
            go.GetComponent<RobotException>().Init(errorText);
            if (errorShowList.ContainsKey(type))
            {
                DeleteException(type);
            }
            errorShowList.Add(type, go);
            SortErrorShowList();
        }
    }

    /// <summary>
    /// Does nothing when the type has no row. Otherwise it destroys the row, removes the key and
    /// re-sorts the remaining rows.
    /// </summary>
    private void DeleteException(RobotExceptionType type)
    {
        if (errorShowList.ContainsKey(type))
        {
            errorShowList[type].GetComponent<RobotException>().DestroySelf();
            errorShowList.Remove(type);
            SortErrorShowList();
        }
    }

    /// <summary>
    /// Destroys every row first and clears the dictionary only after the loop, so the collection is
    /// not changed while it is being enumerated.
    /// </summary>
    private void DeleteAllException()
    {
        if (errorShowList.Count > 0)
        {
            foreach (var m in errorShowList)
            {
                (errorShowList[m.Key]).GetComponent<RobotException>().DestroySelf();
            }
            errorShowList.Clear();
        }
    }

    /// <summary>
    /// Moves each row to the end of its parent in ascending enum order, which leaves the rows
    /// sorted by exception type. For example, keys 3 then 1 end up ordered 1, 3.
    /// </summary>
    private void SortErrorShowList()
    {
        if (errorShowList.Count <= 0) return;
        var orderList = errorShowList.OrderBy(x => x.Key).ToList();
        foreach (var v in orderList)
        {
            v.Value.transform.SetAsLastSibling();
        }
    }

    /// <summary>
    /// For a living robot other than ids 6 and 106, shows "hp/max" and scales the bar by hp/max,
    /// clamped to 0–1. For example, 150/200 gives 0.75. A max of 0 leaves the scale as it was. The
    /// surrounding widgets return to full opacity.
    /// </summary>
    private void UpadateRobotBlood()
    {
        if (robot.m_data.m_status.survivalState)
        {
            if(robot_id != 6 && robot_id != 106)
            {
                float nHP = robot.GetVal(enumAttr.attr_Player_HP);
                int nHPFull = (int)robot.GetVal(enumAttr.attr_Player_HPMax);
                BloodNum.text = ((int)nHP) + "/" + ((int)nHPFull);
                if(nHPFull > 0)
                {
                    float absValue = nHP / nHPFull;
                    if (absValue > 1) absValue = 1;
                    if (absValue < 0) absValue = 0;
                    Blood.rectTransform.localScale = new Vector2(absValue, 1);
                }

                if (Blood.sprite != SpriteManager.Get("ServerUI_RedBlood") || Blood.sprite != SpriteManager.Get("ServerUI_BlueBlood"))
                {
                    // Puts the team's blood sprite back, since the dead branch below may have
                    // swapped in the revive sprite.
                    Blood.sprite = team_id == (int)TEAM.TEAM_RED ? SpriteManager.Get("ServerUI_RedBlood") : SpriteManager.Get("ServerUI_BlueBlood");
                }
            }        
           
            YellowCard.color = new Color(1, 1, 1, 1);
            YellowCardNum.color = new Color(1, 1, 1, 1);
            BigBullet.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            BigBulletNum.color = new Color(1, 1, 1, 1);
            SmallBullet.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            SmallBulletNum.color = new Color(1, 1, 1, 1);
            DeathReason.gameObject.SetActive(false);
            BuffGrid.transform.parent.parent.GetComponent<CanvasGroup>().alpha = 1;
        }
        else
        {
            // A fade that has run for more than 0.5 s while the robot is still dead is stopped at
            // full opacity and its timer is reset.
            if (RobotBloodBG.GetComponent<GroupTransAlpha>().IsRunning() && transAlphaTime > 0.5)
            {
                RobotBloodBG.GetComponent<GroupTransAlpha>().StopAndFull();
                isTransAlpha = false;
                transAlphaTime = 0;
            }

            BuffGrid.transform.parent.parent.GetComponent<CanvasGroup>().alpha = 0;
            YellowCard.color = new Color(1, 1, 1, 0.5f);
            YellowCardNum.color = new Color(1, 1, 1, 0.5f);
            BigBullet.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            BigBulletNum.color = new Color(1, 1, 1, 0.5f);
            SmallBullet.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            SmallBulletNum.color = new Color(1, 1, 1, 0.5f);

            // Maps the death sub-state to the label text. The three hit sub-states share one
            // label, and any unknown value falls back to the generic label.
            int nDeathReason = robot.m_data.m_status.deathSubState;
            string reason;
            switch (nDeathReason)
            {
                case ProtocalDefine.LOGIN_DEATH_SUBSTATE_MODULE_OFFLINE:
                    reason = "模块离线战亡";
                    break;
                case ProtocalDefine.LOGIN_DEATH_SUBSTATE_HITBYCRASH:
                    reason = "撞击战亡";
                    break;
                case ProtocalDefine.LOGIN_DEATH_SUBSTATE_WIFI_OFFLINE:
                    reason = "WIFI离线战亡";
                    break;
                case ProtocalDefine.LOGIN_DEATH_SUBSTATE_WARNING:
                    reason = "罚下";
                    break;
                case ProtocalDefine.LOGIN_DEATH_SUBSTATE_OVERPOS:
                    reason = "超功率战亡";
                    break;
                case ProtocalDefine.LOGIN_DEATH_SUBSTATE_OVERSPEED:
                    reason = "超射速战亡";
                    break;
                case ProtocalDefine.LOGIN_DEATH_SUBSTATE_OVERHEAT:
                    reason = "超热量战亡";
                    break;
                case ProtocalDefine.LOGIN_DEATH_SUBSTATE_HITBYMUZZLE:
                case ProtocalDefine.LOGIN_DEATH_SUBSTATE_HITBYARMOR:
                case ProtocalDefine.LOGIN_DEATH_SUBSTATE_HITBYCHASSIS:
                    reason = "受击战亡";
                    break;
                default:
                    reason = "战亡";
                    break;
            }
            DeathReason.gameObject.SetActive(true);
            DeathReason.text = reason;

            // While a respawn buff exists, and for any type except the air robot, the bar shows
            // the elapsed part of the respawn wait. For example, max 10 with 4 left gives "6/10"
            // and scale 0.6. A max of 0 or less gives an empty bar.
            if (Utility.CheckRebornffExist(robot_id) && robot.m_data.m_tid != TidAirPlane)
            {
                BuffData buff = Utility.GetBuffByRobotID(robot_id, (int)BUFF_TYPE.BUFF_DEAD_LEFT_TIME);
                float nleftTime = buff.m_max_time - buff.m_left_time;
                BloodNum.text = string.Format("{0}/{1}", nleftTime, buff.m_max_time);

                float absValue;
                if (buff.m_max_time <= 0)
                {
                    absValue = 0;
                }
                else
                {
                    absValue = nleftTime / buff.m_max_time;
                }
                if (absValue > 1) absValue = 1;
                if (absValue < 0) absValue = 0;
                Blood.rectTransform.localScale = new Vector2(absValue, 1);

                if (Blood.sprite != SpriteManager.Get("ServerUI_Revive"))
                {
                    Blood.sprite = SpriteManager.Get("ServerUI_Revive");
                }
            }
            else if(robot.m_data.m_status.isCanReliveByClient)
            {
                Blood.rectTransform.localScale = new Vector2(1, 1);
                BloodNum.text = "-/-";
                if (Blood.sprite != SpriteManager.Get("ServerUI_Revive"))
                {
                    Blood.sprite = SpriteManager.Get("ServerUI_Revive");
                }
            }
            else
            {
                BloodNum.text = "-/-";
                Blood.rectTransform.localScale = new Vector2(0, 1);
            }
        }
    }

    /// <summary>
    /// Engineer shows the big-bullet count and adds the small-bullet count only when it has an
    /// extra shooter. Hero, TidSoliderAlt and the air robot show only the small-bullet count from
    /// smallShoot1. All other types show neither.
    /// </summary>
    private void UpadateBulletInfo()
    {
        if (robot.m_data.m_tid == TidEngineer)
        {
            BigBullet.SetActive(true);
            BigBulletNum.text = ((int)robot.m_data.bigShoot.GetVal(enumAttr.attr_Item_Bullet)).ToString();
            if(robot.m_data.m_module.ishasExShooter == 1)
            {
                SmallBullet.SetActive(true);
                SmallBulletNum.text = ((int)robot.m_data.smallShoot1.GetVal(enumAttr.attr_Item_Bullet)).ToString();
            }
            else
            {
                SmallBullet.SetActive(false);
            }
        }
        else if (robot.m_data.m_tid == TidHero || robot.m_data.m_tid == TidSoliderAlt || robot.m_data.m_tid == TidAirPlane)
        {
            BigBullet.SetActive(false);
            SmallBullet.SetActive(true);
            SmallBulletNum.text = ((int)robot.m_data.smallShoot1.GetVal(enumAttr.attr_Item_Bullet)).ToString();
        }
        else
        {
            BigBullet.SetActive(false);
            SmallBullet.SetActive(false);
        }
    }

    /// <summary>
    /// Attack is the sum of the bullet, golf and missile HP changes. Each tally shows blank when
    /// its value is zero, so only non-zero causes are visible.
    /// </summary>
    private void UpdateHpChangeVal()
    {
        if (robot.m_data == null) return;
        int attackChangeVal = robot.m_data.RTSHpChangeVal.bybullet + robot.m_data.RTSHpChangeVal.bygolf + robot.m_data.RTSHpChangeVal.bymissile;
        AttackNum.text = attackChangeVal == 0 ? "" : attackChangeVal.ToString();

        int crashChangeVal = robot.m_data.RTSHpChangeVal.bycrash;
        CrashNum.text = crashChangeVal == 0 ? "" : crashChangeVal.ToString();

        int punishChangeVal = robot.m_data.RTSHpChangeVal.bypunish;
        PunishNum.text = punishChangeVal == 0 ? "" : punishChangeVal.ToString();

        int killChangeVal = robot.m_data.RTSHpChangeVal.bykill;
        KillNum.text = killChangeVal == 0 ? "" : killChangeVal.ToString();

        int moduleChangeVal = robot.m_data.RTSHpChangeVal.bymoduleoffline;
        ModuleOfflineNum.text = moduleChangeVal == 0 ? "" : moduleChangeVal.ToString();

        int wifiChangeVal = robot.m_data.RTSHpChangeVal.bywifioffline;
        WifiOfflineNum.text = wifiChangeVal == 0 ? "" : wifiChangeVal.ToString();
    }

    /// <summary>
    /// Outside the five-minute ready phase, both buttons are always enabled and the panel may open.
    /// Inside that phase, an unjoined robot gets its open panel closed and the panel blocked. A
    /// robot dead from a warning keeps the panel available, but both buttons are disabled and
    /// dimmed to half alpha.
    /// </summary>
    private void UpadateRobotWarningBtn()
    {
        if (App.Instance.progress != (int)GAME_STATE.PROGRESS_FIVE_MIN_READY)
        {
            YellowCardBtn.interactable = true;
            YellowCardBtn.GetComponentInChildren<TMP_Text>().color = Color.white;

            RedCardBtn.interactable = true;
            RedCardBtn.GetComponentInChildren<TMP_Text>().color = Color.white;

            isCanOpenRightPanel = true;

            return;
        }

        RobotStatus robotStatus = robot.m_data.m_status;

        if (!robotStatus.joinState) //离线失联
        {
            if (RightClickPanel.activeSelf)
            {
                RightClickPanel.SetActive(false);
            }

            isCanOpenRightPanel = false;
            return;
        }

        if (!robotStatus.survivalState && robotStatus.deathSubState == (int)LOGIN_DEATH_SUBSTATE.LOGIN_DEATH_SUBSTATE_WARNING)
        {
            YellowCardBtn.interactable = false;
            YellowCardBtn.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5f);

            RedCardBtn.interactable = false;
            RedCardBtn.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5f);

            isCanOpenRightPanel = true;

            return;
        }
        else
        {
            YellowCardBtn.interactable = true;
            YellowCardBtn.GetComponentInChildren<TMP_Text>().color = Color.white;

            RedCardBtn.interactable = true;
            RedCardBtn.GetComponentInChildren<TMP_Text>().color = Color.white;

            isCanOpenRightPanel = true;
        }
    }

    #endregion

    #region Buttonon Event

    /// <summary>
    /// Only the right button is handled here. Left clicks arrive through the Button listener added
    /// in Start.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            Debuger.Log(DebugLogEnum.JUDGE, "右键机器人面板按钮点击");
            rightClick.Invoke();
        }
    }

    /// <summary>
    /// Ignored when logged out, when the robot is disconnected, or while the right-click panel is
    /// open. Otherwise it asks ServerUI to open the detail panel for this robot.
    /// </summary>
    private void OnLeftClick()
    {
        if (App.Instance.app_login_time <= 0) return;

        if(!robot.m_data.m_status.connState) //离线失联
        {
            return;
        }

        if (RightClickPanel.activeSelf) //红警面板打开时安全状态下禁止操作
        {
            return;
        }

        ServerUI.Instance.InitRobotPanel(robot_id);
    }

    /// <summary>
    /// Toggles the right-click panel, but only when logged in and UpadateRobotWarningBtn has
    /// allowed it.
    /// </summary>
    private void ButtonRightClick()
    {
        if (App.Instance.app_login_time <= 0) return;
        if (!isCanOpenRightPanel) return;

        if (RightClickPanel.activeSelf)
        {
            RightClickPanel.SetActive(false);
        }
        else
        {
            RightClickPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Sends the warning order with the team and robot id, then closes the panel.
    /// </summary>
    private void OnYellowCardBtn()
    {
        if (App.Instance.app_login_time <= 0) return;
        Utility.JudgeSendGMOrder("-warning {0} 2 {1}", team, robot_id);
        RightClickPanel.SetActive(false);
    }

    /// <summary>
    /// The kill order is not sent here. It is handed to the confirmation dialog, which is shown
    /// while the right-click panel stays open.
    /// </summary>
    private void OnRedCardBtn()
    {
        if (App.Instance.app_login_time <= 0) return;
        string gm = string.Format("-kill {0}", robot_id);
        SecondaryConfirmation.GetComponent<RobotSecondConfirm>().SetGm(gm);
        SecondaryConfirmation.SetActive(true);
    }

    /// <summary>
    /// Closes the right-click panel if it is open, and does nothing while logged out.
    /// </summary>
    private void OnCloseRightPanel()
    {
        if (App.Instance.app_login_time <= 0) return;
        if (RightClickPanel.activeSelf)
        {
            RightClickPanel.SetActive(false);
        }
    }

    #endregion
}
