using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Events;
using DG.Tweening;

#if EXCEPTIONWIDGET_OWN_ENUMS // built from ExceptionType.cs and RobotExceptionType.cs
public enum ExceptionType
{
    Undefined = -1, // 未定义
    Server, //服务器
    EnvDevice, // 场地道具
    Robot, // 机器人
    Mechanism,//机制及其他
};

public enum RobotExceptionType
{
    other = 0,
    wifi = 1,
    power = 2,
    rfid0 = 3,
    rfid1 = 4,
    camera = 5,
    cap = 6,
    laserDet = 7,
    mainController = 8,
    blood0 = 9,
    blood1 = 10,
    shooterDetect0 = 11,
    shooterDetect1 = 12,
    shooterDetect2 = 13,
    uwb = 14,
    shooterDetect0Nonstandard = 15,
    shooterDetect1Nonstandard = 16,
    uwbNonstandard = 17,
    laserDetNonstandard = 18,
    armor0 = 20,
    armor1 = 21,
    armor2 = 22,
    armor3 = 23,
    armor4 = 24,
    armor5 = 25,
    armor6 = 26,
    armor7 = 27,
    techcore_temporary_activation = 28,
    armor8 = 29,
    armor9 = 30,
}

#endif

public class ExceptionWidget : MonoBehaviour
{
    private const int TIME_LIMIT = 10800;

    private GameObject ScrollRect;//页面框
    private GameObject Content;//内容框
    private Toggle EnvdeviceType;//场地道具
    private Toggle RobotTypeToggle;//机器人
    private Toggle MechanismType;//机制及其他
    private Button ExpandBtn;//伸缩按钮
    private List<GameObject> ServerTypeTips;//Server提示容器列表
    private List<GameObject> EnvdeviceTypeTips;//EnvDevice提示容器列表
    private List<GameObject> MechanismTypeTips;//Mechanism提示容器列表
    private List<GameObject> RobotTypeTips;//Robot提示容器列表
    private Dictionary<ExceptionID, GameObject> exceptionTips;//异常框ID字典
    private Dictionary<ExceptionID, ExceptionPriorityID> exceptionPriority;//异常优先级排序ID字典
    private TMP_Text Title;
    private TMP_Text EnvdeviceTypeNum;
    private TMP_Text MechanismTypeNum;
    private TMP_Text RobotTypeNum;
    private TMP_Text NoContentTip;


    private static List<ExceptionType> exceptionTypes;//需要显示的异常类型列表
    private int exceptionSumNum;
    private bool isExpand;

    private int m_curProgress;

    //兑换站状态
    private int[] exchangeStatus;
    private int[] checkCapEnergyMax;
    private int[] capEnergyMax;

    //伤害判定异常
    private int curAbnormalDamageID;

    // 底盘移动异常
    private int curChassisMoveAnomalyID = 0;

    // 发弹机构下电发射
    private int curShooterPowerOffFireID = 0;

    private int curTechCoreSoftStopID = 0;
    private int curTechCoreAssemblyBlockedID = 0;
    private int curTechCoreL4EmergencyStopID = 0;
    private Dictionary<int, int> techCoreL4EmergencyStopTeamMap = new Dictionary<int, int>();
    // The tips' prefabs stay loaded while tips use them and are released at destroy.
    private AsyncOperationHandle<GameObject> serverExceptionHandle;
    private AsyncOperationHandle<GameObject> exceptionTipHandle;
    private bool[] prevTechCoreIsStop = new bool[2];
    private List<string> chassisMoveAnomalyLog = new List<string>();
    private List<string> shooterPowerOffFireLog = new List<string>();

    //兑换站Arm error
    private Dictionary<int, string> exchangeArmError = new Dictionary<int, string>()
    {
        {1,"未初始化完"},
        {2, "主机轴配置和手控轴配置不同"},
        {3, "主机轴配置参数错误"},
        {4, "内存不足"},
        {7, "紧急停止"},
        {38, "路径引用地址错误"},
        {42, "伺服未使能（请确保兑换站调至自动档位）"},

        {90, "电机 1 报警"},
        {91, "电机 2 报警"},
        {92, "电机 3 报警"},
        {93, "电机 4 报警"},

        {100, "轴 1 运动失败"},
        {101, "轴 2 运动失败"},
        {102, "轴 3 运动失败"},
        {103, "轴 4 运动失败"},

        { 130, "轴 1 正极限报警"},
        { 131, "轴 2 正极限报警"},
        { 132, "轴 3 正极限报警"},
        { 133, "轴 4 正极限报警"},

        {140, "轴 1 负极限报警"},
        {141, "轴 2 负极限报警"},
        {142, "轴 3 负极限报警"},
        {143, "轴 4 负极限报警"},

        {200, "轨迹运动失败"},

        {220, "轨迹规划失败"},
        {221, "轨迹重新规划失败"},
    };
    //图传控制延时
    private Dictionary<int, float> m_vtmControlHighDelayExpireTime = new Dictionary<int, float>();
    private Dictionary<int, float> m_vtmTxConnectTime = new Dictionary<int, float>();
    private Dictionary<int, int> m_vtmTxConnectLast = new Dictionary<int, int>();

    //机器人信息校验失败
    private Dictionary<int, float> m_robotInfoVerifyFailExpireTime = new Dictionary<int, float>();
    private Dictionary<int, string> m_robotInfoVerifyFailMessages = new Dictionary<int, string>();
    // Start is called before the first frame update
    void Start()
    {
        InitGameObject();
        ServerTypeTips = new List<GameObject>();
        EnvdeviceTypeTips = new List<GameObject>();
        MechanismTypeTips = new List<GameObject>();
        RobotTypeTips = new List<GameObject>();
        exceptionTips = new Dictionary<ExceptionID, GameObject>();

        List<ExceptionType> types = new List<ExceptionType>();
        types.Add(ExceptionType.Server);
        types.Add(ExceptionType.EnvDevice);
        types.Add(ExceptionType.Mechanism);
        types.Add(ExceptionType.Robot);
        exceptionTypes = types;

        exchangeStatus = new int[2];
        checkCapEnergyMax = new int[22];
        capEnergyMax = new int[22];

        RobotTypeToggle.onValueChanged.AddListener(RobotTypeCheck);
        EnvdeviceType.onValueChanged.AddListener(EnvDeviceTypeCheck);
        MechanismType.onValueChanged.AddListener(MechanismTypeCheck);

        //设置异常消息监听
        App.Instance.ServerUIAddEvent(10242, OnSeverAlertNotify);
        App.Instance.ServerUIAddEvent(9, OnGameProgressNotify);
        App.Instance.ServerUIAddEvent(10110, OnShowMessage);


        InitExceptionPriority();
    }

    void InitGameObject()
    {
        Title = transform.Find("Title").GetComponent<TMP_Text>();
        EnvdeviceTypeNum = transform.Find("EnvDeviceTypeCheck/EnvdeviceTypeNum").GetComponent<TMP_Text>();
        MechanismTypeNum = transform.Find("MechanismTypeCheck/MechanismTypeNum").GetComponent<TMP_Text>();
        RobotTypeNum = transform.Find("RobotTypeCheck/RobotTypeNum").GetComponent<TMP_Text>();
        NoContentTip = transform.Find("NoContentTip").GetComponent<TMP_Text>();

        ScrollRect = transform.Find("ScrollRect").gameObject;
        Content = ScrollRect.transform.Find("Viewport/Content").gameObject;
        ExpandBtn = transform.Find("Expand").GetComponent<Button>();
        EnvdeviceType = transform.Find("EnvDeviceTypeCheck").GetComponent<Toggle>();
        MechanismType = transform.Find("MechanismTypeCheck").GetComponent<Toggle>();
        RobotTypeToggle = transform.Find("RobotTypeCheck").GetComponent<Toggle>();

        // 添加按钮事件监听
        ExpandBtn.onClick.AddListener(OnExpand);
    }
    void InitExceptionPriority()
    {
        exceptionPriority = new Dictionary<ExceptionID, ExceptionPriorityID>() {
            {ExceptionID.ServerFrameRateAlert,ExceptionPriorityID.ServerFrameRateAlert},
            {ExceptionID.RedBase,           ExceptionPriorityID.RedBase},
            {ExceptionID.BlueBase,          ExceptionPriorityID.BlueBase},
            {ExceptionID.RedOutpost,        ExceptionPriorityID.RedOutpost},
            {ExceptionID.BlueOutpost,       ExceptionPriorityID.BlueOutpost},
            {ExceptionID.RedExchange,       ExceptionPriorityID.RedExchange},
            {ExceptionID.BlueExchange,      ExceptionPriorityID.BlueExchange},
            {ExceptionID.RedTechCore,       ExceptionPriorityID.RedTechCore},
            {ExceptionID.BlueTechCore,      ExceptionPriorityID.BlueTechCore},
            {ExceptionID.RedSupply,         ExceptionPriorityID.RedSupply},
            {ExceptionID.BlueSupply,        ExceptionPriorityID.BlueSupply},
            {ExceptionID.RedDartwell,       ExceptionPriorityID.RedDartwell},
            {ExceptionID.BlueDartwell,      ExceptionPriorityID.BlueDartwell},
            {ExceptionID.RedFlycat,         ExceptionPriorityID.RedFlycat},
            {ExceptionID.BlueFlycat,        ExceptionPriorityID.BlueFlycat},
            {ExceptionID.Rune,              ExceptionPriorityID.Rune},
            {ExceptionID.RedBroadcast,      ExceptionPriorityID.RedBroadcast},
            {ExceptionID.BlueBroadcast,     ExceptionPriorityID.BlueBroadcast},

            {ExceptionID.VtmRcDisconnect,   ExceptionPriorityID.VtmRcDisconnect},
            {ExceptionID.VtmRcCountryCode, ExceptionPriorityID.VtmRcCountryCode},
            {ExceptionID.VtmIsoAbnormal,    ExceptionPriorityID.VtmIsoAbnormal},
            {ExceptionID.EngineVersionException,   ExceptionPriorityID.EngineVersionException},
            { ExceptionID.ChassisMoveAnomaly,          ExceptionPriorityID.ChassisMoveAnomaly},
            { ExceptionID.ShooterPowerOffFire,         ExceptionPriorityID.ShooterPowerOffFire},
            {ExceptionID.TechCoreSoftStopAutoIncome,    ExceptionPriorityID.TechCoreSoftStopAutoIncome},
            {ExceptionID.TechCoreAssemblyBlocked,        ExceptionPriorityID.TechCoreAssemblyBlocked},
            {ExceptionID.TechCoreL4EmergencyStop,        ExceptionPriorityID.TechCoreL4EmergencyStop},

            { ExceptionID.NetWorkError,     ExceptionPriorityID.NetWorkError},
            {ExceptionID.ObtainLineupInfoFail, ExceptionPriorityID.ObtainLineupInfoFail},
            {ExceptionID.LineupInfoAbnormality,ExceptionPriorityID.LineupInfoAbnormality},
            {ExceptionID.LineupAbnormality,   ExceptionPriorityID.LineupAbnormality},
            {ExceptionID.NotMeetLineupRequire, ExceptionPriorityID.NotMeetLineupRequire},
            {ExceptionID.NotMeetLineupRequireUL, ExceptionPriorityID.NotMeetLineupRequireUL},

            {ExceptionID.RobotIllegalLogin, ExceptionPriorityID.RobotIllegalLogin},
            {ExceptionID.RobotLineupOffline, ExceptionPriorityID.RobotLineupOffline},
            {ExceptionID.RobotOffline, ExceptionPriorityID.RobotOffline},
            {ExceptionID.ClientOffline, ExceptionPriorityID.ClientOffline},
            {ExceptionID.CheckInFail, ExceptionPriorityID.CheckInFail},
            {ExceptionID.ModuleVersionException, ExceptionPriorityID.ModuleVersionException},
            {ExceptionID.AbnormalDamage, ExceptionPriorityID.AbnormalDamage},
            {ExceptionID.TCTemperature, ExceptionPriorityID.TCTemperature},
            {ExceptionID.CapAbnormality, ExceptionPriorityID.CapAbnormality},
            { ExceptionID.UWBBSOffline, ExceptionPriorityID.UWBBSOffline},
            {ExceptionID.BigbulletDection, ExceptionPriorityID.BigbulletDection},
            {ExceptionID.ClientMalfunction, ExceptionPriorityID.ClientMalfunction},
            { ExceptionID.RFIDNotDetect, ExceptionPriorityID.RFIDNotDetect},
            { ExceptionID.RobotSNAbnormal, ExceptionPriorityID.RobotSNAbnormal},
            { ExceptionID.RobotArmorLife, ExceptionPriorityID.RobotArmorLife},
            { ExceptionID.AbnormalityBulletStatistics, ExceptionPriorityID.AbnormalityBulletStatistics},
            { ExceptionID.RCPackageError, ExceptionPriorityID.AbnormalityBulletStatistics},
            { ExceptionID.CounntryCodeAbnormal, ExceptionPriorityID.CounntryCodeAbnormal },
            {ExceptionID.VtmControlHighDelay, ExceptionPriorityID.VtmControlHighDelay},
            {ExceptionID.RobotInfoVerifyFail, ExceptionPriorityID.RobotInfoVerifyFail},
            {ExceptionID.ROBOT_RED1,        ExceptionPriorityID.ROBOT_RED1},
            {ExceptionID.ROBOT_RED2,        ExceptionPriorityID.ROBOT_RED2},
            {ExceptionID.ROBOT_RED3,        ExceptionPriorityID.ROBOT_RED3},
            {ExceptionID.ROBOT_RED4,        ExceptionPriorityID.ROBOT_RED4},
            {ExceptionID.ROBOT_RED5,        ExceptionPriorityID.ROBOT_RED5},
            {ExceptionID.ROBOT_RED6,        ExceptionPriorityID.ROBOT_RED6},
            {ExceptionID.ROBOT_RED7,        ExceptionPriorityID.ROBOT_RED7},
            {ExceptionID.ROBOT_RED8,        ExceptionPriorityID.ROBOT_RED8},
            {ExceptionID.ROBOT_RED9,        ExceptionPriorityID.ROBOT_RED9},

            {ExceptionID.ROBOT_BLUE1,        ExceptionPriorityID.ROBOT_BLUE1},
            {ExceptionID.ROBOT_BLUE2,        ExceptionPriorityID.ROBOT_BLUE2},
            {ExceptionID.ROBOT_BLUE3,        ExceptionPriorityID.ROBOT_BLUE3},
            {ExceptionID.ROBOT_BLUE4,        ExceptionPriorityID.ROBOT_BLUE4},
            {ExceptionID.ROBOT_BLUE5,        ExceptionPriorityID.ROBOT_BLUE5},
            {ExceptionID.ROBOT_BLUE6,        ExceptionPriorityID.ROBOT_BLUE6},
            {ExceptionID.ROBOT_BLUE7,        ExceptionPriorityID.ROBOT_BLUE7},
            {ExceptionID.ROBOT_BLUE8,        ExceptionPriorityID.ROBOT_BLUE8},
            {ExceptionID.ROBOT_BLUE9,        ExceptionPriorityID.ROBOT_BLUE9}
        };
    }
    void OnDestroy()
    {
        App.Instance.RemoveEvent(10242, OnSeverAlertNotify);
        App.Instance.RemoveEvent(9, OnGameProgressNotify);
        App.Instance.RemoveEvent(10110, OnShowMessage);
        if (serverExceptionHandle.IsValid()) Addressables.Release(serverExceptionHandle);
        if (exceptionTipHandle.IsValid()) Addressables.Release(exceptionTipHandle);
    }


    // Update is called once per frame
    void Update()
    {
        if (exceptionSumNum <= 99)
        {
            Title.text = string.Format("异常面板 ({0})", exceptionSumNum);
        }
        else
        {
            Title.text = string.Format("异常面板 ({0})", "99+");
        }


        if (exceptionTips.Count <= 0 && isExpand)
        {
            NoContentTip.gameObject.SetActive(true);
        }
        else
        {
            NoContentTip.gameObject.SetActive(false);
        }

        if (App.Instance.app_login_time <= 0)
        {
            UpdateOffline();
        }
        else
        {
            UpdateServerException();
            UpdateIsExException();
        }

        RefreshTipNum();

    }



    public void Shrink()
    {
        ExpandBtn.gameObject.SetActive(true);
        NoContentTip.gameObject.SetActive(false);
        EnvdeviceType.gameObject.SetActive(false);
        MechanismType.gameObject.SetActive(false);
        RobotTypeToggle.gameObject.SetActive(false);
        ScrollRect.SetActive(false);

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(304, 52);
        isExpand = false;


    }
    void OnExpand()
    {
        ServerUI.Instance.ShrinkSystemNotify();
        Expand();
    }
    public void Expand()
    {
        ExpandBtn.gameObject.SetActive(false);
        EnvdeviceType.gameObject.SetActive(true);
        MechanismType.gameObject.SetActive(true);
        RobotTypeToggle.gameObject.SetActive(true);
        ScrollRect.SetActive(true);

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(304, 628);

        isExpand = true;

    }

    private void OnSeverAlertNotify(RecvProtoEvent ev)
    {
        S1BattleProto2022ClientSeverAlertNotify notify = new S1BattleProto2022ClientSeverAlertNotify();
        notify.UnPack(ev.header, new ByteBuffer(ev.body));

        App.Instance.yellowRateWarningCount = notify.yellowRateWarningCount;
        App.Instance.redRateWarningCount = notify.redRateWarningCount;
        App.Instance.lastYellowTimestamp = notify.lastYellowTimestamp;
        App.Instance.lastRedTimestamp = notify.lastRedTimestamp;
        App.Instance.lastRedGameLeftTime = notify.lastRedGameLeftTime;
        App.Instance.currAlertLevel = notify.currAlertLevel;
        App.Instance.isServerLineupError = notify.getQingflowData == 0 ? true : false;
        App.Instance.lineupRequireErrorUL = notify.lineupError;
        App.Instance.isBigBulletDetection = notify.isCheckGolf == 1 ? true : false;
    }

    private void OnGameProgressNotify(GameProgressNotify ev)
    {
        if (ev.curProgress == m_curProgress)
            return;

        m_curProgress = ev.curProgress;
        App.Instance.isIgnoreExcep = false;

        if (m_curProgress == 1)
        {
            ClearRobotCapAbnormality();

            if (curChassisMoveAnomalyID > 0)
            {
                for (int i = 0; i < curChassisMoveAnomalyID; i++)
                {
                    DeleteExceptionTip(ExceptionID.ChassisMoveAnomaly, i);
                }
                curChassisMoveAnomalyID = 0;
            }

            if (curShooterPowerOffFireID > 0)
            {
                for (int i = 0; i < curShooterPowerOffFireID; i++)
                {
                    DeleteExceptionTip(ExceptionID.ShooterPowerOffFire, i);
                }
                curShooterPowerOffFireID = 0;
            }
            for (int i = 0; i < curTechCoreSoftStopID; i++)
            {
                DeleteExceptionTip(ExceptionID.TechCoreSoftStopAutoIncome, i);
            }
            curTechCoreSoftStopID = 0;
            for (int i = 0; i < curTechCoreAssemblyBlockedID; i++)
            {
                DeleteExceptionTip(ExceptionID.TechCoreAssemblyBlocked, i);
            }
            curTechCoreAssemblyBlockedID = 0;
            for (int i = 0; i < curTechCoreL4EmergencyStopID; i++)
            {
                DeleteExceptionTip(ExceptionID.TechCoreL4EmergencyStop, i);
            }
            curTechCoreL4EmergencyStopID = 0;
            techCoreL4EmergencyStopTeamMap.Clear();

            if (EnvdeviceType.isOn == false)
            {
                EnvdeviceType.isOn = true;
            }
            if (RobotTypeToggle.isOn == false)
            {
                RobotTypeToggle.isOn = true;
            }
            if (MechanismType.isOn == false)
            {
                MechanismType.isOn = true;
            }

            //清除伤害判定异常
            if (curAbnormalDamageID > 0)
            {
                for (int i = 0; i < curAbnormalDamageID; i++)
                {
                    DeleteExceptionTip(ExceptionID.AbnormalDamage, i);
                }
                curAbnormalDamageID = 0;
            }

            foreach (KeyValuePair<ExceptionID, GameObject> kvp in exceptionTips)
            {
                if (kvp.Key != ExceptionID.ServerFrameRateAlert)
                {
                    kvp.Value.GetComponent<ExceptionTip>().TipReset();
                }
            }
        }

        if (m_curProgress == 2)
        {
            ClearRobotCapAbnormality();
        }

        if (m_curProgress == 5)
        {
            ClearRobotCapAbnormality();

            if (curChassisMoveAnomalyID > 0)
            {
                for (int i = 0; i < curChassisMoveAnomalyID; i++)
                {
                    DeleteExceptionTip(ExceptionID.ChassisMoveAnomaly, i);
                }
                curChassisMoveAnomalyID = 0;
            }

            if (curShooterPowerOffFireID > 0)
            {
                for (int i = 0; i < curShooterPowerOffFireID; i++)
                {
                    DeleteExceptionTip(ExceptionID.ShooterPowerOffFire, i);
                }
                curShooterPowerOffFireID = 0;
            }

            for (int i = 0; i < curTechCoreSoftStopID; i++)
            {
                DeleteExceptionTip(ExceptionID.TechCoreSoftStopAutoIncome, i);
            }
            curTechCoreSoftStopID = 0;
            for (int i = 0; i < curTechCoreAssemblyBlockedID; i++)
            {
                DeleteExceptionTip(ExceptionID.TechCoreAssemblyBlocked, i);
            }
            curTechCoreAssemblyBlockedID = 0;
            for (int i = 0; i < curTechCoreL4EmergencyStopID; i++)
            {
                DeleteExceptionTip(ExceptionID.TechCoreL4EmergencyStop, i);
            }
            curTechCoreL4EmergencyStopID = 0;
            techCoreL4EmergencyStopTeamMap.Clear();

            foreach (KeyValuePair<ExceptionID, GameObject> kvp in exceptionTips)
            {
                if (kvp.Key != ExceptionID.ServerFrameRateAlert)
                {
                    if (!kvp.Value.GetComponent<ExceptionAttribute>().isExpand)
                    {
                        if (!kvp.Value.GetComponent<ExceptionAttribute>().isIgnore)
                        {
                            kvp.Value.GetComponent<ExceptionTip>().SetExpand();
                        }
                    }
                }
            }
        }

        if (m_curProgress == 6)
        {
            Utility.JudgeSendGMOrder("-amorlife {0}", 10);
            Utility.JudgeSendGMOrder("-amorlife {0}", 110);
            Utility.JudgeSendGMOrder("-amorlife {0}", 11);
            Utility.JudgeSendGMOrder("-amorlife {0}", 111);
            Utility.JudgeSendGMOrder("-runearmorlife");
        }

        foreach (int v in App.Instance.RobotIDList)
        {
            User user = App.Instance.FindUser_ByUID((ulong)v);
            user.m_data.AbnormalityBulletStatisticsStr[0] = 0;
            user.m_data.AbnormalityBulletStatisticsStr[1] = 0;
            user.m_data.AbnormalityBulletStatisticsStr[2] = 0;
        }
    }

    public void ClearRobotCapAbnormality()
    {
        foreach (int v in App.Instance.RobotWithClientIDList)
        {
            int offset = Utility.GetTeamByRobotId(v) == 0 ? v - 1 : (v - 101 + 11);

            DeleteExceptionTip(ExceptionID.CapAbnormality, offset * 2);
            DeleteExceptionTip(ExceptionID.CapAbnormality, offset * 2 + 1);
        }
        checkCapEnergyMax = new int[22];
        capEnergyMax = new int[22];
    }

    void UpdateOffline()
    {
        DestroyAllExceptionTip();
        App.Instance.isExceptionEx = false;
        App.Instance.isIgnoreExcep = false;
    }
    public void UpdateMisidentSmallProjectiles(string param0, string param1)
    {
        if (App.Instance.exceptionSubs.ContainsKey(35) && App.Instance.exceptionSubs[35] == false)
        {
            DestroyExceptionTip(ExceptionID.AbnormalDamage);
            return;
        }
        double result = double.Parse(param0);
        if (result < 0 || result > 420)
        {
            result = 0;
        }
        int time = (int)Math.Ceiling(result);
        int robotid = int.Parse(param1);
        string s_timer = string.Format("{0}:{1:D2}", time / 60, time % 60);
        int team = Utility.GetTeamByRobotId(robotid);
        string s_robotid = team == 0 ? ("R" + Utility.GetRobotNumByRobotId(robotid).ToString()) : ("B" + Utility.GetRobotNumByRobotId(robotid).ToString());
        CreateExceptionTip(team, ExceptionID.AbnormalDamage, curAbnormalDamageID, "伤害判定异常", string.Format("{0},小弹丸误识别大弹丸,伤害已修正,受击者为{1}", s_timer, s_robotid), ExceptionType.Mechanism);
        curAbnormalDamageID++;
    }
    public void UpdateLargeProjectileNotSettled(string param0)
    {
        if (App.Instance.exceptionSubs.ContainsKey(35) && App.Instance.exceptionSubs[35] == false)
        {
            DestroyExceptionTip(ExceptionID.AbnormalDamage);
            return;
        }
        int robotid = int.Parse(param0);
        int team = Utility.GetTeamByRobotId(robotid);
        string s_robotid = team == 0 ? ("R" + Utility.GetRobotNumByRobotId(robotid).ToString()) : ("B" + Utility.GetRobotNumByRobotId(robotid).ToString());
        CreateExceptionTip(team, ExceptionID.AbnormalDamage, curAbnormalDamageID, "伤害判定异常", string.Format("比赛结束,有大弹丸伤害未结算,受击者为{0}", s_robotid), ExceptionType.Mechanism);
        curAbnormalDamageID++;
    }
    public void UpdateExchangeStatusRunTime(int teamid)
    {
        if (App.Instance.exchangeInfo[teamid].is_online != 1)
            return;

        if (exchangeStatus[teamid] == App.Instance.exchangeInfo[teamid].RunningState)
        {
            if (App.Instance.exchangeInfo[teamid].status_durtion_time < 1e4f)
            {
                App.Instance.exchangeInfo[teamid].status_durtion_time += Time.deltaTime;
            }
        }
        else
        {
            exchangeStatus[teamid] = App.Instance.exchangeInfo[teamid].RunningState;
            App.Instance.exchangeInfo[teamid].status_durtion_time = 0;
        }
    }


    public void AbnormalityInBulletStatistics(int robotid, int shoot_id, int difference)
    {
        int team = Utility.GetTeamByRobotId(robotid);
        User user = App.Instance.FindUser_ByUID((ulong)robotid);
        user.m_data.AbnormalityBulletStatisticsStr[shoot_id] = difference;
    }

    public void AbnormalityInCountryCode(int robotid, int cur_country_code, int legal)
    {
        int team = Utility.GetTeamByRobotId(robotid);
        User user = App.Instance.FindUser_ByUID((ulong)robotid);
        user.m_data.isCountryCodeLegal = legal == 1 ? true : false;
    }


    public void UpdateAbnormalityInBulletStatistics()
    {
        if (App.Instance.exceptionSubs.ContainsKey(44) && App.Instance.exceptionSubs[44] == false)
        {
            DestroyExceptionTip(ExceptionID.AbnormalityBulletStatistics);
            return;
        }

        foreach (int v in App.Instance.RobotIDList)
        {
            User user = App.Instance.FindUser_ByUID((ulong)v);
            int team = Utility.GetTeamByRobotId(v);

            if (user.m_data.AbnormalityBulletStatisticsStr[0] != 0 || user.m_data.AbnormalityBulletStatisticsStr[1] != 0 || user.m_data.AbnormalityBulletStatisticsStr[2] != 0)
            {
                string m_strTip = team == 0 ? (("R" + Utility.GetRobotNumByRobotId(v).ToString())) : ("B" + Utility.GetRobotNumByRobotId(v).ToString());
                for (int i = 0; i < 3; i++)
                {
                    string s = "";
                    if (user.m_data.AbnormalityBulletStatisticsStr[i] != 0)
                    {
                        if (i == 0 || i == 2)
                        {
                            string s1 = "17mm测速" + i.ToString();
                            s = (string.Format("{0}漏统计{1}发弹丸", s1, user.m_data.AbnormalityBulletStatisticsStr[i]));
                        }
                        else if (i == 1)
                        {
                            string s1 = "42mm测速" + i.ToString();
                            s = (string.Format("{0}漏统计{1}发弹丸", s1, user.m_data.AbnormalityBulletStatisticsStr[i]));
                        }
                        m_strTip += " " + s;
                    }
                }

                CreateExceptionTip(2, ExceptionID.AbnormalityBulletStatistics, v, "发弹统计异常", m_strTip, ExceptionType.Mechanism);
            }
            else
            {
                DeleteExceptionTip(ExceptionID.AbnormalityBulletStatistics, v);
            }
        }
    }
    public void UpdateAbnormalityInCountryCode()
    {
        foreach (int v in App.Instance.RobotIDList)
        {
            UpdateRobotCounteryCodeAbnormal(v);
        }
    }
    void UpdateServerException()
    {
        if (App.Instance.redRateWarningCount > 0)
        {
            if (exceptionTips.ContainsKey(ExceptionID.ServerFrameRateAlert) == false)
            {
                CreateSeverExceptionTip();
            }
            else
            {
                exceptionTips[ExceptionID.ServerFrameRateAlert].GetComponent<ServerException>().UpdateServerException(App.Instance.currAlertLevel, App.Instance.lastRedTimestamp, App.Instance.lastRedGameLeftTime);
            }
        }
        else
        {
            if (exceptionTips.ContainsKey(ExceptionID.ServerFrameRateAlert))
            {
                DestroyExceptionTip(ExceptionID.ServerFrameRateAlert);
            }
        }
    }

    public void UpdateBigBulletDetection()
    {
        if (App.Instance.exceptionSubs.ContainsKey(39) && App.Instance.exceptionSubs[39] == false)
        {
            DestroyExceptionTip(ExceptionID.BigbulletDection);
            return;
        }

        if (App.Instance.isBigBulletDetection == false && App.Instance.app_login_time > 0)
        {
            CreateExceptionTip(2, ExceptionID.BigbulletDection, 0, "大弹丸误识别检测已关闭 ({0})", "大弹丸误识别检测功能处于关闭状态，请开启", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.BigbulletDection, 0);
        }
    }

    public void UpdateSubProcessException(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey(40) && App.Instance.exceptionSubs[40] == false)
        {
            DestroyExceptionTip(ExceptionID.ClientMalfunction);
            return;
        }

        User user = App.Instance.FindUser_ByUID((ulong)robotid);

        if (App.Instance.FindUser_ByUID((ulong)robotid).m_data.clientStatus != 1)
        {
            DeleteExceptionTip(ExceptionID.ClientMalfunction, robotid);
            return;
        }

        var strTip = "";
        if (user.m_data.subprogressData.daemon_online != 1) strTip += "守护进程";
        if (user.m_data.subprogressData.yc_online != 1) if (strTip == "") strTip += "冗余链路"; else strTip += "、冗余链路";
        if (user.m_data.subprogressData.marker_online != 1) if (strTip == "") strTip += "marker识别"; else strTip += "、marker识别";
        if (user.m_data.subprogressData.rc_online != 1) if (strTip == "") strTip += "遥控器"; else strTip += "、遥控器";
        if (user.m_data.subprogressData.videorecord_online != 1) if (strTip == "") strTip += "录屏"; else strTip += "、录屏";
        if (strTip != "")
        {
            strTip = Utility.GetRobotSimpleNameByRobotId(robotid) + " " + strTip + "功能异常";
            CreateExceptionTip(2, ExceptionID.ClientMalfunction, robotid, "选手端功能异常 ({0})", strTip, ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.ClientMalfunction, robotid);
        }
    }

    public void UpdateSubProcessExceptionUL(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey(40) && App.Instance.exceptionSubs[40] == false)
        {
            DestroyExceptionTip(ExceptionID.ClientMalfunction);
            return;
        }

        User user = App.Instance.FindUser_ByUID((ulong)robotid);

        var strTip = "";
        if (user.m_data.subprogressData.daemon_online != 1) strTip += "守护进程";
        if (user.m_data.subprogressData.yc_online != 1) if (strTip == "") strTip += "冗余链路"; else strTip += "、冗余链路";
        if (user.m_data.subprogressData.rc_online != 1) if (strTip == "") strTip += "遥控器"; else strTip += "、遥控器";
        if (user.m_data.subprogressData.videorecord_online != 1) if (strTip == "") strTip += "录屏"; else strTip += "、录屏";
        if (strTip != "")
        {
            strTip = Utility.GetRobotSimpleNameByRobotId(robotid) + " " + strTip + "功能异常";
            CreateExceptionTip(2, ExceptionID.ClientMalfunction, robotid, "选手端功能异常 ({0})", strTip, ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.ClientMalfunction, robotid);
        }
    }

    public void UpdateBaseStatusErrorInfo(int teamid)
    {
        ExceptionID baseID = teamid == 0 ? ExceptionID.RedBase : ExceptionID.BlueBase;

        if (App.Instance.exceptionSubs.ContainsKey((int)baseID) && !App.Instance.exceptionSubs[(int)baseID])
        {
            DestroyExceptionTip(baseID);
            return;
        }
        if (App.Instance.baseRobotDevStatus[teamid].online != 1)
        {
            DeleteExceptionTip(baseID, 50);
            DeleteExceptionTip(baseID, 51);
            DeleteExceptionTip(baseID, 52);
            DeleteExceptionTip(baseID, 53);
            DeleteExceptionTip(baseID, 55);
            DeleteExceptionTip(baseID, 56);
            DeleteExceptionTip(baseID, 57);
            DeleteExceptionTip(baseID, 58);
            DeleteExceptionTip(baseID, 60);
            DeleteExceptionTip(baseID, 61);
            DeleteExceptionTip(baseID, 62);
            DeleteExceptionTip(baseID, 63);
            DeleteExceptionTip(baseID, 65);
            DeleteExceptionTip(baseID, 66);
            DeleteExceptionTip(baseID, 67);
            DeleteExceptionTip(baseID, 68);
            DeleteExceptionTip(baseID, 69);
            DeleteExceptionTip(baseID, 70);
            DeleteExceptionTip(baseID, 72);
            DeleteExceptionTip(baseID, 73);
            DeleteExceptionTip(baseID, 74);
            DeleteExceptionTip(baseID, 75);
            DeleteExceptionTip(baseID, 54);
            DeleteExceptionTip(baseID, 59);
            DeleteExceptionTip(baseID, 64);
            DeleteExceptionTip(baseID, 71);
            DeleteExceptionTip(baseID, 77);
            DeleteExceptionTip(baseID, 78);
            DeleteExceptionTip(baseID, 76);

            return;
        }

        var strTip = (teamid == 0 ? "红基地" : "蓝基地") + "({0})";
        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_one_online_status == 1)
        {
            CreateExceptionTip(teamid, baseID, 50, strTip, "护甲：电机1离线", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 50);
        }


        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_one_over_heat == 1 && App.Instance.baseRobotDevStatus[teamid].base_shell_moto_one_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 51, strTip, "护甲：电机1高温", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 51);
        }

        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_one_over_current == 1 && App.Instance.baseRobotDevStatus[teamid].base_shell_moto_one_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 52, strTip, "护甲：电机1电流过大", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 52);
        }

        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_one_over_speed == 1 && App.Instance.baseRobotDevStatus[teamid].base_shell_moto_one_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 53, strTip, "护甲：电机1期望转速与实际转速差值过大", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 53);
        }

        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_one_block_status == 1 && App.Instance.baseRobotDevStatus[teamid].base_shell_moto_one_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 54, strTip, "护甲：电机1堵转", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 54);
        }


        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_two_online_status == 1)
        {
            CreateExceptionTip(teamid, baseID, 55, strTip, "护甲：电机2离线", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 55);
        }


        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_two_over_heat == 1 && App.Instance.baseRobotDevStatus[teamid].base_shell_moto_two_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 56, strTip, "护甲：电机2高温", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 56);
        }

        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_two_over_current == 1 && App.Instance.baseRobotDevStatus[teamid].base_shell_moto_two_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 57, strTip, "护甲：电机2电流过大", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 57);
        }

        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_two_over_speed == 1 && App.Instance.baseRobotDevStatus[teamid].base_shell_moto_two_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 58, strTip, "护甲：电机2期望转速与实际转速差值过大", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 58);
        }
        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_two_block_status == 1 && App.Instance.baseRobotDevStatus[teamid].base_shell_moto_two_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 59, strTip, "护甲：电机2堵转", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 59);
        }


        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_three_online_status == 1)
        {
            CreateExceptionTip(teamid, baseID, 60, strTip, "护甲：电机3离线", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 60);
        }

        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_three_over_heat == 1 && App.Instance.baseRobotDevStatus[teamid].base_shell_moto_three_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 61, strTip, "护甲：电机3高温", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 61);
        }

        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_three_over_current == 1 && App.Instance.baseRobotDevStatus[teamid].base_shell_moto_three_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 62, strTip, "护甲：电机3电流过大", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 62);
        }

        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_three_over_speed == 1 && App.Instance.baseRobotDevStatus[teamid].base_shell_moto_three_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 63, strTip, "护甲：电机3期望转速与实际转速差值过大", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 63);
        }
        if (App.Instance.baseRobotDevStatus[teamid].base_shell_moto_three_block_status == 1 && App.Instance.baseRobotDevStatus[teamid].base_shell_moto_three_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 64, strTip, "护甲：电机3堵转", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 64);
        }

        if (App.Instance.baseRobotDevStatus[teamid].base_shell_open_timeout == 1)
        {
            CreateExceptionTip(teamid, baseID, 65, strTip, "护甲：护甲展开超时未完成动作", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 65);
        }
        if (App.Instance.baseRobotDevStatus[teamid].base_shell_close_timeout == 1)
        {
            CreateExceptionTip(teamid, baseID, 66, strTip, "护甲：护甲关闭超时未完成动作", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 66);
        }


        if (App.Instance.baseRobotDevStatus[teamid].base_dartboard_moto_online_status == 1)
        {
            CreateExceptionTip(teamid, baseID, 67, strTip, "飞镖靶移动机构：电机离线", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 67);
        }


        if (App.Instance.baseRobotDevStatus[teamid].base_dartboard_moto_over_heat == 1 && App.Instance.baseRobotDevStatus[teamid].base_dartboard_moto_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 68, strTip, "飞镖靶移动机构：电机高温", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 68);
        }

        if (App.Instance.baseRobotDevStatus[teamid].base_dartboard_moto_over_current == 1 && App.Instance.baseRobotDevStatus[teamid].base_dartboard_moto_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 69, strTip, "飞镖靶移动机构：电机电流过大", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 69);
        }

        if (App.Instance.baseRobotDevStatus[teamid].base_dartboard_moto_over_speed == 1 && App.Instance.baseRobotDevStatus[teamid].base_dartboard_moto_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 70, strTip, "飞镖靶移动机构：电机期望转速与实际转速差值过大", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 70);
        }
        if (App.Instance.baseRobotDevStatus[teamid].base_dartboard_move_timeout == 1)
        {
            CreateExceptionTip(teamid, baseID, 72, strTip, "飞镖靶移动机构：飞镖靶移动超时未完成动作", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 72);
        }
        if (App.Instance.baseRobotDevStatus[teamid].dart_board_ir_online == 1)
        {
            CreateExceptionTip(teamid, baseID, 73, strTip, "红外检测模块：离线", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 73);
        }

        if ((App.Instance.baseRobotDevStatus[teamid].dart_board_broken_err == 1 || App.Instance.baseRobotDevStatus[teamid].dart_board_broken_err == 3)
            && App.Instance.baseRobotDevStatus[teamid].dart_board_ir_online == 0)
        {
            var strL = Convert.ToString(App.Instance.baseRobotDevStatus[teamid].ir_led_status_left, 2);
            var strR = Convert.ToString(App.Instance.baseRobotDevStatus[teamid].ir_led_status_right, 2);
            var strTip1 = string.Format("红外检测模块：灯珠损坏，异常码\nL：{0}\nR：{1}", strL, strR);
            CreateExceptionTip(teamid, baseID, 74, strTip, strTip1, ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 74);
        }

        if (App.Instance.baseRobotDevStatus[teamid].dart_board_broken_err == 2 || App.Instance.baseRobotDevStatus[teamid].dart_board_broken_err == 3)
        {
            CreateExceptionTip(teamid, baseID, 75, strTip, "飞镖引导灯：损坏", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 75);
        }

        //飞镖靶伺服模块电机错误码
        if (App.Instance.baseRobotDevStatus[teamid].dartboard_servo_error != 0)
        {
            var strTip1 = string.Format("飞镖靶移动电机内部错误，错误码：{0}", DartboardMotorInternalErrorConvertErrorCode(App.Instance.baseRobotDevStatus[teamid].dartboard_servo_errorcode));
            CreateExceptionTip(teamid, baseID, 76, strTip, strTip1, ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 76);
        }


        if (App.Instance.baseRobotDevStatus[teamid].base_dartboard_moto_block_status != 0 && App.Instance.baseRobotDevStatus[teamid].base_dartboard_moto_online_status == 0)
        {
            CreateExceptionTip(teamid, baseID, 71, strTip, "飞镖靶移动机构：电机堵转", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 71);
        }
        if (App.Instance.baseRobotDevStatus[teamid].led_current_error != 0) // 基地血条灯电流异常
        {
            CreateExceptionTip(teamid, baseID, 77, strTip, "基地血条灯：电流异常", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 77);
        }
        if (App.Instance.baseRobotDevStatus[teamid].heartBeatLossRateError != 0)
        {
            CreateExceptionTip(teamid, baseID, 78, strTip, "基地：丢包率高", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(baseID, 78);
        }
    }
    public string DartboardMotorInternalErrorConvertErrorCode(ushort errorCode)
    {
        string errorCode_h = errorCode.ToString("X4");
        string left = errorCode_h.Substring(0, 1);
        string right = errorCode_h.Substring(1, 3);
        int newCode = Convert.ToInt32(left, 16);
        string errorCode_10 = "E" + right + "." + newCode;
        return errorCode_10;
    }
    public void UpdateOutpostStatusErrorInfo(int teamid)
    {
        ExceptionID outpostID = teamid == 0 ? ExceptionID.RedOutpost : ExceptionID.BlueOutpost;

        if (App.Instance.exceptionSubs.ContainsKey((int)outpostID) && !App.Instance.exceptionSubs[(int)outpostID])
        {
            DestroyExceptionTip(outpostID);
            return;
        }
        if (App.Instance.outpostInfo[teamid].online != 1)
        {
            DeleteExceptionTip(outpostID, 50);
            DeleteExceptionTip(outpostID, 51);
            DeleteExceptionTip(outpostID, 52);
            DeleteExceptionTip(outpostID, 53);
            DeleteExceptionTip(outpostID, 54);
            DeleteExceptionTip(outpostID, 55);
            DeleteExceptionTip(outpostID, 56);
            DeleteExceptionTip(outpostID, 57);
            return;
        }


        var strTip = teamid == 0 ? "红前哨站" : "蓝前哨站";
        if (App.Instance.outpostInfo[teamid].motor_online == 0)
        {
            CreateExceptionTip(teamid, outpostID, 50, strTip + "({0})", "旋转装甲：电机离线", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(outpostID, 50);
        }


        if (App.Instance.outpostInfo[teamid].temperature_warning == 1 && App.Instance.outpostInfo[teamid].motor_online == 1)
        {
            CreateExceptionTip(teamid, outpostID, 51, strTip + "({0})", "旋转装甲：电机高温", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(outpostID, 51);
        }


        if (App.Instance.outpostInfo[teamid].motor_current_warning == 1 && App.Instance.outpostInfo[teamid].motor_online == 1)
        {
            CreateExceptionTip(teamid, outpostID, 52, strTip + "({0})", "旋转装甲：电机电流过大", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(outpostID, 52);
        }


        if (App.Instance.outpostInfo[teamid].motor_speedover_warning == 1 && App.Instance.outpostInfo[teamid].motor_online == 1)
        {
            CreateExceptionTip(teamid, outpostID, 53, strTip + "({0})", "旋转装甲：期望转速与实际转速差值过大", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(outpostID, 53);
        }

        if (App.Instance.outpostInfo[teamid].dart_board_broken_err == 2 || App.Instance.outpostInfo[teamid].dart_board_broken_err == 3)
        {
            CreateExceptionTip(teamid, outpostID, 54, strTip + "({0})", "飞镖引导灯：损坏", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(outpostID, 54);
        }

        if (App.Instance.outpostInfo[teamid].dart_board_ir_online == 0)
        {
            CreateExceptionTip(teamid, outpostID, 55, strTip + "({0})", "红外检测模块：离线", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(outpostID, 55);
        }
        if ((App.Instance.outpostInfo[teamid].dart_board_broken_err == 1 || App.Instance.outpostInfo[teamid].dart_board_broken_err == 3)
            && App.Instance.outpostInfo[teamid].dart_board_ir_online == 1)
        {
            var strL = Convert.ToString(App.Instance.outpostInfo[teamid].irled_status_left, 2);
            var strR = Convert.ToString(App.Instance.outpostInfo[teamid].irled_status_right, 2);
            var strTip1 = string.Format("红外检测模块：灯珠损坏，异常码\nL：{0}\nR：{1}", strL, strR);
            CreateExceptionTip(teamid, outpostID, 56, strTip + "({0})", strTip1, ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(outpostID, 56);
        }

        if (App.Instance.outpostInfo[teamid].heartbeat_error == 1)
        {
            CreateExceptionTip(teamid, outpostID, 57, strTip + "({0})", "前哨站：心跳丢包率高", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(outpostID, 57);
        }
    }
    public void UpdateFlycatStatusErrorInfo(int teamid)
    {
        ExceptionID flycatID = teamid == 0 ? ExceptionID.RedFlycat : ExceptionID.BlueFlycat;

        if (App.Instance.exceptionSubs.ContainsKey((int)flycatID) && !App.Instance.exceptionSubs[(int)flycatID])
        {
            DestroyExceptionTip(flycatID);
            return;
        }
        var strTip = teamid == 0 ? "红飞猫" : "蓝飞猫";
        if (App.Instance.flycats[teamid].online != 1)
        {
            CreateExceptionTip(teamid, flycatID, 0, strTip + "({0})", "场地道具离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(flycatID, 1);
            DeleteExceptionTip(flycatID, 2);
            DeleteExceptionTip(flycatID, 3);
            DeleteExceptionTip(flycatID, 4);
            DeleteExceptionTip(flycatID, 5);
            DeleteExceptionTip(flycatID, 6);
            DeleteExceptionTip(flycatID, 7);
            return;
        }
        else
        {
            DeleteExceptionTip(flycatID, 0);
        }

        if (App.Instance.flycats[teamid].motor_one_online_error == 1)
        {
            CreateExceptionTip(teamid, flycatID, 1, strTip + "({0})", "水平移动电机：离线", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(flycatID, 1);
        }


        if (App.Instance.flycats[teamid].motor_one_overheat_error == 1 && App.Instance.flycats[teamid].motor_one_online_error == 0)
        {
            CreateExceptionTip(teamid, flycatID, 2, strTip + "({0})", "水平移动电机：电机高温", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(flycatID, 2);
        }



        if (App.Instance.flycats[teamid].motor_two_online_error == 1)
        {
            CreateExceptionTip(teamid, flycatID, 3, strTip + "({0})", "提升电机：离线", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(flycatID, 3);
        }

        if (App.Instance.flycats[teamid].motor_two_overheat_error == 1 && App.Instance.flycats[teamid].motor_two_online_error == 0)
        {
            CreateExceptionTip(teamid, flycatID, 4, strTip + "({0})", "提升电机：电机高温", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(flycatID, 4);
        }


        //连接状态
        if (App.Instance.flycats[teamid].ctrl_state == 0)
        {
            CreateExceptionTip(teamid, flycatID, 5, strTip + "({0})", "遥控器：已连接", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(flycatID, 5);
        }
        //电量警告
        if (App.Instance.flycats[teamid].low_battery_warning == 2)
        {
            CreateExceptionTip(teamid, flycatID, 6, strTip + "({0})", "电池电量不足：仅剩10%，需立即更换", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(flycatID, 6);
        }
        if (App.Instance.flycats[teamid].low_battery_warning == 1)
        {
            CreateExceptionTip(teamid, flycatID, 7, strTip + "({0})", "电池电量不足：仅剩30%，建议更换", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(flycatID, 7);
        }
    }

    public void UpdateDartwellStatusErrorInfo(int teamid)
    {
        ExceptionID dartwellID = teamid == 0 ? ExceptionID.RedDartwell : ExceptionID.BlueDartwell;

        if (App.Instance.exceptionSubs.ContainsKey((int)dartwellID) && !App.Instance.exceptionSubs[(int)dartwellID])
        {
            DestroyExceptionTip(dartwellID);
            return;
        }
        var strTip = teamid == 0 ? "红飞镖发射站" : "蓝飞镖发射站";
        if (App.Instance.dartwells[teamid].Online != 1)
        {
            CreateExceptionTip(teamid, dartwellID, 0, strTip + "({0})", "场地道具离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(dartwellID, 1);
            DeleteExceptionTip(dartwellID, 2);
            DeleteExceptionTip(dartwellID, 3);
            DeleteExceptionTip(dartwellID, 4);
            DeleteExceptionTip(dartwellID, 7);
            DeleteExceptionTip(dartwellID, 8);
            DeleteExceptionTip(dartwellID, 9);
            DeleteExceptionTip(dartwellID, 10);
            DeleteExceptionTip(dartwellID, 11);
            DeleteExceptionTip(dartwellID, 12);
            DeleteExceptionTip(dartwellID, 6);
            DeleteExceptionTip(dartwellID, 5);
            DeleteExceptionTip(dartwellID, 13);
            DeleteExceptionTip(dartwellID, 14);
            DeleteExceptionTip(dartwellID, 15);
            DeleteExceptionTip(dartwellID, 16);
            DeleteExceptionTip(dartwellID, 17);
            DeleteExceptionTip(dartwellID, 18);
            DeleteExceptionTip(dartwellID, 19);
            DeleteExceptionTip(dartwellID, 20);
            return;
        }
        else
        {
            DeleteExceptionTip(dartwellID, 0);
        }

        if (App.Instance.dartwells[teamid].ErrorEmergencyStop == 1)
        {
            CreateExceptionTip(teamid, dartwellID, 1, strTip + "({0})", "场地道具急停", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 1);
        }


        if (App.Instance.dartwells[teamid].ErrorMotorBroken == 1)
        {
            CreateExceptionTip(teamid, dartwellID, 2, strTip + "({0})", "闸门：电机离线", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 2);
        }


        if (App.Instance.dartwells[teamid].ErrorMotorOverHeat == 1 && App.Instance.dartwells[teamid].ErrorMotorBroken == 0)
        {
            CreateExceptionTip(teamid, dartwellID, 3, strTip + "({0})", "闸门：电机高温", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 3);
        }

        if (App.Instance.dartwells[teamid].ErrorFacingObstacle == 1 && App.Instance.dartwells[teamid].ErrorMotorBroken == 0)
        {
            CreateExceptionTip(teamid, dartwellID, 4, strTip + "({0})", "闸门：受阻停止", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 4);
        }

        if (App.Instance.dartwells[teamid].ErrorOpenOverTime == 1)
        {
            CreateExceptionTip(teamid, dartwellID, 5, strTip + "({0})", "闸门：开启动作执行超时", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 5);
        }
        if (App.Instance.dartwells[teamid].ErrorCloseOverTime == 1)
        {
            CreateExceptionTip(teamid, dartwellID, 6, strTip + "({0})", "闸门：闭合动作执行超时", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 6);
        }
        if (App.Instance.dartwells[teamid].ErrorBrakeConstNo == 1)
        {
            CreateExceptionTip(teamid, dartwellID, 7, strTip + "({0})", "闸门：刹车损坏，制动器无法制动", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 7);
        }

        if (App.Instance.dartwells[teamid].ErrorBrakeConstYes == 1)
        {
            CreateExceptionTip(teamid, dartwellID, 8, strTip + "({0})", "闸门：刹车损坏，制动器持续制动", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 8);
        }
        if (App.Instance.dartwells[teamid].ErrorGateSensorUp == 1)
        {
            CreateExceptionTip(teamid, dartwellID, 9, strTip + "({0})", "闸门：上部传感器损坏", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 9);
        }
        if (App.Instance.dartwells[teamid].ErrorGateSensorDown == 1)
        {
            CreateExceptionTip(teamid, dartwellID, 10, strTip + "({0})", "闸门：下部传感器损坏", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 10);
        }
        if (App.Instance.dartwells[teamid].ErrorGateSensorBoth == 1)
        {
            CreateExceptionTip(teamid, dartwellID, 11, strTip + "({0})", "闸门：上下传感器均被触发", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 11);
        }
        if (App.Instance.dartwells[teamid].ErrorBaseBoardSensor == 1)
        {
            CreateExceptionTip(teamid, dartwellID, 12, strTip + "({0})", "滑台：传感器故障", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 12);
        }
        if (App.Instance.dartwells[teamid].FloorStatus == 0)
        {
            CreateExceptionTip(teamid, dartwellID, 13, strTip + "({0})", "滑台：已拉出", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 13);
        }
        if (App.Instance.dartwells[teamid].CamerasTimeStamError != 0)
        {
            string s_error = "电脑";
            int tmp = 1;
            for (int i = 1; i < 8; i++)
            {
                if ((App.Instance.dartwells[teamid].CamerasTimeStamError & tmp) != 0)
                {
                    s_error += i + "、";
                }

                tmp *= 2;
            }
            if ((App.Instance.dartwells[teamid].CamerasTimeStamError & tmp) != 0)
            {
                s_error += "IO控制板" + "、";
            }
            if (!string.IsNullOrEmpty(s_error) && s_error.EndsWith("、"))
            {
                s_error = s_error.Remove(s_error.Length - 1);
            }
            s_error += "与服务器对时误差超阈值";
            CreateExceptionTip(teamid, dartwellID, 14, strTip + "({0})", s_error, ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 14);
        }
        if (App.Instance.dartwells[teamid].CamerasOflineError != 0)
        {
            string s_error = "电脑";
            s_error += GetNameID(App.Instance.dartwells[teamid].CamerasOflineError);
            s_error += "离线";
            CreateExceptionTip(teamid, dartwellID, 15, strTip + "({0})", s_error, ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 15);
        }
        if (App.Instance.dartwells[teamid].CamerasMarkError != 0 && Utility.HasMoreThan(App.Instance.dartwells[teamid].CamerasMarkError, 2) == true)
        {
            string s_error = "电脑";
            s_error += GetNameID(App.Instance.dartwells[teamid].CamerasMarkError);
            s_error += "无法标定";
            CreateExceptionTip(teamid, dartwellID, 16, strTip + "({0})", s_error, ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 16);
        }
        if (App.Instance.dartwells[teamid].CamerasWorkError != 0)
        {
            string s_error = "电脑";
            s_error += GetNameID(App.Instance.dartwells[teamid].CamerasWorkError);
            s_error += "无法正常工作";
            CreateExceptionTip(teamid, dartwellID, 17, strTip + "({0})", s_error, ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 17);
        }
        if (App.Instance.dartwells[teamid].CamerasOverHeatError != 0)
        {
            string s_error = "相机";
            s_error += GetNameID(App.Instance.dartwells[teamid].CamerasOverHeatError);
            s_error += "温度过高";
            CreateExceptionTip(teamid, dartwellID, 18, strTip + "({0})", s_error, ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 18);
        }
        if (App.Instance.dartwells[teamid].CamersaNoFrameError != 0)
        {
            string s_error = "相机";
            s_error += GetNameID(App.Instance.dartwells[teamid].CamersaNoFrameError);
            s_error += "帧率为0";
            CreateExceptionTip(teamid, dartwellID, 19, strTip + "({0})", s_error, ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 19);
        }
        if (App.Instance.dartwells[teamid].CamerasFrameRateError != 0)
        {
            string s_error = "相机";
            s_error += GetNameID(App.Instance.dartwells[teamid].CamerasFrameRateError);
            s_error += "掉帧";
            CreateExceptionTip(teamid, dartwellID, 20, strTip + "({0})", s_error, ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(dartwellID, 20);
        }
    }

    string GetNameID(byte num)
    {
        string s_error = "";
        int tmp = 1;
        for (int i = 1; i < 9; i++)
        {
            if ((num & tmp) != 0)
            {
                s_error += i + "、";
            }

            tmp *= 2;
        }
        if (!string.IsNullOrEmpty(s_error) && s_error.EndsWith("、"))
        {
            s_error = s_error.Remove(s_error.Length - 1);
        }
        return s_error;
    }
    public void UpdateSupplyErrorInfo(int teamid)
    {
        ExceptionID supplyID = teamid == 0 ? ExceptionID.RedSupply : ExceptionID.BlueSupply;

        if (App.Instance.exceptionSubs.ContainsKey((int)supplyID) && !App.Instance.exceptionSubs[(int)supplyID])
        {
            DestroyExceptionTip(supplyID);
            return;
        }

        var strTip = teamid == 0 ? "红补给站" : "蓝补给站";
        if (App.Instance.supplies[teamid].Connect != 1)
        {
            CreateExceptionTip(teamid, supplyID, 0, strTip + "({0})", "场地道具离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(supplyID, 1);
            DeleteExceptionTip(supplyID, 2);
            DeleteExceptionTip(supplyID, 3);
            DeleteExceptionTip(supplyID, 4);
            DeleteExceptionTip(supplyID, 5);
            DeleteExceptionTip(supplyID, 6);
            DeleteExceptionTip(supplyID, 7);
            DeleteExceptionTip(supplyID, 8);
            DeleteExceptionTip(supplyID, 9);
            return;
        }
        else
        {
            DeleteExceptionTip(supplyID, 0);
        }

        if (App.Instance.supplies[teamid].State == 3)//无初始化
        {
            CreateExceptionTip(teamid, supplyID, 1, strTip + "({0})", "无初始化", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(supplyID, 1);
        }

        if (App.Instance.supplies[teamid].ReadyBox <= 0)
        {
            CreateExceptionTip(teamid, supplyID, 2, strTip + "({0})", "补给站空", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(supplyID, 2);
        }
        bool motor0 = false;
        bool motor1 = false;
        bool code0 = false;
        bool box0 = false;
        bool box1 = false;
        bool box2 = false;
        bool board = false;
        foreach (int num in App.Instance.supplies[teamid].ErrorCodeArrList)
        {
            byte code = (byte)num;
            if (code == 1)
            {
                motor0 = true;
            }
            if (code == 2)
            {
                motor1 = true;
            }
            if (code == 3)
            {
                code0 = true;
            }
            if (code == 4)
            {
                box0 = true;
            }
            if (code == 5)
            {
                box1 = true;
            }
            if (code == 6)
            {
                box2 = true;
            }
            if (code == 7)
            {
                board = true;
            }
        }
        if (motor0)
        {
            CreateExceptionTip(teamid, supplyID, 3, strTip + "({0})", "拨弹轮 0 号故障", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(supplyID, 3);
        }
        if (motor1)
        {
            CreateExceptionTip(teamid, supplyID, 4, strTip + "({0})", "拨弹轮 1 号故障", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(supplyID, 4);
        }
        if (code0)
        {
            CreateExceptionTip(teamid, supplyID, 5, strTip + "({0})", "拨弹轮通道选择器 0 号故障", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(supplyID, 5);
        }
        if (box0)
        {
            CreateExceptionTip(teamid, supplyID, 6, strTip + "({0})", "供弹盒 0 号故障", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(supplyID, 6);
        }
        if (box1)
        {
            CreateExceptionTip(teamid, supplyID, 7, strTip + "({0})", "供弹盒 1 号故障", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(supplyID, 7);
        }
        if (box2)
        {
            CreateExceptionTip(teamid, supplyID, 8, strTip + "({0})", "供弹盒 2 号故障", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(supplyID, 8);
        }
        if (board)
        {
            CreateExceptionTip(teamid, supplyID, 9, strTip + "({0})", "挡板故障", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(supplyID, 9);
        }
    }

    public void UpdateRuneErrorInfo()
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.Rune) && !App.Instance.exceptionSubs[(int)ExceptionID.Rune])
        {
            DestroyExceptionTip(ExceptionID.Rune);
            return;
        }

        if (App.Instance.runeInfo[0].connect != 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 0, "能量机关({0})", "场地道具离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 1);
            DeleteExceptionTip(ExceptionID.Rune, 2);
            DeleteExceptionTip(ExceptionID.Rune, 3);
            DeleteExceptionTip(ExceptionID.Rune, 4);
            DeleteExceptionTip(ExceptionID.Rune, 5);
            DeleteExceptionTip(ExceptionID.Rune, 6);
            DeleteExceptionTip(ExceptionID.Rune, 7);
            DeleteExceptionTip(ExceptionID.Rune, 8);
            DeleteExceptionTip(ExceptionID.Rune, 9);
            DeleteExceptionTip(ExceptionID.Rune, 10);
            DeleteExceptionTip(ExceptionID.Rune, 11);
            DeleteExceptionTip(ExceptionID.Rune, 12);
            DeleteExceptionTip(ExceptionID.Rune, 13);
            DeleteExceptionTip(ExceptionID.Rune, 14);
            DeleteExceptionTip(ExceptionID.Rune, 15);
            DeleteExceptionTip(ExceptionID.Rune, 16);
            DeleteExceptionTip(ExceptionID.Rune, 17);
            DeleteExceptionTip(ExceptionID.Rune, 18);
            DeleteExceptionTip(ExceptionID.Rune, 19);
            DeleteExceptionTip(ExceptionID.Rune, 20);
            DeleteExceptionTip(ExceptionID.Rune, 21);
            DeleteExceptionTip(ExceptionID.Rune, 22);
            DeleteExceptionTip(ExceptionID.Rune, 23);
            DeleteExceptionTip(ExceptionID.Rune, 24);
            DeleteExceptionTip(ExceptionID.Rune, 25);
            DeleteExceptionTip(ExceptionID.Rune, 26);
            DeleteExceptionTip(ExceptionID.Rune, 27);
            DeleteExceptionTip(ExceptionID.Rune, 28);
            DeleteExceptionTip(ExceptionID.Rune, 29);
            DeleteExceptionTip(ExceptionID.Rune, 30);
            DeleteExceptionTip(ExceptionID.Rune, 31);
            DeleteExceptionTip(ExceptionID.Rune, 32);
            DeleteExceptionTip(ExceptionID.Rune, 33);
            DeleteExceptionTip(ExceptionID.Rune, 34);
            DeleteExceptionTip(ExceptionID.Rune, 35);
            DeleteExceptionTip(ExceptionID.Rune, 36);
            DeleteExceptionTip(ExceptionID.Rune, 37);
            DeleteExceptionTip(ExceptionID.Rune, 38);
            return;
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 0);
        }

        //红
        if (App.Instance.runeInfo[0].armor0 == 0XFF)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 1, "能量机关({0})", "装甲板0离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 2);
            DeleteExceptionTip(ExceptionID.Rune, 3);
        }
        else if (App.Instance.runeInfo[0].armor0 == 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 2, "能量机关({0})", "靶子0检测功能异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 1);
            DeleteExceptionTip(ExceptionID.Rune, 3);
        }
        else if (App.Instance.runeInfo[0].armor0 == 2)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 3, "能量机关({0})", "灯臂0灯珠电流异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 1);
            DeleteExceptionTip(ExceptionID.Rune, 2);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 1);
            DeleteExceptionTip(ExceptionID.Rune, 2);
            DeleteExceptionTip(ExceptionID.Rune, 3);
        }

        if (App.Instance.runeInfo[0].armor1 == 0XFF)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 4, "能量机关({0})", "装甲板1离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 5);
            DeleteExceptionTip(ExceptionID.Rune, 6);
        }
        else if (App.Instance.runeInfo[0].armor1 == 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 5, "能量机关({0})", "靶子1检测功能异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 4);
            DeleteExceptionTip(ExceptionID.Rune, 6);
        }
        else if (App.Instance.runeInfo[0].armor1 == 2)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 6, "能量机关({0})", "灯臂1灯珠电流异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 4);
            DeleteExceptionTip(ExceptionID.Rune, 5);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 4);
            DeleteExceptionTip(ExceptionID.Rune, 5);
            DeleteExceptionTip(ExceptionID.Rune, 6);
        }

        if (App.Instance.runeInfo[0].armor2 == 0XFF)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 7, "能量机关({0})", "装甲板2离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 8);
            DeleteExceptionTip(ExceptionID.Rune, 9);
        }
        else if (App.Instance.runeInfo[0].armor2 == 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 8, "能量机关({0})", "靶子2检测功能异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 7);
            DeleteExceptionTip(ExceptionID.Rune, 9);
        }
        else if (App.Instance.runeInfo[0].armor2 == 2)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 9, "能量机关({0})", "灯臂2灯珠电流异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 7);
            DeleteExceptionTip(ExceptionID.Rune, 8);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 7);
            DeleteExceptionTip(ExceptionID.Rune, 8);
            DeleteExceptionTip(ExceptionID.Rune, 9);
        }

        if (App.Instance.runeInfo[0].armor3 == 0XFF)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 10, "能量机关({0})", "装甲板3离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 11);
            DeleteExceptionTip(ExceptionID.Rune, 12);
        }
        else if (App.Instance.runeInfo[0].armor3 == 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 11, "能量机关({0})", "靶子3检测功能异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 10);
            DeleteExceptionTip(ExceptionID.Rune, 12);
        }
        else if (App.Instance.runeInfo[0].armor3 == 2)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 12, "能量机关({0})", "灯臂3灯珠电流异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 10);
            DeleteExceptionTip(ExceptionID.Rune, 11);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 10);
            DeleteExceptionTip(ExceptionID.Rune, 11);
            DeleteExceptionTip(ExceptionID.Rune, 12);
        }
        if (App.Instance.runeInfo[0].armor4 == 0XFF)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 13, "能量机关({0})", "装甲板4离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 14);
            DeleteExceptionTip(ExceptionID.Rune, 15);
        }
        else if (App.Instance.runeInfo[0].armor4 == 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 14, "能量机关({0})", "靶子4检测功能异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 13);
            DeleteExceptionTip(ExceptionID.Rune, 15);
        }
        else if (App.Instance.runeInfo[0].armor4 == 2)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 15, "能量机关({0})", "灯臂4灯珠电流异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 13);
            DeleteExceptionTip(ExceptionID.Rune, 14);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 13);
            DeleteExceptionTip(ExceptionID.Rune, 14);
            DeleteExceptionTip(ExceptionID.Rune, 15);
        }

        //蓝
        if (App.Instance.runeInfo[1].armor0 == 0XFF)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 16, "能量机关({0})", "装甲板5离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 17);
            DeleteExceptionTip(ExceptionID.Rune, 18);
        }
        else if (App.Instance.runeInfo[1].armor0 == 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 17, "能量机关({0})", "靶子5检测功能异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 16);
            DeleteExceptionTip(ExceptionID.Rune, 18);
        }
        else if (App.Instance.runeInfo[1].armor0 == 2)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 18, "能量机关({0})", "灯臂5灯珠电流异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 16);
            DeleteExceptionTip(ExceptionID.Rune, 17);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 16);
            DeleteExceptionTip(ExceptionID.Rune, 17);
            DeleteExceptionTip(ExceptionID.Rune, 18);
        }

        if (App.Instance.runeInfo[1].armor1 == 0XFF)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 19, "能量机关({0})", "装甲板6离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 20);
            DeleteExceptionTip(ExceptionID.Rune, 21);
        }
        else if (App.Instance.runeInfo[1].armor1 == 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 20, "能量机关({0})", "靶子6检测功能异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 19);
            DeleteExceptionTip(ExceptionID.Rune, 21);
        }
        else if (App.Instance.runeInfo[1].armor1 == 2)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 21, "能量机关({0})", "灯臂6灯珠电流异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 19);
            DeleteExceptionTip(ExceptionID.Rune, 20);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 19);
            DeleteExceptionTip(ExceptionID.Rune, 20);
            DeleteExceptionTip(ExceptionID.Rune, 21);
        }

        if (App.Instance.runeInfo[1].armor2 == 0XFF)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 22, "能量机关({0})", "装甲板7离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 23);
            DeleteExceptionTip(ExceptionID.Rune, 24);
        }
        else if (App.Instance.runeInfo[1].armor2 == 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 23, "能量机关({0})", "靶子7检测功能异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 22);
            DeleteExceptionTip(ExceptionID.Rune, 24);
        }
        else if (App.Instance.runeInfo[1].armor2 == 2)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 24, "能量机关({0})", "灯臂7灯珠电流异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 22);
            DeleteExceptionTip(ExceptionID.Rune, 23);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 22);
            DeleteExceptionTip(ExceptionID.Rune, 23);
            DeleteExceptionTip(ExceptionID.Rune, 24);
        }

        if (App.Instance.runeInfo[1].armor3 == 0XFF)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 25, "能量机关({0})", "装甲板8离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 26);
            DeleteExceptionTip(ExceptionID.Rune, 27);
        }
        else if (App.Instance.runeInfo[1].armor3 == 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 26, "能量机关({0})", "靶子8检测功能异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 25);
            DeleteExceptionTip(ExceptionID.Rune, 27);
        }
        else if (App.Instance.runeInfo[1].armor3 == 2)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 27, "能量机关({0})", "灯臂8灯珠电流异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 25);
            DeleteExceptionTip(ExceptionID.Rune, 26);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 25);
            DeleteExceptionTip(ExceptionID.Rune, 26);
            DeleteExceptionTip(ExceptionID.Rune, 27);
        }

        if (App.Instance.runeInfo[1].armor4 == 0XFF)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 28, "能量机关({0})", "装甲板9离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 29);
            DeleteExceptionTip(ExceptionID.Rune, 30);
        }
        else if (App.Instance.runeInfo[1].armor4 == 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 29, "能量机关({0})", "靶子9检测功能异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 28);
            DeleteExceptionTip(ExceptionID.Rune, 30);
        }
        else if (App.Instance.runeInfo[1].armor4 == 2)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 30, "能量机关({0})", "灯臂9灯珠电流异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 28);
            DeleteExceptionTip(ExceptionID.Rune, 29);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 28);
            DeleteExceptionTip(ExceptionID.Rune, 29);
            DeleteExceptionTip(ExceptionID.Rune, 30);
        }

        //红方状态
        if (App.Instance.runeInfo[0].rlogo_state == 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 31, "能量机关({0})", "中心R灯:红R灯离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 32);
        }
        else if (App.Instance.runeInfo[0].rlogo_state == 2)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 32, "能量机关({0})", "中心R灯:红R灯电流异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 31);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 31);
            DeleteExceptionTip(ExceptionID.Rune, 32);
        }

        //蓝方状态
        if (App.Instance.runeInfo[1].rlogo_state == 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 33, "能量机关({0})", "中心R灯:蓝R灯离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 34);
        }
        else if (App.Instance.runeInfo[1].rlogo_state == 2)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 34, "能量机关({0})", "中心R灯:蓝R灯电流异常", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 33);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 33);
            DeleteExceptionTip(ExceptionID.Rune, 34);
        }

        if (App.Instance.runeInfo[0].motor == 1)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 35, "能量机关({0})", "电机离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 36);
            DeleteExceptionTip(ExceptionID.Rune, 37);
            DeleteExceptionTip(ExceptionID.Rune, 38);
        }
        else if (App.Instance.runeInfo[0].motor == 2)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 36, "能量机关({0})", "电机高温", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 35);
            DeleteExceptionTip(ExceptionID.Rune, 37);
            DeleteExceptionTip(ExceptionID.Rune, 38);
        }
        else if (App.Instance.runeInfo[0].motor == 3)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 37, "能量机关({0})", "电机电流过大", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 35);
            DeleteExceptionTip(ExceptionID.Rune, 36);
            DeleteExceptionTip(ExceptionID.Rune, 38);
        }
        else if (App.Instance.runeInfo[0].motor == 4)
        {
            CreateExceptionTip(2, ExceptionID.Rune, 38, "能量机关({0})", "期望转速与实际转速差值过大", ExceptionType.EnvDevice);
            DeleteExceptionTip(ExceptionID.Rune, 35);
            DeleteExceptionTip(ExceptionID.Rune, 36);
            DeleteExceptionTip(ExceptionID.Rune, 37);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.Rune, 35);
            DeleteExceptionTip(ExceptionID.Rune, 36);
            DeleteExceptionTip(ExceptionID.Rune, 37);
            DeleteExceptionTip(ExceptionID.Rune, 38);
        }
    }


    public void UpdateExchangeErrorInfo(int teamid)
    {
        ExceptionID exchangeID = teamid == 0 ? ExceptionID.RedExchange : ExceptionID.BlueExchange;

        if (App.Instance.exceptionSubs.ContainsKey((int)exchangeID) && !App.Instance.exceptionSubs[(int)exchangeID])
        {
            DestroyExceptionTip(exchangeID);
            return;
        }
        var strTip = teamid == 0 ? "红兑换站" : "蓝兑换站";
        //通信异常
        if (App.Instance.exchangeInfo[teamid].is_online != 1)
        {
            CreateExceptionTip(teamid, exchangeID, 0, strTip + "({0})", "场地道具离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 1);
            DeleteExceptionTip(exchangeID, 2);
            DeleteExceptionTip(exchangeID, 3);
            DeleteExceptionTip(exchangeID, 4);
            DeleteExceptionTip(exchangeID, 5);
            DeleteExceptionTip(exchangeID, 6);
            DeleteExceptionTip(exchangeID, 7);
            DeleteExceptionTip(exchangeID, 8);
            DeleteExceptionTip(exchangeID, 9);
            DeleteExceptionTip(exchangeID, 10);
            DeleteExceptionTip(exchangeID, 11);
            DeleteExceptionTip(exchangeID, 12);
            DeleteExceptionTip(exchangeID, 13);
            DeleteExceptionTip(exchangeID, 14);
            DeleteExceptionTip(exchangeID, 15);
            DeleteExceptionTip(exchangeID, 16);
            DeleteExceptionTip(exchangeID, 17);
            DeleteExceptionTip(exchangeID, 18);
            DeleteExceptionTip(exchangeID, 19);
            DeleteExceptionTip(exchangeID, 20);
            DeleteExceptionTip(exchangeID, 21);
            DeleteExceptionTip(exchangeID, 22);
            DeleteExceptionTip(exchangeID, 23);
            return;
        }
        else
        {
            DeleteExceptionTip(exchangeID, 0);
        }
        if (App.Instance.progress == 6 || App.Instance.progress == 1 || App.Instance.progress == 2)
        {
            DeleteExceptionTip(exchangeID, 2);
            if (App.Instance.exchangeInfo[teamid].IsSoftwareEmergencyState == 0)
            {
                CreateExceptionTip(teamid, exchangeID, 1, strTip + "({0})", "软件急停已解除，注意安全", ExceptionType.EnvDevice);
            }
            else
            {
                DeleteExceptionTip(exchangeID, 1);
            }
        }
        else if (App.Instance.progress == 3 || App.Instance.progress == 4 || App.Instance.progress == 5)
        {
            DeleteExceptionTip(exchangeID, 1);
            if (App.Instance.exchangeInfo[teamid].IsSoftwareEmergencyState == 1)
            {
                CreateExceptionTip(teamid, exchangeID, 2, strTip + "({0})", "软件急停中，请解除急停", ExceptionType.EnvDevice);
            }
            else
            {
                DeleteExceptionTip(exchangeID, 2);
            }
        }
        else
        {
            DeleteExceptionTip(exchangeID, 1);
            DeleteExceptionTip(exchangeID, 2);
        }

        //机械臂异常
        if (App.Instance.exchangeInfo[teamid].IsSoftwareEmergencyState != 1 && App.Instance.exchangeInfo[teamid].ArmErrorCode != 0)
        {
            string s;
            if (exchangeArmError.ContainsKey((int)App.Instance.exchangeInfo[teamid].ArmErrorCode))
            {
                s = "机械臂：" + exchangeArmError[(int)App.Instance.exchangeInfo[teamid].ArmErrorCode];
            }
            else
            {
                s = "机械臂：Err" + App.Instance.exchangeInfo[teamid].ArmErrorCode.ToString();
            }

            CreateExceptionTip(teamid, exchangeID, 3, strTip + "({0})", s, ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(exchangeID, 3);
        }

        //指令超时看门狗10s
        if ((App.Instance.exchangeInfo[teamid].RunningState == 1 || App.Instance.exchangeInfo[teamid].RunningState == 2
            || App.Instance.exchangeInfo[teamid].RunningState == 3 || App.Instance.exchangeInfo[teamid].RunningState == 4)
            && App.Instance.exchangeInfo[teamid].IsSoftwareEmergencyState != 1 && App.Instance.exchangeInfo[teamid].ArmErrorCode == 0
            && App.Instance.exchangeInfo[teamid].status_durtion_time >= 10f)
        {
            string s;
            switch (App.Instance.exchangeInfo[teamid].RunningState)
            {
                case 1:
                    s = "复位动作执行时长大于10s";
                    CreateExceptionTip(teamid, exchangeID, 4, strTip + "({0})", s, ExceptionType.EnvDevice);
                    DeleteExceptionTip(exchangeID, 5);
                    DeleteExceptionTip(exchangeID, 6);
                    DeleteExceptionTip(exchangeID, 7);
                    break;
                case 2:
                    s = "去点位动作执行时长大于10s";
                    CreateExceptionTip(teamid, exchangeID, 5, strTip + "({0})", s, ExceptionType.EnvDevice);
                    DeleteExceptionTip(exchangeID, 4);
                    DeleteExceptionTip(exchangeID, 6);
                    DeleteExceptionTip(exchangeID, 7);
                    break;
                case 3:
                    s = "清矿动作执行时长大于10s";
                    CreateExceptionTip(teamid, exchangeID, 6, strTip + "({0})", s, ExceptionType.EnvDevice);
                    DeleteExceptionTip(exchangeID, 4);
                    DeleteExceptionTip(exchangeID, 5);
                    DeleteExceptionTip(exchangeID, 7);
                    break;
                case 4:
                    s = "推矿动作执行时长大于10s";
                    CreateExceptionTip(teamid, exchangeID, 7, strTip + "({0})", s, ExceptionType.EnvDevice);
                    DeleteExceptionTip(exchangeID, 4);
                    DeleteExceptionTip(exchangeID, 5);
                    DeleteExceptionTip(exchangeID, 6);
                    break;
                default:
                    s = "动作" + App.Instance.exchangeInfo[teamid].RunningState.ToString() + "执行时长大于10s";
                    break;
            }
        }
        else
        {
            DeleteExceptionTip(exchangeID, 4);
            DeleteExceptionTip(exchangeID, 5);
            DeleteExceptionTip(exchangeID, 6);
            DeleteExceptionTip(exchangeID, 7);
        }

        //RFID异常
        if (App.Instance.exchangeInfo[teamid].RfidErrorCode == 0)
        {
            CreateExceptionTip(teamid, exchangeID, 8, strTip + "({0})", "场地交互模块离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 9);
            DeleteExceptionTip(exchangeID, 10);
            DeleteExceptionTip(exchangeID, 11);
            DeleteExceptionTip(exchangeID, 12);
            DeleteExceptionTip(exchangeID, 13);
        }
        else if (App.Instance.exchangeInfo[teamid].RfidErrorCode == 2)
        {
            CreateExceptionTip(teamid, exchangeID, 9, strTip + "({0})", "非矿石卡", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 8);
            DeleteExceptionTip(exchangeID, 10);
            DeleteExceptionTip(exchangeID, 11);
            DeleteExceptionTip(exchangeID, 12);
            DeleteExceptionTip(exchangeID, 13);
        }
        else if (App.Instance.exchangeInfo[teamid].RfidErrorCode == 3)
        {
            CreateExceptionTip(teamid, exchangeID, 10, strTip + "({0})", "矿石已被兑换", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 8);
            DeleteExceptionTip(exchangeID, 9);
            DeleteExceptionTip(exchangeID, 11);
            DeleteExceptionTip(exchangeID, 12);
            DeleteExceptionTip(exchangeID, 13);
        }
        else if (App.Instance.exchangeInfo[teamid].RfidErrorCode == 4)
        {
            CreateExceptionTip(teamid, exchangeID, 11, strTip + "({0})", "到位红外触发但RFID未触发", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 8);
            DeleteExceptionTip(exchangeID, 9);
            DeleteExceptionTip(exchangeID, 10);
            DeleteExceptionTip(exchangeID, 12);
            DeleteExceptionTip(exchangeID, 13);
        }
        else if (App.Instance.exchangeInfo[teamid].RfidErrorCode == 5)
        {
            CreateExceptionTip(teamid, exchangeID, 12, strTip + "({0})", "非比赛阶段RFID触发", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 8);
            DeleteExceptionTip(exchangeID, 9);
            DeleteExceptionTip(exchangeID, 10);
            DeleteExceptionTip(exchangeID, 11);
            DeleteExceptionTip(exchangeID, 13);
        }
        else if (App.Instance.exchangeInfo[teamid].RfidErrorCode == 6)
        {
            CreateExceptionTip(teamid, exchangeID, 13, strTip + "({0})", "复位状态下RFID触发", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 8);
            DeleteExceptionTip(exchangeID, 9);
            DeleteExceptionTip(exchangeID, 10);
            DeleteExceptionTip(exchangeID, 11);
            DeleteExceptionTip(exchangeID, 12);
        }
        else
        {
            DeleteExceptionTip(exchangeID, 8);
            DeleteExceptionTip(exchangeID, 9);
            DeleteExceptionTip(exchangeID, 10);
            DeleteExceptionTip(exchangeID, 11);
            DeleteExceptionTip(exchangeID, 12);
            DeleteExceptionTip(exchangeID, 13);
        }

        //电机异常
        if (App.Instance.exchangeInfo[teamid].TempRmMotorRoll == -273)
        {
            CreateExceptionTip(teamid, exchangeID, 14, strTip + "({0})", "roll轴：电机离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 15);
        }
        else if (App.Instance.exchangeInfo[teamid].TempRmMotorRoll > App.Instance.exchangeInfo[teamid].TempAlertVal)
        {
            CreateExceptionTip(teamid, exchangeID, 15, strTip + "({0})", "roll轴：电机高温", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 14);
        }
        else
        {
            DeleteExceptionTip(exchangeID, 14);
            DeleteExceptionTip(exchangeID, 15);
        }

        if (App.Instance.exchangeInfo[teamid].TempRmMotorPitch == -273)
        {
            CreateExceptionTip(teamid, exchangeID, 16, strTip + "({0})", "pitch轴：电机离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 17);
        }
        else if (App.Instance.exchangeInfo[teamid].TempRmMotorPitch > App.Instance.exchangeInfo[teamid].TempAlertVal)
        {
            CreateExceptionTip(teamid, exchangeID, 17, strTip + "({0})", "pitch轴：电机高温", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 16);
        }
        else
        {
            DeleteExceptionTip(exchangeID, 16);
            DeleteExceptionTip(exchangeID, 17);
        }

        if (App.Instance.exchangeInfo[teamid].TempRmMotorPush == -273)
        {
            CreateExceptionTip(teamid, exchangeID, 18, strTip + "({0})", "推矿结构：电机离线", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(exchangeID, 18);
        }


        if (App.Instance.exchangeInfo[teamid].MotorPushState == 1 && App.Instance.exchangeInfo[teamid].TempRmMotorPush != -273)
        {
            CreateExceptionTip(teamid, exchangeID, 19, strTip + "({0})", "可兑换状态推矿电机未复位", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(exchangeID, 19);
        }


        //红外异常
        if (App.Instance.exchangeInfo[teamid].IrErrorCode == 1)
        {
            CreateExceptionTip(teamid, exchangeID, 20, strTip + "({0})", "到位红外触发但有矿红外未触发", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 21);
            DeleteExceptionTip(exchangeID, 22);
            DeleteExceptionTip(exchangeID, 23);
        }
        else if (App.Instance.exchangeInfo[teamid].IrErrorCode == 2)
        {
            CreateExceptionTip(teamid, exchangeID, 21, strTip + "({0})", "复位状态下红外触发", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 20);
            DeleteExceptionTip(exchangeID, 22);
            DeleteExceptionTip(exchangeID, 23);
        }
        else if (App.Instance.exchangeInfo[teamid].IrErrorCode == 3)
        {
            CreateExceptionTip(teamid, exchangeID, 22, strTip + "({0})", "RFID触发但有矿红外未触发", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 20);
            DeleteExceptionTip(exchangeID, 21);
            DeleteExceptionTip(exchangeID, 23);
        }
        else if (App.Instance.exchangeInfo[teamid].IrErrorCode == 4)
        {
            CreateExceptionTip(teamid, exchangeID, 23, strTip + "({0})", "非比赛阶段红外触发", ExceptionType.EnvDevice);
            DeleteExceptionTip(exchangeID, 20);
            DeleteExceptionTip(exchangeID, 21);
            DeleteExceptionTip(exchangeID, 22);
        }
        else
        {
            DeleteExceptionTip(exchangeID, 20);
            DeleteExceptionTip(exchangeID, 21);
            DeleteExceptionTip(exchangeID, 22);
            DeleteExceptionTip(exchangeID, 23);
        }
    }

    public void UpdateTechErrorInfo(byte teamid)
    {
        ExceptionID tcID = teamid == 0 ? ExceptionID.RedTechCore : ExceptionID.BlueTechCore;

        if (App.Instance.exceptionSubs.ContainsKey((int)tcID) && !App.Instance.exceptionSubs[(int)tcID])
        {
            DestroyExceptionTip(tcID);
            return;
        }
        var strTip = teamid == 0 ? "红科技核心" : "蓝科技核心";

        if (App.Instance.techcoreInfo[teamid].is_online != 1)
        {
            CreateExceptionTip(teamid, tcID, 0, strTip + "({0})", "场地道具离线", ExceptionType.EnvDevice);
            for (int i = 1; i < 20; i++)
            {
                DeleteExceptionTip(tcID, i);
            }
            return;
        }
        else
        {
            DeleteExceptionTip(tcID, 0);
        }

        for (int i = 1; i < 20; i++)
        {
            if (i == 13) continue;
            if (Utility.GetUInt32BitValue(App.Instance.techcoreInfo[teamid].error_code, (byte)(i - 1)) == 1)
            {
                CreateExceptionTip(teamid, tcID, i, strTip + "({0})", TechCoreExceptionTypeString.ExceptionDescriptions[(TechCoreExceptionType)i], ExceptionType.EnvDevice);
            }
            else
            {
                DeleteExceptionTip(tcID, i);
            }
        }

        bool isSoftStop = Utility.GetUInt32BitValue(App.Instance.techcoreInfo[teamid].error_code, 12) == 1;

        if (App.Instance.progress == 6 || App.Instance.progress == 1 || App.Instance.progress == 2)
        {
            if (!isSoftStop)
            {
                // 软件急停已解除
                CreateExceptionTip(teamid, tcID, 13, strTip + "({0})", "软件急停已解除，注意安全", ExceptionType.EnvDevice);
            }
            else
            {
                DeleteExceptionTip(tcID, 13);
            }
        }
        else if (App.Instance.progress == 3 || App.Instance.progress == 4 || App.Instance.progress == 5)
        {
            if (isSoftStop)
            {
                // 软件急停中
                CreateExceptionTip(teamid, tcID, 13, strTip + "({0})", "软件急停中，请解除急停", ExceptionType.EnvDevice);
            }
            else
            {
                DeleteExceptionTip(tcID, 13);
            }
        }
        else
        {
            DeleteExceptionTip(tcID, 13);
        }

    }

    public void UpdateTechCoreL4EmergencyStop()
    {
        if (App.Instance.progress != 5) return;

        bool[] currentIsStop = new bool[2];
        for (int i = 0; i < 2; i++)
        {
            currentIsStop[i] = App.Instance.techcoreInfo[i].status == (int)TechCore2026StatusFromServer.Stop;
        }

        // 科技核心回到复位状态时，清除该方急停触发的异常
        for (int teamid = 0; teamid < 2; teamid++)
        {
            int status = App.Instance.techcoreInfo[teamid].status;
            if (status == (int)TechCore2026StatusFromServer.ResetPoint ||
                status == (int)TechCore2026StatusFromServer.ResetedToOtherSide)
            {
                List<int> toRemove = new List<int>();
                foreach (var kvp in techCoreL4EmergencyStopTeamMap)
                {
                    if (kvp.Value % 10 == teamid)
                    {
                        toRemove.Add(kvp.Key);
                    }
                }
                foreach (int key in toRemove)
                {
                    DeleteExceptionTip(ExceptionID.TechCoreL4EmergencyStop, key);
                    techCoreL4EmergencyStopTeamMap.Remove(key);
                }
            }
        }

        // 检测触发：一方处于四级装配中，任一方刚由非急停变为急停
        for (int i = 0; i < 2; i++)
        {
            TechCoreState techState = App.Instance.techcoreInfo[i];
            if (techState.is_exchanging == 1 && techState.techcore_level >= 4)
            {
                for (int j = 0; j < 2; j++)
                {
                    if (!prevTechCoreIsStop[j] && currentIsStop[j])
                    {
                        string timeStr = DateTime.Now.ToString("HH:mm:ss");
                        OnTechCoreL4EmergencyStop(i, j, timeStr);
                    }
                }
            }
        }

        for (int i = 0; i < 2; i++)
        {
            prevTechCoreIsStop[i] = currentIsStop[i];
        }
    }

    public void UpdateBroadcastErrorInfo(byte teamid)
    {
        ExceptionID broadcastID = teamid == 0 ? ExceptionID.RedBroadcast : ExceptionID.BlueBroadcast;

        if (App.Instance.exceptionSubs.ContainsKey((int)broadcastID) && !App.Instance.exceptionSubs[(int)broadcastID])
        {
            DestroyExceptionTip(broadcastID);
            return;
        }
        var strTip = teamid == 0 ? "红广播" : "蓝广播";
        if (App.Instance.radarRadioState[teamid].is_online != 1)
        {
            CreateExceptionTip(teamid, broadcastID, 0, strTip + "({0})", "场地道具离线", ExceptionType.EnvDevice);
            DeleteExceptionTip(broadcastID, 1);
            DeleteExceptionTip(broadcastID, 3);
            DeleteExceptionTip(broadcastID, 2);
            DeleteExceptionTip(broadcastID, 4);
            DeleteExceptionTip(broadcastID, 5);
            DeleteExceptionTip(broadcastID, 6);
            return;
        }
        else
        {
            DeleteExceptionTip(broadcastID, 0);
        }

        //赛内干扰波
        if (App.Instance.radarRadioState[teamid].interference_level == 0 && App.Instance.progress == 5)
        {
            CreateExceptionTip(teamid, broadcastID, 3, strTip + "({0})", "赛内干扰波关闭", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(broadcastID, 3);
        }
        //赛内信息波
        if (App.Instance.radarRadioState[teamid].push_on_off == 0 && App.Instance.progress == 5)
        {
            CreateExceptionTip(teamid, broadcastID, 2, strTip + "({0})", "赛内信息波关闭", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(broadcastID, 2);
        }

        if (App.Instance.radarRadioState[teamid].ioctrl_offline == 1)
        {
            CreateExceptionTip(teamid, broadcastID, 1, strTip + "({0})", "IO控制板离线", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(broadcastID, 1);
        }

        var errorCode = App.Instance.radarRadioState[teamid].error_code;
        if ((errorCode & (1 << 0)) != 0)
        {
            CreateExceptionTip(teamid, broadcastID, 4, strTip + "({0})", "信息波异常", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(broadcastID, 4);
        }
        if ((errorCode & (1 << 1)) != 0)
        {
            CreateExceptionTip(teamid, broadcastID, 5, strTip + "({0})", "干扰波异常", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(broadcastID, 5);
        }
        if ((errorCode & (1 << 2)) != 0)
        {
            CreateExceptionTip(teamid, broadcastID, 6, strTip + "({0})", "电脑离线", ExceptionType.EnvDevice);
        }
        else
        {
            DeleteExceptionTip(broadcastID, 6);
        }

    }

    public void UpdateRobotCheckInErrorInfo(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.CheckInFail) && !App.Instance.exceptionSubs[(int)ExceptionID.CheckInFail])
        {
            DestroyExceptionTip(ExceptionID.CheckInFail);
            return;
        }
        int checkInFailTime = CheckInFailTime(robotid);
        if (checkInFailTime != 0 && App.Instance.progress != 5)
        {
            int num = Utility.GetRobotNumByRobotId(robotid);
            int team = Utility.GetTeamByRobotId(robotid);
            string result = team == 0 ? ("R" + num + " " + CheckInFailStr(checkInFailTime)) : ("B" + num + " " + CheckInFailStr(checkInFailTime));
            CreateExceptionTip(team, ExceptionID.CheckInFail, robotid, "未通过检录({0})", result, ExceptionType.Mechanism, false);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.CheckInFail, robotid);
        }
    }

    private int CheckInFailTime(int robotid)
    {
        bool joinState = App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_status.joinState;
        if (!joinState)
        {
            return 0;
        }

        DateTime endTime = new DateTime(1970, 1, 1);
        int result = (int)(DateTime.Now - endTime).TotalSeconds - (int)App.Instance.FindUser_ByUID((ulong)robotid).m_data.checkInTimeStamp;
        if (result < TIME_LIMIT && result > 0)
        {
            return 0;
        }

        return result;
    }

    private string CheckInFailStr(int time)
    {
        string result;
        if (time < 0)
        {
            result = "时间戳在未来";
        }
        else if (time > TIME_LIMIT && time < TIME_LIMIT + 60)
        {
            result = "过期不足1分钟";
        }
        else if (time >= TIME_LIMIT + 60 && time <= 99 * 3600 + TIME_LIMIT)
        {
            int validTime = time - TIME_LIMIT;
            int hours = validTime / 3600;
            int minutes = validTime % 3600 / 60;
            result = string.Format("过期{0}小时{1}分钟", hours, minutes);
        }
        else if (time > 99 * 3600 + TIME_LIMIT)
        {
            result = "过期99小时以上";
        }
        else
        {
            result = "未知错误";
        }

        return result;
    }

    public void UpdateClientOfflineErrorInfo(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.ClientOffline) && !App.Instance.exceptionSubs[(int)ExceptionID.ClientOffline])
        {
            DestroyExceptionTip(ExceptionID.ClientOffline);
            return;
        }
        if (App.Instance.FindUser_ByUID((ulong)robotid).m_data.clientStatus != 1 && App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_status.joinState)
        {
            int num = Utility.GetRobotNumByRobotId(robotid);
            int team = Utility.GetTeamByRobotId(robotid);
            string result = team == 0 ? ("R" + num + " " + "选手端未登录") : ("B" + num + " " + "选手端未登录");
            CreateExceptionTip(team, ExceptionID.ClientOffline, robotid, "选手端未登录({0})", result, ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.ClientOffline, robotid);
        }
    }

    private void UpdateIsExException()
    {
        bool isExEx = false;
        if (exceptionTips.Count <= 0)
        {
            isExEx = false;
        }
        else
        {
            foreach (KeyValuePair<ExceptionID, GameObject> kvp in exceptionTips)
            {
                if (kvp.Value.GetComponent<ExceptionAttribute>().isIgnore == false)
                {
                    if (kvp.Value.GetComponent<ExceptionAttribute>().id != ExceptionID.ServerFrameRateAlert || App.Instance.currAlertLevel == 2)
                    {
                        isExEx = true;
                    }
                }
            }
        }

        App.Instance.isExceptionEx = isExEx;
    }

    public void UpdateRobotModuleVersionException(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.ModuleVersionException) && !App.Instance.exceptionSubs[(int)ExceptionID.ModuleVersionException])
        {
            DestroyExceptionTip(ExceptionID.ModuleVersionException);
            return;
        }
        if (App.Instance.FindUser_ByUID((ulong)robotid).m_data.robotVersionNewest == false && App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_status.connState)
        {
            int num = Utility.GetRobotNumByRobotId(robotid);
            int team = Utility.GetTeamByRobotId(robotid);
            string result = team == 0 ? ("R" + num + " " + "裁判系统模块版本异常") : ("B" + num + " " + "裁判系统模块版本异常");
            CreateExceptionTip(team, ExceptionID.ModuleVersionException, robotid, "裁判系统模块版本异常({0})", result, ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.ModuleVersionException, robotid);
        }
    }

    public void UpdateObtainLineupInfoFail()
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.ObtainLineupInfoFail) && !App.Instance.exceptionSubs[(int)ExceptionID.ObtainLineupInfoFail])
        {
            DestroyExceptionTip(ExceptionID.ObtainLineupInfoFail);
            return;
        }
        if (App.Instance.progress == 5)//比赛中 退回等待赛导致的问题
        {
            DestroyExceptionTip(ExceptionID.ObtainLineupInfoFail);
            return;
        }

        //从清流获取的数据存在异常
        //从清流获取的数据为空
        if (!App.Instance.isManualProcessLineup && App.Instance.isServerLineupError)
        {
            CreateExceptionTip(2, ExceptionID.ObtainLineupInfoFail, 0, "获取阵容表失败({0})", "服务器从清流获取阵容信息失败，请人工处理", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.ObtainLineupInfoFail, 0);
        }

        //裁判端向服务器请求获取的队伍阵容表原始数据是空的
        if (!App.Instance.isManualProcessLineup && App.Instance.isLineupError && (App.Instance.LineupInfoStatus != TeamLineupInfoStatus.QueryError))
        {
            CreateExceptionTip(2, ExceptionID.ObtainLineupInfoFail, 1, "获取阵容表失败({0})", "裁判端从服务器获取阵容信息失败，请人工处理", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.ObtainLineupInfoFail, 1);
        }
    }

    public void UpdateLineupInfoAbnormality()
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.LineupInfoAbnormality) && !App.Instance.exceptionSubs[(int)ExceptionID.LineupInfoAbnormality])
        {
            DestroyExceptionTip(ExceptionID.LineupInfoAbnormality);
            return;
        }
        if (App.Instance.progress == 5)//比赛中 退回等待赛导致的问题
        {
            DestroyExceptionTip(ExceptionID.LineupInfoAbnormality);
            return;
        }

        //阵容表异常
        //服务器端裁判端信息不匹配
        if (!App.Instance.isManualProcessLineup && App.Instance.LineupInfoStatus == TeamLineupInfoStatus.QueryError && App.Instance.LineupInfoError[0])
        {
            CreateExceptionTip(2, ExceptionID.LineupInfoAbnormality, 0, "阵容表异常({0})", "异常，同一场次队伍数量>2，请人工处理", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.LineupInfoAbnormality, 0);
        }
        if (!App.Instance.isManualProcessLineup && App.Instance.LineupInfoStatus == TeamLineupInfoStatus.QueryError && App.Instance.LineupInfoError[5])
        {
            CreateExceptionTip(2, ExceptionID.LineupInfoAbnormality, 1, "阵容表异常({0})", "异常，红蓝方场次ID信息不匹配，请人工处理", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.LineupInfoAbnormality, 1);
        }

        //存在多条红方或者蓝方信息
        if (!App.Instance.isManualProcessLineup && App.Instance.LineupInfoStatus == TeamLineupInfoStatus.QueryError && App.Instance.LineupInfoError[1])
        {
            CreateExceptionTip(2, ExceptionID.LineupInfoAbnormality, 2, "阵容表异常({0})", "多条红方阵容信息，请人工处理", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.LineupInfoAbnormality, 2);
        }
        if (!App.Instance.isManualProcessLineup && App.Instance.LineupInfoStatus == TeamLineupInfoStatus.QueryError && App.Instance.LineupInfoError[2])
        {
            CreateExceptionTip(2, ExceptionID.LineupInfoAbnormality, 3, "阵容表异常({0})", "多条蓝方阵容信息，请人工处理", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.LineupInfoAbnormality, 3);
        }

        //校名不匹配
        if (!App.Instance.isManualProcessLineup && App.Instance.LineupInfoStatus == TeamLineupInfoStatus.QueryError && App.Instance.LineupInfoError[3])
        {
            CreateExceptionTip(2, ExceptionID.LineupInfoAbnormality, 4, "阵容表异常({0})", "红方校名信息与流程系统不匹配", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.LineupInfoAbnormality, 4);
        }

        if (!App.Instance.isManualProcessLineup && App.Instance.LineupInfoStatus == TeamLineupInfoStatus.QueryError && App.Instance.LineupInfoError[4])
        {
            CreateExceptionTip(2, ExceptionID.LineupInfoAbnormality, 5, "阵容表异常({0})", "蓝方校名信息与流程系统不匹配", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.LineupInfoAbnormality, 5);
        }
    }

    public void UpdateLineupAbnormality()
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.LineupAbnormality) && !App.Instance.exceptionSubs[(int)ExceptionID.LineupAbnormality])
        {
            DestroyExceptionTip(ExceptionID.LineupAbnormality);
            return;
        }
        if (App.Instance.progress == 5)//比赛中 退回等待赛导致的问题
        {
            DestroyExceptionTip(ExceptionID.LineupAbnormality);
            return;
        }

        if (App.Instance.isLineupErrorReport && App.Instance.progress != 5 && App.Instance.TeamLineup[0].processStatus != "已通过")
        {
            CreateExceptionTip(2, ExceptionID.LineupAbnormality, 0, "阵容异常({0})", "红方阵容未通过检录", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.LineupAbnormality, 0);
        }
        if (App.Instance.isLineupErrorReport && App.Instance.progress != 5 && App.Instance.TeamLineup[1].processStatus != "已通过")
        {
            CreateExceptionTip(2, ExceptionID.LineupAbnormality, 1, "阵容异常({0})", "蓝方阵容未通过检录", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.LineupAbnormality, 1);
        }

    }
    public void UpdateLineupNotMeetLineupRequire()
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.NotMeetLineupRequire) && !App.Instance.exceptionSubs[(int)ExceptionID.NotMeetLineupRequire])
        {
            DestroyExceptionTip(ExceptionID.NotMeetLineupRequire);
            return;
        }
        if (App.Instance.progress == 5)//比赛中 退回等待赛导致的问题
        {
            DestroyExceptionTip(ExceptionID.NotMeetLineupRequire);
            return;
        }

        if (App.Instance.isLineupErrorReport && App.Instance.progress != 5 && App.Instance.TeamLineup[0].processStatus == "已通过" && App.Instance.TeamLineup[0].lineupStandardStatus == 0)
        {
            CreateExceptionTip(2, ExceptionID.NotMeetLineupRequire, 0, "不符合最低上场阵容({0})", "红方阵容不符合最低上场阵容要求", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.NotMeetLineupRequire, 0);
        }
        if (App.Instance.isLineupErrorReport && App.Instance.progress != 5 && App.Instance.TeamLineup[1].processStatus == "已通过" && App.Instance.TeamLineup[1].lineupStandardStatus == 0)
        {
            CreateExceptionTip(2, ExceptionID.NotMeetLineupRequire, 1, "不符合最低上场阵容({0})", "蓝方阵容不符合最低上场阵容要求", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.NotMeetLineupRequire, 1);
        }

    }

    public void UpdateNotMeetLineupRequireUL()
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.NotMeetLineupRequireUL) && !App.Instance.exceptionSubs[(int)ExceptionID.NotMeetLineupRequireUL])
        {
            DestroyExceptionTip(ExceptionID.NotMeetLineupRequireUL);
            return;
        }
        if (App.Instance.progress == 5)//比赛中 退回等待赛导致的问题
        {
            DestroyExceptionTip(ExceptionID.NotMeetLineupRequireUL);
            return;
        }
        if (App.Instance.lineupRequireErrorUL == 1 || App.Instance.lineupRequireErrorUL == 3)
        {
            CreateExceptionTip(2, ExceptionID.NotMeetLineupRequireUL, 0, "不符合最低上场阵容({0})", "红方上场机器人数量小于2", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.NotMeetLineupRequireUL, 0);
        }
        if (App.Instance.lineupRequireErrorUL == 2 || App.Instance.lineupRequireErrorUL == 3)
        {
            CreateExceptionTip(2, ExceptionID.NotMeetLineupRequireUL, 1, "不符合最低上场阵容({0})", "蓝方上场机器人数量小于2", ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.NotMeetLineupRequireUL, 1);
        }

    }

    public void UpdateRobotIllegalLogin(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.RobotIllegalLogin) && !App.Instance.exceptionSubs[(int)ExceptionID.RobotIllegalLogin])
        {
            DestroyExceptionTip(ExceptionID.RobotIllegalLogin);
            return;
        }
        if (App.Instance.progress == 5)//比赛中 退回等待赛导致的问题
        {
            DestroyExceptionTip(ExceptionID.RobotIllegalLogin);
            return;
        }

        var team = Utility.GetTeamByRobotId(robotid);
        var offset = team == 0 ? robotid - 1 : (robotid - 101);
        var num = Utility.GetRobotNumByRobotId(robotid);
        if (App.Instance.isLineupErrorReport && App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_status.connState && App.Instance.TeamLineup[team].inspectionRobots[offset] != 1)
        {
            var strTip = team == 0 ? ("R" + num + " " + "机器人非法登录") : ("B" + num + " " + "机器人非法登录");
            CreateExceptionTip(team, ExceptionID.RobotIllegalLogin, robotid, "机器人非法登录({0})", strTip, ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.RobotIllegalLogin, robotid);
        }
    }
    public void UpdateRobotLineupOffline(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.RobotLineupOffline) && !App.Instance.exceptionSubs[(int)ExceptionID.RobotLineupOffline])
        {
            DestroyExceptionTip(ExceptionID.RobotLineupOffline);
            return;
        }
        int team = Utility.GetTeamByRobotId(robotid);
        var offset = team == 0 ? robotid - 1 : (robotid - 101);
        var num = Utility.GetRobotNumByRobotId(robotid);
        if (App.Instance.progress == 5)//比赛中 退回等待赛导致的问题
        {
            if (!App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_status.connState && App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_status.joinState)
            {
                string strTip = team == 0 ? ("R" + num + " 未连接服务器") : ("B" + num + " 未连接服务器");
                CreateExceptionTip(team, ExceptionID.RobotLineupOffline, robotid, "机器人未连接({0})", strTip, ExceptionType.Mechanism);
            }
            else
            {
                DeleteExceptionTip(ExceptionID.RobotLineupOffline, robotid);
            }
            return;
        }
        if (App.Instance.isLineupErrorReport)
        {
            if (!App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_status.connState && App.Instance.TeamLineup[team].inspectionRobots[offset] == 1)
            {
                string strTip = team == 0 ? ("R" + num + " 未连接服务器") : ("B" + num + " 未连接服务器");
                CreateExceptionTip(team, ExceptionID.RobotLineupOffline, robotid, "机器人未连接({0})", strTip, ExceptionType.Mechanism);
            }
            else
            {
                DeleteExceptionTip(ExceptionID.RobotLineupOffline, robotid);
            }
        }
        else if (App.Instance.isManualProcessLineup)
        {
            if (!App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_status.connState)
            {
                string strTip = team == 0 ? ("R" + num + " 未连接服务器") : ("B" + num + " 未连接服务器");
                CreateExceptionTip(team, ExceptionID.RobotLineupOffline, robotid, "机器人未连接(无阵容)({0})", strTip, ExceptionType.Mechanism);
            }
            else
            {
                DeleteExceptionTip(ExceptionID.RobotLineupOffline, robotid);
            }
        }
        else
        {
            DeleteExceptionTip(ExceptionID.RobotLineupOffline, robotid);
        }
    }
    public void UpdateRobotOffline(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.RobotOffline) && !App.Instance.exceptionSubs[(int)ExceptionID.RobotOffline])
        {
            DestroyExceptionTip(ExceptionID.RobotOffline);
            return;
        }
        int team = Utility.GetTeamByRobotId(robotid);

        var num = Utility.GetRobotNumByRobotId(robotid);
        if (!App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_status.connState)
        {
            string strTip = team == 0 ? ("R" + num + " 未连接服务器") : ("B" + num + " 未连接服务器");
            CreateExceptionTip(team, ExceptionID.RobotOffline, robotid, "机器人未连接({0})", strTip, ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.RobotOffline, robotid);
        }
    }
    public void UpdateNetWorkError()
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.NetWorkError) && !App.Instance.exceptionSubs[(int)ExceptionID.NetWorkError])
        {
            DestroyExceptionTip(ExceptionID.NetWorkError);
            return;
        }
        int num = 0;
        bool allXXX = true;


        foreach (int v in App.Instance.RobotWithClientIDList)
        {
            long upspeed = App.Instance.FindUser_ByUID((ulong)v).m_data.networkMonitorData.wifi_up_bw_average;

            if (upspeed < 1000)
            {
                num++;
            }
            if (upspeed > 0 && upspeed != 65535)
                allXXX = false;
        }


        if (num >= 3 && allXXX == false)
        {
            CreateExceptionTip(2, ExceptionID.NetWorkError, 0, "网络异常({0})", string.Format("网络异常，请及时处理"), ExceptionType.Mechanism);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.NetWorkError, 0);
        }
    }

    //图传发送端温度高
    public void UpdateRobotTCTemperature(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.TCTemperature) && !App.Instance.exceptionSubs[(int)ExceptionID.TCTemperature])
        {
            DestroyExceptionTip(ExceptionID.TCTemperature);
            return;
        }
        var team = Utility.GetTeamByRobotId(robotid);
        var num = Utility.GetRobotNumByRobotId(robotid);
        int temp = App.Instance.FindUser_ByUID((ulong)robotid).m_data.vtmData.current_tx_temperature;
        if (App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_status.joinState && temp > 75)
        {
            var strTip = team == 0 ? ("R" + num + " 当前图传温度" + temp + "度") : ("B" + num + " 当前图传温度" + temp + "度");
            CreateExceptionTip(team, ExceptionID.TCTemperature, robotid, "机器人图传温度过高({0})", strTip, ExceptionType.Mechanism, false);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.TCTemperature, robotid);
        }

    }
    public void UpdateRobotCapAbnormality(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.CapAbnormality) && !App.Instance.exceptionSubs[(int)ExceptionID.CapAbnormality])
        {
            ClearRobotCapAbnormality();
            return;
        }

        var team = Utility.GetTeamByRobotId(robotid);
        var num = Utility.GetRobotNumByRobotId(robotid);
        var offset = team == 0 ? robotid - 1 : (robotid - 101 + 11);
        if (App.Instance.FindUser_ByUID((ulong)robotid).m_data.capEnergyError == 1)
        {
            if (App.Instance.FindUser_ByUID((ulong)robotid).m_data.capEnergy >= capEnergyMax[offset])
            {
                capEnergyMax[offset] = App.Instance.FindUser_ByUID((ulong)robotid).m_data.capEnergy;
            }

            string strTip = team == 0 ? "R{0} 电容异常,释放能量峰值 {1}J" : "B{0} 电容异常,释放能量峰值 {1}J";

            CreateExceptionTip(team, ExceptionID.CapAbnormality, offset * 2 + 1, "机器人电容异常({0})", string.Format(strTip, num, capEnergyMax[offset]), ExceptionType.Mechanism, false);
        }
    }

    public void UpdateRFIDNotDetect(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.RFIDNotDetect) && !App.Instance.exceptionSubs[(int)ExceptionID.RFIDNotDetect])
        {
            DestroyExceptionTip(ExceptionID.RFIDNotDetect);
            return;
        }
        var team = Utility.GetTeamByRobotId(robotid);
        var num = Utility.GetRobotNumByRobotId(robotid);
        if (App.Instance.FindUser_ByUID((ulong)robotid).m_data.RFIDDetectError == 1 && m_curProgress == 2)
        {

            string strTip = team == 0 ? "R{0} RFID 未识别" : "B{0} RFID 未识别";
            CreateExceptionTip(2, ExceptionID.RFIDNotDetect, robotid, "RFID未识别({0})", string.Format(strTip, num), ExceptionType.Mechanism, false);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.RFIDNotDetect, robotid);
        }
    }

    public void UpdateRobotSNAbnormal(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.RobotSNAbnormal) && !App.Instance.exceptionSubs[(int)ExceptionID.RobotSNAbnormal])
        {
            DestroyExceptionTip(ExceptionID.RobotSNAbnormal);
            return;
        }
        var team = Utility.GetTeamByRobotId(robotid);
        var num = Utility.GetRobotNumByRobotId(robotid);
        if (App.Instance.FindUser_ByUID((ulong)robotid).m_data.robotSNError && App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_status.connState)
        {
            string s = "";
            foreach (RobotSNVision sn in App.Instance.FindUser_ByUID((ulong)robotid).m_data.robotSN)
            {
                if (sn.SNState != 1)
                {
                    string s1 = GetMoudleName(sn.moudleID, sn.moudleType, sn.moudleSubType);
                    s += s1 + "、";
                }
            }
            if (!string.IsNullOrEmpty(s) && s[s.Length - 1] == '、')
            {
                s = s.Substring(0, s.Length - 1);
            }
            string strTip = team == 0 ? "R{0} 异常：" + s : "B{0} 异常：" + s;

            CreateExceptionTip(2, ExceptionID.RobotSNAbnormal, robotid, "机器人SN码异常({0})", string.Format(strTip, num), ExceptionType.Mechanism, false);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.RobotSNAbnormal, robotid);
        }
    }

    public void UpdateRobotCounteryCodeAbnormal(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.CounntryCodeAbnormal) && !App.Instance.exceptionSubs[(int)ExceptionID.CounntryCodeAbnormal])
        {
            DestroyExceptionTip(ExceptionID.CounntryCodeAbnormal);
            return;
        }
        var team = Utility.GetTeamByRobotId(robotid);
        var num = Utility.GetRobotNumByRobotId(robotid);
        if (!(App.Instance.FindUser_ByUID((ulong)robotid).m_data.isCountryCodeLegal) && App.Instance.FindUser_ByUID((ulong)robotid).m_data.m_status.connState)
        {
            string strTip = team == 0 ? "R{0} 图传发送端国家码异常" : "B{0} 图传发送端国家码异常";


            CreateExceptionTip(2, ExceptionID.CounntryCodeAbnormal, robotid, "图传发送端国家码异常({0})", string.Format(strTip, num), ExceptionType.Mechanism, false);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.CounntryCodeAbnormal, robotid);
        }
    }

    private string GetMoudleName(int moudleID, int moudleType, int moudleSubType)
    {
        string s = "";
        switch (moudleType)
        {
            case 1: s = "主控"; break;

            case 2:
                if (moudleSubType == 0) { s = "小装甲 " + moudleID.ToString(); }
                else if (moudleSubType == 1) { s = "大装甲 " + moudleID.ToString(); }
                else { s = "未知装甲 " + moudleSubType.ToString(); }
                break;
            case 3:
                if (moudleSubType == 0) { s = "17mm 测速"; }
                else if (moudleSubType == 1) { s = "42mm 测速"; }
                else { s = "未知测速 " + moudleSubType.ToString(); }
                break;
            case 4: s = "场地交互"; break;
            case 5: s = "灯条"; break;
            case 6: s = "图传发送端"; break;
            case 15: s = "电源管理"; break;
            case 14: s = "定位模块"; break;
            case 16: s = "超级电容管理模块"; break;
            case 17: s = "激光检测模块"; break;

            default:
                s = "未知模块" + moudleType.ToString();
                break;
        }

        return s;
    }

    public void UpdateUWBBSOffline()
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.UWBBSOffline) && !App.Instance.exceptionSubs[(int)ExceptionID.UWBBSOffline])
        {
            DestroyExceptionTip(ExceptionID.UWBBSOffline);
            return;
        }
        int cnt_red = 0;
        int cnt_bule = 0;
        foreach (int robotid in App.Instance.RobotWithClientIDList)
        {
            var user = App.Instance.FindUser_ByUID((ulong)robotid);
            if (user == null)
                continue;
            if (user.m_data.m_module.uwb && user.m_data.m_status.connState)
            {
                if (Utility.GetTeamByRobotId(robotid) == 0)
                {
                    cnt_red++;
                }
                else
                {
                    cnt_bule++;
                }
            }
        }

        if (cnt_red >= 3 && cnt_bule >= 3)
        {
            for (byte i = 0; i <= 7; i++)
            {
                byte mask = (byte)(1 << i);
                if ((byte)(App.Instance.uwbBSStatus & mask) == 0)
                {
                    CreateExceptionTip(2, ExceptionID.UWBBSOffline, i, "UWB基站离线({0})", string.Format("{0}号基站离线", i), ExceptionType.Mechanism, false);
                }
                else
                {
                    DeleteExceptionTip(ExceptionID.UWBBSOffline, i);
                }
            }
        }
        else
        {
            foreach (UWBBSOfflineID mask in Enum.GetValues(typeof(UWBBSOfflineID)))
            {
                DeleteExceptionTip(ExceptionID.UWBBSOffline, (int)mask);
            }
        }
    }


    //红基地：10
    //红前哨站：11
    //蓝基地：110
    //蓝前哨站：111
    public void UpdateRefereeSystemErrorInfo(ulong robotid)
    {
        if (App.Instance.FindUser_ByUID(robotid) == null ||
            (App.Instance.exceptionSubs.ContainsKey((int)robotid) && !App.Instance.exceptionSubs[(int)robotid]))
        {
            DestroyExceptionTip((ExceptionID)(int)robotid);
            return;
        }
        var user = App.Instance.FindUser_ByUID(robotid);
        ExceptionID exceptionID;
        if (robotid == 10 || robotid == 110 || robotid == 11 || robotid == 111)
        {
            exceptionID = RobotidToExceptionID(robotid);
            if (App.Instance.exceptionSubs.ContainsKey((int)exceptionID) && !App.Instance.exceptionSubs[(int)exceptionID])
            {
                DestroyExceptionTip(exceptionID);
                return;
            }
            if (!user.m_data.m_status.connState)
            {
                AddRobotError(robotid, RobotExceptionType.wifi, "场地道具离线", 255);
                DeleteRobotOtherError(robotid, RobotExceptionType.wifi);
                return;
            }
            else
            {
                DeleteRobotError(robotid, RobotExceptionType.wifi);
            }
        }
        else if (!user.m_data.m_status.connState)
        {
            DeleteRobotAllError(robotid);
            return;
        }

        var mod = user.m_data.m_module;
        var status = user.m_data.moduleInfo;
        if (mod == null || status == null)
            return;

        //电管
        if (status.power != 0 && AddRobotErrorCheckIsIngnore(status.power) == false)
        {
            string str = "电管：" + App.Instance.module_state_error_info[status.power];
            AddRobotError(robotid, RobotExceptionType.power, str, status.power);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.power);
        }

        //rfid0
        if (status.rfid0 != 0 && mod.rfidNum >= 1 && AddRobotErrorCheckIsIngnore(status.rfid0) == false)
        {
            string str = "rfid0：" + App.Instance.module_state_error_info[status.rfid0];
            AddRobotError(robotid, RobotExceptionType.rfid0, str, status.rfid0);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.rfid0);
        }

        //rfid1
        if (status.rfid1 != 0 && mod.rfidNum >= 2 && AddRobotErrorCheckIsIngnore(status.rfid1) == false)
        {
            string str = "rfid1：" + App.Instance.module_state_error_info[status.rfid1];
            AddRobotError(robotid, RobotExceptionType.rfid1, str, status.rfid1);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.rfid1);
        }

        //camera
        if (status.camera != 0 && mod.cameraNum >= 1 && AddRobotErrorCheckIsIngnore(status.camera) == false)
        {
            string str = "图传：" + App.Instance.module_state_error_info[status.camera];
            AddRobotError(robotid, RobotExceptionType.camera, str, status.camera);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.camera);
        }

        //cap
        if (status.cap != 0 && mod.capNum >= 1 && AddRobotErrorCheckIsIngnore(status.cap) == false)
        {
            string str = "电容：" + App.Instance.module_state_error_info[status.cap];
            AddRobotError(robotid, RobotExceptionType.cap, str, status.cap);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.cap);
        }

        //laserDet
        if (status.laserDet != 0 && mod.laserDetNum >= 1 && AddRobotErrorCheckIsIngnore(status.laserDet) == false)
        {
            string str = "激光检测：" + App.Instance.module_state_error_info[status.laserDet];
            AddRobotError(robotid, RobotExceptionType.laserDet, str, status.laserDet);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.laserDet);
        }

        //mainController
        if (status.mainController != 0 && AddRobotErrorCheckIsIngnore(status.mainController) == false)
        {
            string str = "主控：" + App.Instance.module_state_error_info[status.mainController];
            AddRobotError(robotid, RobotExceptionType.mainController, str, status.mainController);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.mainController);
        }

        //blood0
        if (status.blood0 != 0 && mod.bloodNum >= 1 && AddRobotErrorCheckIsIngnore(status.blood0) == false)
        {
            string str = "灯条0：" + App.Instance.module_state_error_info[status.blood0];
            AddRobotError(robotid, RobotExceptionType.blood0, str, status.blood0);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.blood0);
        }

        //blood1
        if (status.blood1 != 0 && mod.bloodNum >= 2 && AddRobotErrorCheckIsIngnore(status.blood1) == false)
        {
            string str = "灯条1：" + App.Instance.module_state_error_info[status.blood1];
            AddRobotError(robotid, RobotExceptionType.blood1, str, status.blood1);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.blood1);
        }

        //shooterDetect0
        if (status.shooterDetect0 != 0 && mod.hasshooterDetect0 && AddRobotErrorCheckIsIngnore(status.shooterDetect0) == false)
        {
            string str = "测速0：" + App.Instance.module_state_error_info[status.shooterDetect0];
            AddRobotError(robotid, RobotExceptionType.shooterDetect0, str, status.shooterDetect0);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.shooterDetect0);
        }
        if (mod.smallshooterDetect0Status == 2 || mod.smallshooterDetect0Status == 3)
        {
            string str = "测速0：安装不规范";
            AddRobotError(robotid, RobotExceptionType.shooterDetect0Nonstandard, str, 257);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.shooterDetect0Nonstandard);
        }


        //shooterDetect1
        if (status.shooterDetect1 != 0 && mod.hasshooterDetect1 && AddRobotErrorCheckIsIngnore(status.shooterDetect1) == false)
        {
            string str = "测速1：" + App.Instance.module_state_error_info[status.shooterDetect1];
            AddRobotError(robotid, RobotExceptionType.shooterDetect1, str, status.shooterDetect1);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.shooterDetect1);
        }


        if (mod.bigshooterDetectStatus == 2 || mod.bigshooterDetectStatus == 3)
        {
            string str = "测速1：安装不规范";
            AddRobotError(robotid, RobotExceptionType.shooterDetect1Nonstandard, str, 257);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.shooterDetect1Nonstandard);
        }

        //shooterDetect2
        if (status.shooterDetect2 != 0 && mod.hasshooterDetect2)
        {
            string str = "测速2：" + App.Instance.module_state_error_info[status.shooterDetect2];
            AddRobotError(robotid, RobotExceptionType.shooterDetect2, str, status.shooterDetect2);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.shooterDetect2);
        }

        //uwb
        if (status.uwb != 0 && mod.uwbNum >= 1 && status.uwb != 183)
        {
            string str = "uwb：" + App.Instance.module_state_error_info[status.uwb];
            AddRobotError(robotid, RobotExceptionType.uwb, str, status.uwb);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.uwb);
        }
        if (mod.uwbStatus == 2 || mod.uwbStatus == 3)
        {
            string str = "uwb：安装不规范";
            AddRobotError(robotid, RobotExceptionType.uwbNonstandard, str, 257);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.uwbNonstandard);
        }
        if (mod.laserDetStatus == 2 || mod.laserDetStatus == 3)
        {
            string str = "激光检测：安装不规范";
            AddRobotError(robotid, RobotExceptionType.laserDetNonstandard, str, 257);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.laserDetNonstandard);
        }

        int cntleft;
        byte[] armor = new byte[10];
        armor[0] = status.armor0;
        armor[1] = status.armor1;
        armor[2] = status.armor2;
        armor[3] = status.armor3;
        armor[4] = status.armor4;
        armor[5] = status.armor5;
        armor[6] = status.armor6;
        armor[7] = status.armor7;
        armor[8] = status.armor8;
        armor[9] = status.armor9;

        for (int i = 0; i < 10; i++)
        {
            RobotExceptionType id = (RobotExceptionType)(i + 17);
            if (robotid == 10 || robotid == 110 || robotid == 11 || robotid == 111)
            {
                if (armor[i] != 0 && mod.strikeNum >= (i + 1))
                    cntleft = 1;
                else
                    cntleft = 0;
            }
            else
            {
                if (armor[i] != 0 && armor[i] != 83 && mod.strikeNum >= (i + 1))
                    cntleft = 1;
                else
                    cntleft = 0;
            }
            if (cntleft != 0)
            {
                if (armor[i] < 0 || armor[i] >= App.Instance.module_state_error_info.Length)
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, $"装甲异常错误码传参异常为:{armor[i]}");
                    continue; // 跳过该项，不中断整个函数
                }
                string str = string.Format("装甲{0}：", i) + App.Instance.module_state_error_info[armor[i]];
                AddRobotError(robotid, id, str, armor[i]);
            }
            else
            {
                DeleteRobotError(robotid, id);
            }
        }

        //新机制(机器人降功率等条件)
        if ((user.m_data.chassisPowerCtrl == 1 || user.m_data.gimbalPowerCtrl == 1 || user.m_data.shooterPowerCtrl == 1)
            && (user.m_data.m_tid == 2 || user.m_data.m_tid == 1 || user.m_data.m_tid == 3 || user.m_data.m_tid == 4))
        {
            string str = "裁判权限已生效";
            AddRobotError(robotid, RobotExceptionType.techcore_temporary_activation, str, 256);
        }
        else
        {
            DeleteRobotError(robotid, RobotExceptionType.techcore_temporary_activation);
        }
    }
    public void UpdateArmorLifeUC()
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.RobotArmorLife) && !App.Instance.exceptionSubs[(int)ExceptionID.RobotArmorLife])
        {
            DestroyExceptionTip(ExceptionID.RobotArmorLife);
            return;
        }
        CheckRobotArmor("红基地", 10);
        CheckRobotArmor("蓝基地", 110);
        CheckRobotArmor("红前哨站", 11);
        CheckRobotArmor("蓝前哨站", 111);
        CheckRuneArmor();
    }

    //接收端版本异常
    public void UpdateRCPackageError(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.RCPackageError) && !App.Instance.exceptionSubs[(int)ExceptionID.RCPackageError])
        {
            DestroyExceptionTip(ExceptionID.RCPackageError);
            return;
        }

        var user = App.Instance.FindUser_ByUID((ulong)robotid);

        if (user.m_data.clientStatus != 1)
        {
            DeleteExceptionTip(ExceptionID.RCPackageError, robotid);
            return;
        }

        if (user.m_data.vtmData.re_connet_status == 0)
        {
            DeleteExceptionTip(ExceptionID.RCPackageError, robotid);
            return;
        }

        int num = Utility.GetRobotNumByRobotId(robotid);
        string strTip = Utility.GetTeamByRobotId(robotid) == 0 ? "R{0} 图传接收端固件版本异常" : "B{0} 图传接收端固件版本异常";

        if (user.m_data.rcVersion.versionState == 2 || user.m_data.rcVersion.versionState == 3 || user.m_data.rcVersion.versionState == 4)
        {
            CreateExceptionTip(2, ExceptionID.RCPackageError, robotid, "接收端固件版本异常({0})", string.Format(strTip, num), ExceptionType.Mechanism, false);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.RCPackageError, robotid);
        }
    }

    //图传发送端与接收端断开
    public void UpdateVtmRcDisconnect(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.VtmRcDisconnect) && !App.Instance.exceptionSubs[(int)ExceptionID.VtmRcDisconnect])
        {
            DestroyExceptionTip(ExceptionID.VtmRcDisconnect);
            return;
        }

        var user = App.Instance.FindUser_ByUID((ulong)robotid);
        if (user.m_data.clientStatus != 1)
        {
            DeleteExceptionTip(ExceptionID.VtmRcDisconnect, robotid);
            return;
        }

        int num = Utility.GetRobotNumByRobotId(robotid);
        string strTip = Utility.GetTeamByRobotId(robotid) == 0 ? "ClientR{0} 图传接收端断开连接" : "ClientB{0} 图传接收端断开连接";

        if (user.m_data.vtmData.re_connet_status == 0)
        {
            CreateExceptionTip(2, ExceptionID.VtmRcDisconnect, robotid, "图传接收端断开连接({0})", string.Format(strTip, num), ExceptionType.Mechanism, false);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.VtmRcDisconnect, robotid);
        }
    }

    public void TriggerRobotInfoVerifyFail(int robotid, string message)
    {
        m_robotInfoVerifyFailMessages[robotid] = message;
        m_robotInfoVerifyFailExpireTime[robotid] = float.MaxValue;
    }

    public void ClearRobotInfoVerifyFail(int robotid)
    {
        m_robotInfoVerifyFailExpireTime.Remove(robotid);
        m_robotInfoVerifyFailMessages.Remove(robotid);
        DeleteExceptionTip(ExceptionID.RobotInfoVerifyFail, robotid);
    }

    public void ClearAllRobotInfoVerifyFail()
    {
        m_robotInfoVerifyFailExpireTime.Clear();
        m_robotInfoVerifyFailMessages.Clear();
        DestroyExceptionTip(ExceptionID.RobotInfoVerifyFail);
    }

    public void UpdateRobotInfoVerifyFail(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.RobotInfoVerifyFail) && !App.Instance.exceptionSubs[(int)ExceptionID.RobotInfoVerifyFail])
        {
            DestroyExceptionTip(ExceptionID.RobotInfoVerifyFail);
            m_robotInfoVerifyFailExpireTime.Clear();
            m_robotInfoVerifyFailMessages.Clear();
            return;
        }

        var user = App.Instance.FindUser_ByUID((ulong)robotid);
        if (user == null || !user.m_data.m_status.connState)
        {
            ClearRobotInfoVerifyFail(robotid);
            return;
        }

        if (m_robotInfoVerifyFailExpireTime.ContainsKey(robotid))
        {
            string msg = m_robotInfoVerifyFailMessages.ContainsKey(robotid) ? m_robotInfoVerifyFailMessages[robotid] : "机器人信息校验失败";
            CreateExceptionTip(2, ExceptionID.RobotInfoVerifyFail, robotid, "机器人信息校验失败({0})", msg, ExceptionType.Mechanism);
        }
        else
        {
            m_robotInfoVerifyFailExpireTime.Remove(robotid);
            m_robotInfoVerifyFailMessages.Remove(robotid);
            DeleteExceptionTip(ExceptionID.RobotInfoVerifyFail, robotid);
        }
    }

    public void UpdateVtmControlHighDelay(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.VtmControlHighDelay) && !App.Instance.exceptionSubs[(int)ExceptionID.VtmControlHighDelay])
        {
            DestroyExceptionTip(ExceptionID.VtmControlHighDelay);
            m_vtmControlHighDelayExpireTime.Clear();
            return;
        }

        var user = App.Instance.FindUser_ByUID((ulong)robotid);
        if (user == null || user.m_data.clientStatus != 1)
        {
            m_vtmControlHighDelayExpireTime.Remove(robotid);
            m_vtmTxConnectTime.Remove(robotid);
            m_vtmTxConnectLast.Remove(robotid);
            DeleteExceptionTip(ExceptionID.VtmControlHighDelay, robotid);
            return;
        }

        int txConnect = user.m_data.vtmData.tx_connect;
        int lastTxConnect = m_vtmTxConnectLast.ContainsKey(robotid) ? m_vtmTxConnectLast[robotid] : 0;
        m_vtmTxConnectLast[robotid] = txConnect;

        if (txConnect == 2 && lastTxConnect != 2)
        {
            m_vtmTxConnectTime[robotid] = Time.time;
        }

        if (txConnect != 2)
        {
            m_vtmTxConnectTime.Remove(robotid);
            m_vtmControlHighDelayExpireTime.Remove(robotid);
            DeleteExceptionTip(ExceptionID.VtmControlHighDelay, robotid);
            return;
        }

        if (!m_vtmTxConnectTime.ContainsKey(robotid) || Time.time - m_vtmTxConnectTime[robotid] < App.Instance.vtmControlHighDelayWarmupSeconds)
        {
            return;
        }

        ushort controlDelay = user.m_data.networkMonitorData.control_delay;
        if (controlDelay > 200 && controlDelay <= 65500)
        {
            m_vtmControlHighDelayExpireTime[robotid] = Time.time + 2f;
        }

        if (m_vtmControlHighDelayExpireTime.ContainsKey(robotid) && Time.time < m_vtmControlHighDelayExpireTime[robotid])
        {
            int num = Utility.GetRobotNumByRobotId(robotid);
            string strTip = Utility.GetTeamByRobotId(robotid) == 0 ? string.Format("R{0} 图传控制延时高", num) : string.Format("B{0} 图传控制延时高", num);
            CreateExceptionTip(2, ExceptionID.VtmControlHighDelay, robotid, "图传控制延时高({0})", strTip, ExceptionType.Mechanism);
        }
        else
        {
            m_vtmControlHighDelayExpireTime.Remove(robotid);
            DeleteExceptionTip(ExceptionID.VtmControlHighDelay, robotid);
        }
    }

    public void UpdateVtmRcCountryCode(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.VtmRcCountryCode) && !App.Instance.exceptionSubs[(int)ExceptionID.VtmRcCountryCode])
        {
            DestroyExceptionTip(ExceptionID.VtmRcCountryCode);
            return;
        }

        var user = App.Instance.FindUser_ByUID((ulong)robotid);
        if (user.m_data.clientStatus != 1)
        {
            DeleteExceptionTip(ExceptionID.VtmRcCountryCode, robotid);
            return;
        }

        if (user.m_data.vtmData.re_connet_status == 0)
        {
            DeleteExceptionTip(ExceptionID.VtmRcCountryCode, robotid);
            return;
        }

        int num = Utility.GetRobotNumByRobotId(robotid);
        string strTip = Utility.GetTeamByRobotId(robotid) == 0 ? "CR{0} 图传接收端国家码非中国" : "CB{0} 图传接收端国家码非中国";

        if (user.m_data.vtmData.rc_contry_code == 2)
        {
            CreateExceptionTip(2, ExceptionID.VtmRcCountryCode, robotid, "图传接收端国家码非中国({0})", string.Format(strTip, num), ExceptionType.Mechanism, false);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.VtmRcCountryCode, robotid);
        }
    }

    public void UpdateVtmIsoAbnormal(int robotid)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.VtmIsoAbnormal) && !App.Instance.exceptionSubs[(int)ExceptionID.VtmIsoAbnormal])
        {
            DestroyExceptionTip(ExceptionID.VtmIsoAbnormal);
            return;
        }

        var user = App.Instance.FindUser_ByUID((ulong)robotid);
        if (user.m_data.clientStatus != 1)
        {
            DeleteExceptionTip(ExceptionID.VtmIsoAbnormal, robotid);
            return;
        }

        if (user.m_data.vtmData.re_connet_status == 0 || user.m_data.vtmData.tx_connect != 2)
        {
            DeleteExceptionTip(ExceptionID.VtmIsoAbnormal, robotid);
            return;
        }

        int num = Utility.GetRobotNumByRobotId(robotid);
        string strTip = Utility.GetTeamByRobotId(robotid) == 0 ? "R{0} 图传非自动相机参数" : "B{0} 图传非自动相机参数";

        if (user.m_data.vtmData.iso_status != 1 && user.m_data.vtmData.iso_status != 0)
        {
            CreateExceptionTip(2, ExceptionID.VtmIsoAbnormal, robotid, "图传非自动相机参数({0})", string.Format(strTip, num), ExceptionType.Mechanism, false);
        }
        else
        {
            DeleteExceptionTip(ExceptionID.VtmIsoAbnormal, robotid);
        }
    }

    public void UpdateEngineVersionException()
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.EngineVersionException) && !App.Instance.exceptionSubs[(int)ExceptionID.EngineVersionException])
        {
            DestroyExceptionTip(ExceptionID.EngineVersionException);
            return;
        }

        if (App.Instance.engineVersionState == null)
            return;

        var proto = App.Instance.engineVersionState;
        Dictionary<int, string> clientNames = new Dictionary<int, string>()
        {
            {41, "Client R1 版本异常"},
            {42, "Client R2 版本异常"},
            {43, "Client R3 版本异常"},
            {44, "Client R4 版本异常"},
            {46, "Client R6 版本异常"},
            {47, "Client R7 版本异常"},
            {51, "Client B1 版本异常"},
            {52, "Client B2 版本异常"},
            {53, "Client B3 版本异常"},
            {54, "Client B4 版本异常"},
            {56, "Client B6 版本异常"},
            {57, "Client B7 版本异常"},
            {71, "[1 主裁判] 版本异常"},
            {72, "[2 裁判助理] 版本异常"},
            {73, "[3 主监控] 版本异常"},
            {74, "[4 解说专用] 版本异常"},
            {75, "[5 红方场边] 版本异常"},
            {76, "[6 蓝方场边] 版本异常"},
            {162, "[21 其他监控] 版本异常"},
            {163, "[22 其他监控] 版本异常"},
            {164, "[23 其他监控] 版本异常"},
            {165, "[24 其他监控] 版本异常"},
            {166, "[25 其他监控] 版本异常"},
            {167, "[26 其他监控] 版本异常"},
            {80, "服务器 版本异常"},
        };

        HashSet<int> reportedClients = new HashSet<int>();
        for (int i = 0; i < proto.dataNum; i++)
        {
            var state = proto.VersionData[i];
            if (!clientNames.ContainsKey((int)state.clientID))
                continue;

            reportedClients.Add((int)state.clientID);
            if (state.versionState == 0 || state.versionState == 1)
            {
                DeleteExceptionTip(ExceptionID.EngineVersionException, state.clientID);
            }
            else
            {
                CreateExceptionTip(2, ExceptionID.EngineVersionException, state.clientID, "软件版本异常({0})", clientNames[(int)state.clientID], ExceptionType.Mechanism, false);
            }
        }

        // 数据包中未包含的终端，清理异常
        foreach (int clientId in clientNames.Keys)
        {
            if (!reportedClients.Contains(clientId))
            {
                DeleteExceptionTip(ExceptionID.EngineVersionException, clientId);
            }
        }
    }

    public void UpdateChassisMoveAnomaly()
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.ChassisMoveAnomaly) && !App.Instance.exceptionSubs[(int)ExceptionID.ChassisMoveAnomaly])
        {
            DestroyExceptionTip(ExceptionID.ChassisMoveAnomaly);
            curChassisMoveAnomalyID = 0;
            return;
        }
    }

    private void OnChassisMoveAnomalyMarquee(int robotid, string remainingTime)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.ChassisMoveAnomaly) && !App.Instance.exceptionSubs[(int)ExceptionID.ChassisMoveAnomaly])
        {
            return;
        }

        var num = Utility.GetRobotNumByRobotId(robotid);
        string strTip = Utility.GetTeamByRobotId(robotid) == 0
            ? string.Format("{0} R{1} 移动异常", remainingTime, num)
            : string.Format("{0} B{1} 移动异常", remainingTime, num);

        CreateExceptionTip(2, ExceptionID.ChassisMoveAnomaly, curChassisMoveAnomalyID, "机器人移动异常({0})", strTip, ExceptionType.Mechanism, false);
        curChassisMoveAnomalyID++;
    }

    public void UpdateShooterPowerOffFire()
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.ShooterPowerOffFire) && !App.Instance.exceptionSubs[(int)ExceptionID.ShooterPowerOffFire])
        {
            DestroyExceptionTip(ExceptionID.ShooterPowerOffFire);
            curShooterPowerOffFireID = 0;
            return;
        }
    }

    private void OnShooterPowerOffFireMarquee(int robotid, string remainingTime)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.ShooterPowerOffFire) && !App.Instance.exceptionSubs[(int)ExceptionID.ShooterPowerOffFire])
        {
            return;
        }

        var num = Utility.GetRobotNumByRobotId(robotid);
        string strTip = Utility.GetTeamByRobotId(robotid) == 0
            ? string.Format("{0} R{1} 发弹异常", remainingTime, num)
            : string.Format("{0} B{1} 发弹异常", remainingTime, num);

        CreateExceptionTip(2, ExceptionID.ShooterPowerOffFire, curShooterPowerOffFireID, "机器人发弹异常({0})", strTip, ExceptionType.Mechanism, false);
        curShooterPowerOffFireID++;
    }

    private void OnShowMessage(RecvProtoEvent ev)
    {
        S1BattleProto2022ClientShowMessage s = new S1BattleProto2022ClientShowMessage();
        s.UnPack(ev.header, new ByteBuffer(ev.body));
        string[] data = UserIDConvertor.GetGB2312FromBase64(s.msg_params.TrimEnd('\0')).TrimEnd('\0').Split(',');

        MarqueeType type = (MarqueeType)s.msg_enum;
        switch (type)
        {
            case MarqueeType.S0_ShooterCountWrong:
                {
                    int robotid = int.Parse(data[0]);
                    int ShooterCountID = int.Parse(data[1]);
                    int differentialCount = int.Parse(data[2]);

                    AbnormalityInBulletStatistics(robotid, ShooterCountID, differentialCount);
                }
                break;
            case MarqueeType.S0_CameraCountryCodeError:
                {
                    int robotid = int.Parse(data[0]);
                    int cur_country_code = int.Parse(data[1]);
                    int legal = int.Parse(data[2]);

                    AbnormalityInCountryCode(robotid, cur_country_code, legal);
                }
                break;
            case MarqueeType.S0_ChassisMoveAnomaly:
                {
                    int robotid = int.Parse(data[0]);
                    string remainingTime = data[1].Trim();
                    OnChassisMoveAnomalyMarquee(robotid, remainingTime);
                }
                break;

            case MarqueeType.S0_ShooterPowerOffFire:
                {
                    int robotid = int.Parse(data[0]);
                    string remainingTime = data[1].Trim();
                    OnShooterPowerOffFireMarquee(robotid, remainingTime);
                }
                break;

            case MarqueeType.S0_TechCoreSoftStopNotify:
                {
                    int stoppedTeamid = int.Parse(data[0]);
                    int benefitTeamid = int.Parse(data[1]);
                    string timeStr = data[2].Trim();
                    OnTechCoreSoftStopMarquee(stoppedTeamid, benefitTeamid, timeStr);
                }
                break;

            case MarqueeType.S0_TechCoreAssemblyBlockedNotify:
                {
                    int teamid = int.Parse(data[0]);
                    string timeStr = data[1].Trim();
                    OnTechCoreAssemblyBlockedMarquee(teamid, timeStr);
                }
                break;
            case MarqueeType.S0_AssembleAchievementNotify:
                {
                    if (data.Length >= 2)
                    {
                        int level = int.Parse(data[1]);
                        if (level == 4)
                        {
                            for (int i = 0; i < curTechCoreSoftStopID; i++)
                            {
                                DeleteExceptionTip(ExceptionID.TechCoreSoftStopAutoIncome, i);
                            }
                            curTechCoreSoftStopID = 0;
                            for (int i = 0; i < curTechCoreAssemblyBlockedID; i++)
                            {
                                DeleteExceptionTip(ExceptionID.TechCoreAssemblyBlocked, i);
                            }
                            curTechCoreAssemblyBlockedID = 0;
                            for (int i = 0; i < curTechCoreL4EmergencyStopID; i++)
                            {
                                DeleteExceptionTip(ExceptionID.TechCoreL4EmergencyStop, i);
                            }
                            curTechCoreL4EmergencyStopID = 0;
                            techCoreL4EmergencyStopTeamMap.Clear();
                        }
                    }
                }
                break;
        }
    }

    private void OnTechCoreAssemblyBlockedMarquee(int teamid, string timeStr)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.TechCoreAssemblyBlocked) && !App.Instance.exceptionSubs[(int)ExceptionID.TechCoreAssemblyBlocked])
        {
            return;
        }

        string strTeam = teamid == 0 ? "红" : "蓝";
        string strTip = string.Format("{0}，{1}方科技核心急停，{1}方工程进入装配流程失败，请于{1}方机器人模块下方确认相关信息", timeStr, strTeam);

        CreateExceptionTip(2, ExceptionID.TechCoreAssemblyBlocked, curTechCoreAssemblyBlockedID, "工程进入装配流程失败({0})", strTip, ExceptionType.Mechanism, false);
        curTechCoreAssemblyBlockedID++;
    }

    public void ClearTechCoreExceptionTips()
    {
        for (int i = 0; i < curTechCoreSoftStopID; i++)
        {
            DeleteExceptionTip(ExceptionID.TechCoreSoftStopAutoIncome, i);
        }
        curTechCoreSoftStopID = 0;
        for (int i = 0; i < curTechCoreAssemblyBlockedID; i++)
        {
            DeleteExceptionTip(ExceptionID.TechCoreAssemblyBlocked, i);
        }
        curTechCoreAssemblyBlockedID = 0;
        for (int i = 0; i < curTechCoreL4EmergencyStopID; i++)
        {
            DeleteExceptionTip(ExceptionID.TechCoreL4EmergencyStop, i);
        }
        curTechCoreL4EmergencyStopID = 0;
        techCoreL4EmergencyStopTeamMap.Clear();
    }

    private void OnTechCoreSoftStopMarquee(int stoppedTeamid, int benefitTeamid, string timeStr)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.TechCoreSoftStopAutoIncome) && !App.Instance.exceptionSubs[(int)ExceptionID.TechCoreSoftStopAutoIncome])
        {
            return;
        }

        string stoppedStr = stoppedTeamid == 0 ? "红方" : "蓝方";
        string benefitStr = benefitTeamid == 0 ? "红方" : "蓝方";
        string strTip = string.Format("{0}，{1}科技核心急停，{2}无法进入四级装配流程，即将获得自动收益，请于{2}机器人模块下方确认相关信息",
            timeStr, stoppedStr, benefitStr);

        CreateExceptionTip(2, ExceptionID.TechCoreSoftStopAutoIncome, curTechCoreSoftStopID, "四级抢夺受阻自动收益({0})", strTip, ExceptionType.Mechanism, false);
        curTechCoreSoftStopID++;
    }

    private void OnTechCoreL4EmergencyStop(int exchangingTeamid, int stoppedTeamid, string timeStr)
    {
        if (App.Instance.exceptionSubs.ContainsKey((int)ExceptionID.TechCoreL4EmergencyStop) &&
            !App.Instance.exceptionSubs[(int)ExceptionID.TechCoreL4EmergencyStop])
        {
            return;
        }

        string exchangingStr = exchangingTeamid == 0 ? "红方" : "蓝方";
        string stoppedStr = stoppedTeamid == 0 ? "红方" : "蓝方";
        string strTip = string.Format("{0}请手动处理{2}科技核心（{1}四级装配中触发急停）",
            timeStr, exchangingStr, stoppedStr);

        CreateExceptionTip(2, ExceptionID.TechCoreL4EmergencyStop, curTechCoreL4EmergencyStopID,
            "四级装配急停需人工介入({0})", strTip, ExceptionType.Mechanism, false);

        techCoreL4EmergencyStopTeamMap[curTechCoreL4EmergencyStopID] = exchangingTeamid * 10 + stoppedTeamid;
        curTechCoreL4EmergencyStopID++;
    }

    void CheckRobotArmor(string name, int robotid)
    {
        User user = App.Instance.FindUser_ByUID((ulong)robotid);
        if (user != null && user.m_data.armorLifeData != null)
        {
            bool danger = false;
            string content = string.Format("{0}：装甲", name);
            int count = user.m_data.armorLifeData.Count;
            for (int i = 0; i < count; i++)
            {
                if (user.m_data.armorLifeData[i].lifeState == 3)
                {
                    danger = true;
                    content += user.m_data.armorLifeData[i].moduleId;
                    content += "、";
                }
            }
            content += "需立即更换";

            if (danger)
            {
                CreateExceptionTip(2, ExceptionID.RobotArmorLife, robotid, "道具装甲寿命异常({0})", content, ExceptionType.Mechanism, false);
            }
            else
            {
                DeleteExceptionTip(ExceptionID.RobotArmorLife, robotid);
            }
        }
    }
    void CheckRuneArmor()
    {
        if (App.Instance.runeInfo[0].armorLifeData != null)
        {
            bool danger = false;
            string content = string.Format("{0}：装甲", "能量机关");
            int count = App.Instance.runeInfo[0].armorLifeData.Count;
            for (int i = 0; i < count; i++)
            {
                if (App.Instance.runeInfo[0].armorLifeData[i].lifeState == 3)
                {
                    danger = true;
                    content += App.Instance.runeInfo[0].armorLifeData[i].moduleId;
                    content += "、";
                }
            }
            content += "需立即更换";

            if (danger)
                CreateExceptionTip(2, ExceptionID.RobotArmorLife, 99, "道具装甲寿命异常({0})", content, ExceptionType.Mechanism, false);
            else
                DeleteExceptionTip(ExceptionID.RobotArmorLife, 99);
        }
    }

    /// <summary>
    /// 检查传感器或模块是否被服务器勾选为非忽略
    /// </summary>
    /// <param name="error_id">传感器或模块id </param>
    private bool AddRobotErrorCheckIsIngnore(int error_id)
    {
        if (App.Instance.exceptionSubsDetails.ContainsKey((0, error_id)))
        {
            if (App.Instance.exceptionSubsDetails[(0, error_id)])
                return false;
            else
                return true;
        }
        return true;
    }
    void AddRobotError(ulong robotid, RobotExceptionType id, string str, int error_id)
    {
        if (App.Instance.exceptionSubsDetails.ContainsKey((0, error_id)))
        {
            if (App.Instance.exceptionSubsDetails[(0, error_id)] == false) return;
        }
        else
            return;
        User user = App.Instance.FindUser_ByUID(robotid);
        if (user.m_data.errorList.ContainsKey(id))
        {
            user.m_data.errorList[id] = str;
        }
        else
        {
            user.m_data.errorList.Add(id, str);
        }

        var team = Utility.GetTeamByRobotId((int)robotid);
        var exceptionType = RobotidToExceptionID(robotid);
        int sub_exceptionId = (int)id;

        ExceptionType type;
        string title;

        if (robotid == 10)
        {
            title = "红基地({0})";
            type = ExceptionType.EnvDevice;
        }
        else if (robotid == 110)
        {
            title = "蓝基地({0})";
            type = ExceptionType.EnvDevice;
        }
        else if (robotid == 11)
        {
            title = "红前哨站({0})";
            type = ExceptionType.EnvDevice;
        }
        else if (robotid == 111)
        {
            title = "蓝前哨站({0})";
            type = ExceptionType.EnvDevice;
        }
        else
        {
            title = Utility.GetRobotNameByRobotId((int)robotid) + "({0})";
            type = ExceptionType.Robot;
        }


        CreateRobootExceptionTip(team, exceptionType, sub_exceptionId, title, str, type);
    }
    void DeleteRobotError(ulong robotid, RobotExceptionType id)
    {
        User user = App.Instance.FindUser_ByUID(robotid);
        if (user.m_data.errorList.ContainsKey(id))
        {
            user.m_data.errorList.Remove(id);
        }
        var exceptionType = RobotidToExceptionID(robotid);
        DeleteExceptionTip(exceptionType, (int)id);
    }
    void DeleteRobotOtherError(ulong robotid, RobotExceptionType id)
    {
        List<RobotExceptionType> array = new List<RobotExceptionType>();

        foreach (KeyValuePair<RobotExceptionType, string> kvp in App.Instance.FindUser_ByUID(robotid).m_data.errorList)
        {
            if (kvp.Key != id)
                array.Add(kvp.Key);
        }

        foreach (RobotExceptionType key in array)
        {
            DeleteRobotError(robotid, key);
        }
    }
    void DeleteRobotAllError(ulong robotid)
    {
        App.Instance.FindUser_ByUID(robotid).m_data.errorList.Clear();
        var exceptionType = RobotidToExceptionID(robotid);
        DestroyExceptionTip(exceptionType);
    }

    void CreateSeverExceptionTip()
    {
        var handle = Addressables.LoadAssetAsync<GameObject>("ServerUI/ServerException");
        GameObject ExceptionObj = Instantiate<GameObject>(handle.WaitForCompletion());
        if (!serverExceptionHandle.IsValid()) serverExceptionHandle = handle; else Addressables.Release(handle);
        ExceptionObj.transform.SetParent(Content.transform, false);
        ExceptionObj.SetActive(true);

        ServerException serverException = ExceptionObj.GetComponent<ServerException>();
        serverException.Init();
        serverException.UpdateServerException(App.Instance.currAlertLevel, App.Instance.lastRedTimestamp, App.Instance.lastRedGameLeftTime);

        ExceptionAttribute exceptionAtt = ExceptionObj.GetComponent<ExceptionAttribute>();
        exceptionAtt.id = ExceptionID.ServerFrameRateAlert;
        exceptionAtt.time = (long)DateTime.Now.TimeOfDay.TotalMilliseconds;
        exceptionAtt.type = ExceptionType.Server;
        if (exceptionTips.ContainsKey(ExceptionID.ServerFrameRateAlert))
        {
            DestroyExceptionTip(ExceptionID.ServerFrameRateAlert);
        }
        ServerTypeTips.Add(ExceptionObj);
        exceptionTips.Add(exceptionAtt.id, ExceptionObj);
        RefreshTips();
    }


    public void CreateExceptionTip(int teamid, ExceptionID id, int sub_exceptionId, string title, string contenttext, ExceptionType type, bool fixedCon = true)
    {
        if (id <= ExceptionID.Rune || (int)id >= 101)
        {
            var key = ((int)id, sub_exceptionId);
            if (App.Instance.exceptionSubsDetails.ContainsKey(key))
            {
                if (App.Instance.exceptionSubsDetails[key] == false) return;
            }
            else
                return;
        }

        if (exceptionTips.ContainsKey(id))
        {
            if (exceptionTips[id].GetComponent<ExceptionTip>().AddMessage(title, contenttext, sub_exceptionId, fixedCon))
            {
                ExceptionRecorcd.Instance.AddExceptionRecordBegin(id, sub_exceptionId, title, contenttext, type);
                if (!exceptionTips[id].GetComponent<ExceptionAttribute>().isExpand)
                {
                    exceptionTips[id].GetComponent<ExceptionTip>().SetExpand();
                }
            }
        }
        else
        {
            ExceptionRecorcd.Instance.AddExceptionRecordBegin(id, sub_exceptionId, title, contenttext, type);

            var handle = Addressables.LoadAssetAsync<GameObject>("ServerUI/ExceptionTip");
            GameObject ExceptionObj = Instantiate<GameObject>(handle.WaitForCompletion());
            if (!exceptionTipHandle.IsValid()) exceptionTipHandle = handle; else Addressables.Release(handle);
            ExceptionObj.transform.SetParent(Content.transform, false);
            if (exceptionTypes.Contains(type))
            {
                ExceptionObj.SetActive(true);
            }
            else
            {
                ExceptionObj.SetActive(false);
            }

            ExceptionAttribute exceptionAtt = ExceptionObj.GetComponent<ExceptionAttribute>();
            exceptionAtt.id = id;
            exceptionAtt.time = (long)DateTime.Now.TimeOfDay.TotalMilliseconds;
            exceptionAtt.type = type;
            exceptionAtt.isIgnore = false;
            exceptionAtt.isExpand = true;

            ExceptionTip exceptionTip = ExceptionObj.GetComponent<ExceptionTip>();
            exceptionTip.Init();
            exceptionTip.SetColor(type, teamid);
            exceptionTip.SetMessage(title, contenttext, sub_exceptionId, fixedCon);
            exceptionTip.SetExpand();
            if (exceptionTips.ContainsKey(id))
            {
                DestroyExceptionTip(id);
            }
            exceptionTips.Add(exceptionAtt.id, ExceptionObj);
            switch (type)
            {
                case ExceptionType.Server:
                    ServerTypeTips.Add(ExceptionObj);
                    break;
                case ExceptionType.EnvDevice:
                    EnvdeviceTypeTips.Add(ExceptionObj);
                    break;
                case ExceptionType.Mechanism:
                    MechanismTypeTips.Add(ExceptionObj);
                    break;
                case ExceptionType.Robot:
                    RobotTypeTips.Add(ExceptionObj);
                    break;
                default:
                    break;
            }
            RefreshTips();
        }

    }

    public void CreateRobootExceptionTip(int teamid, ExceptionID id, int sub_exceptionId, string title, string contenttext, ExceptionType type, bool fixedCon = true)
    {
        if (exceptionTips.ContainsKey(id))
        {
            if (exceptionTips[id].GetComponent<ExceptionTip>().AddMessage(title, contenttext, sub_exceptionId, fixedCon))
            {
                ExceptionRecorcd.Instance.AddExceptionRecordBegin(id, sub_exceptionId, title, contenttext, type);
                if (!exceptionTips[id].GetComponent<ExceptionAttribute>().isExpand)
                {
                    exceptionTips[id].GetComponent<ExceptionTip>().SetExpand();
                }
            }
        }
        else
        {
            ExceptionRecorcd.Instance.AddExceptionRecordBegin(id, sub_exceptionId, title, contenttext, type);
            var handle = Addressables.LoadAssetAsync<GameObject>("ServerUI/ExceptionTip");
            GameObject ExceptionObj = Instantiate<GameObject>(handle.WaitForCompletion());
            if (!exceptionTipHandle.IsValid()) exceptionTipHandle = handle; else Addressables.Release(handle);

            ExceptionObj.transform.SetParent(Content.transform, false);
            if (exceptionTypes.Contains(type))
            {
                ExceptionObj.SetActive(true);
            }
            else
            {
                ExceptionObj.SetActive(false);
            }

            ExceptionAttribute exceptionAtt = ExceptionObj.GetComponent<ExceptionAttribute>();
            exceptionAtt.id = id;
            exceptionAtt.time = (long)DateTime.Now.TimeOfDay.TotalMilliseconds;
            exceptionAtt.type = type;
            exceptionAtt.isIgnore = false;
            exceptionAtt.isExpand = true;

            ExceptionTip exceptionTip = ExceptionObj.GetComponent<ExceptionTip>();
            exceptionTip.Init();
            exceptionTip.SetColor(type, teamid);
            exceptionTip.SetMessage(title, contenttext, sub_exceptionId, fixedCon);
            exceptionTip.SetExpand();
            if (exceptionTips.ContainsKey(id))
            {
                DestroyExceptionTip(id);
            }
            exceptionTips.Add(exceptionAtt.id, ExceptionObj);
            switch (type)
            {
                case ExceptionType.Server:
                    ServerTypeTips.Add(ExceptionObj);
                    break;
                case ExceptionType.EnvDevice:
                    EnvdeviceTypeTips.Add(ExceptionObj);
                    break;
                case ExceptionType.Mechanism:
                    MechanismTypeTips.Add(ExceptionObj);
                    break;
                case ExceptionType.Robot:
                    RobotTypeTips.Add(ExceptionObj);
                    break;
                default:
                    break;
            }
            RefreshTips();
        }
    }

    /// <summary>
    /// 删除异常提示
    /// </summary>
    /// <param name="id">异常框的类型</param>
    /// <param name="sub_exceptionId">子提示的Key，如 机器人1的视觉标签2</param>
    public void DeleteExceptionTip(ExceptionID id, int sub_exceptionId)
    {
        if (!exceptionTips.ContainsKey(id))
            return;
        ExceptionRecorcd.Instance.AddExceptionRecordEnd(id, sub_exceptionId);
        ExceptionTip exceptionTip = exceptionTips[id].GetComponent<ExceptionTip>();

        exceptionTip.DeleteMessage(sub_exceptionId);
        if (exceptionTip.IsEmpty())
        {
            DestroyExceptionTip(id);
        }
    }

    public void RefreshTips()
    {
        SortEnvdeviceTypeTips();
        SortMechanismTypeTips();
        SortRobotTypeTips();

        List<GameObject> ignoreTips = new List<GameObject>();

        if (exceptionTips.ContainsKey(ExceptionID.ServerFrameRateAlert))
        {
            exceptionTips[ExceptionID.ServerFrameRateAlert].transform.SetAsLastSibling();
        }
        if (EnvdeviceTypeTips.Count > 0)
        {
            foreach (GameObject gameObject in EnvdeviceTypeTips)
            {
                gameObject.transform.SetAsLastSibling();
                if (gameObject.GetComponent<ExceptionAttribute>().isIgnore == true)
                {
                    ignoreTips.Add(gameObject);
                }
            }
        }
        if (MechanismTypeTips.Count > 0)
        {
            foreach (GameObject gameObject in MechanismTypeTips)
            {
                gameObject.transform.SetAsLastSibling();
                if (gameObject.GetComponent<ExceptionAttribute>().isIgnore == true)
                {
                    ignoreTips.Add(gameObject);
                }
            }
        }
        if (RobotTypeTips.Count > 0)
        {
            foreach (GameObject gameObject in RobotTypeTips)
            {
                gameObject.transform.SetAsLastSibling();
                if (gameObject.GetComponent<ExceptionAttribute>().isIgnore == true)
                {
                    ignoreTips.Add(gameObject);
                }
            }
        }
        foreach (GameObject gameObject in ignoreTips)
        {
            gameObject.transform.SetAsLastSibling();
        }
    }
    void RefreshTipNum()
    {
        int num1 = 0;
        int num2 = 0;
        int num3 = 0;
        if (EnvdeviceTypeTips.Count > 0)
        {
            foreach (GameObject gameObject in EnvdeviceTypeTips)
            {
                num1 += gameObject.GetComponent<ExceptionTip>().tipList.Count;
            }
            EnvdeviceTypeNum.text = string.Format("场地道具({0})", num1);
        }
        else
        {
            EnvdeviceTypeNum.text = string.Format("场地道具({0})", 0);
        }

        if (MechanismTypeTips.Count > 0)
        {
            foreach (GameObject gameObject in MechanismTypeTips)
            {
                num2 += gameObject.GetComponent<ExceptionTip>().tipList.Count;
            }
            MechanismTypeNum.text = string.Format("机制及其他({0})", num2);
        }
        else
        {
            MechanismTypeNum.text = string.Format("机制及其他({0})", 0);
        }

        if (RobotTypeTips.Count > 0)
        {
            foreach (GameObject gameObject in RobotTypeTips)
            {
                num3 += gameObject.GetComponent<ExceptionTip>().tipList.Count;
            }
            RobotTypeNum.text = string.Format("机器人({0})", num3);
        }
        else
        {
            RobotTypeNum.text = string.Format("机器人({0})", 0);
        }

        exceptionSumNum = num1 + num2 + num3;


    }
    /// <summary>
    /// 按ID排序EnvdeviceTypeTips
    /// </summary>
    void SortEnvdeviceTypeTips()
    {
        EnvdeviceTypeTips.Sort(delegate (GameObject x, GameObject y)
        {
            ExceptionAttribute a = x.GetComponent<ExceptionAttribute>();
            ExceptionAttribute b = y.GetComponent<ExceptionAttribute>();
            if ((int)exceptionPriority[a.id] >= (int)exceptionPriority[b.id])
                return 1;
            else
                return -1;
        });
    }
    /// <summary>
    /// 按ID排序MechanismTypeTips
    /// </summary>
    void SortMechanismTypeTips()
    {
        MechanismTypeTips.Sort(delegate (GameObject x, GameObject y)
        {
            ExceptionAttribute a = x.GetComponent<ExceptionAttribute>();
            ExceptionAttribute b = y.GetComponent<ExceptionAttribute>();
            if ((int)exceptionPriority[a.id] >= (int)exceptionPriority[b.id])
                return 1;
            else
                return -1;
        });
    }
    /// <summary>
    /// 按ID排序RobotTypeTips
    /// </summary>
    void SortRobotTypeTips()
    {
        RobotTypeTips.Sort(delegate (GameObject x, GameObject y)
        {
            ExceptionAttribute a = x.GetComponent<ExceptionAttribute>();
            ExceptionAttribute b = y.GetComponent<ExceptionAttribute>();
            if ((int)exceptionPriority[a.id] >= (int)exceptionPriority[b.id])
                return 1;
            else
                return -1;
        });
    }


    void DestroyExceptionTip(ExceptionID id)
    {
        if (!exceptionTips.ContainsKey(id))
            return;

        switch (exceptionTips[id].GetComponent<ExceptionAttribute>().type)
        {
            case ExceptionType.Server:
                ServerTypeTips.Remove(exceptionTips[id]);
                break;
            case ExceptionType.EnvDevice:
                EnvdeviceTypeTips.Remove(exceptionTips[id]);
                break;
            case ExceptionType.Mechanism:
                MechanismTypeTips.Remove(exceptionTips[id]);
                break;
            case ExceptionType.Robot:
                RobotTypeTips.Remove(exceptionTips[id]);
                break;
            default:
                break;
        }
        Destroy(exceptionTips[id]);
        exceptionTips.Remove(id);
        RefreshTips();
    }

    void DestroyAllExceptionTip()
    {
        if (exceptionTips.Count <= 0) return;

        foreach (KeyValuePair<ExceptionID, GameObject> kvp in exceptionTips)
        {
            Destroy(kvp.Value);
        }
        exceptionTips.Clear();
        ServerTypeTips.Clear();
        EnvdeviceTypeTips.Clear();
        RobotTypeTips.Clear();
        MechanismTypeTips.Clear();
        curAbnormalDamageID = 0;

    }

    void RobotTypeCheck(bool value)
    {
        if (value)
        {
            if (!exceptionTypes.Contains(ExceptionType.Robot))
            {
                exceptionTypes.Add(ExceptionType.Robot);
                foreach (GameObject gameObject in RobotTypeTips)
                {
                    gameObject.SetActive(true);
                }
            }
        }
        else
        {
            if (exceptionTypes.Contains(ExceptionType.Robot))
            {
                exceptionTypes.Remove(ExceptionType.Robot);
                foreach (GameObject gameObject in RobotTypeTips)
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }
    void EnvDeviceTypeCheck(bool value)
    {
        if (value)
        {
            if (!exceptionTypes.Contains(ExceptionType.EnvDevice))
            {
                exceptionTypes.Add(ExceptionType.EnvDevice);
                foreach (GameObject gameObject in EnvdeviceTypeTips)
                {
                    gameObject.SetActive(true);
                }
            }
        }
        else
        {
            if (exceptionTypes.Contains(ExceptionType.EnvDevice))
            {
                exceptionTypes.Remove(ExceptionType.EnvDevice);
                foreach (GameObject gameObject in EnvdeviceTypeTips)
                {
                    gameObject.SetActive(false);
                }
            }
        }

    }
    void MechanismTypeCheck(bool value)
    {
        if (value)
        {
            if (!exceptionTypes.Contains(ExceptionType.Mechanism))
            {
                exceptionTypes.Add(ExceptionType.Mechanism);
                foreach (GameObject gameObject in MechanismTypeTips)
                {
                    gameObject.SetActive(true);
                }
            }
        }
        else
        {
            if (exceptionTypes.Contains(ExceptionType.Mechanism))
            {
                exceptionTypes.Remove(ExceptionType.Mechanism);
                foreach (GameObject gameObject in MechanismTypeTips)
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }


    private ExceptionID RobotidToExceptionID(ulong robotid)
    {
        switch (robotid)
        {
            case 10U:
                return ExceptionID.RedBase;
            case 110U:
                return ExceptionID.BlueBase;
            case 11U:
                return ExceptionID.RedOutpost;
            case 111U:
                return ExceptionID.BlueOutpost;
            default:
                return (ExceptionID)(int)robotid;
        }
    }
}
