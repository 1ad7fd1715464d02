/*
 * Shows one robot's performance limits and lets the operator pick chassis and shooter performance
 * types through toggles, sending each pick to the server as a command string. Init looks up the
 * robot by ID, finds the child UI elements, relabels or hides them by the robot's tid and
 * subscribes to message 10112; OnDestroy unsubscribes. Each frame, once login time is positive and
 * the robot is connected, Update copies the robot's attribute values into the number texts and
 * re-applies the server's performance types to the toggles. The toggle handlers restyle the toggle
 * and, when the server's type differs from the pick, send the change; the acknowledgement handler
 * only logs the result.
 */
using Battle;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RuleView;

public class RobotPanelPerformanceSet : MonoBehaviour
{
    private GameObject PerformanceOperation;
    private GameObject ShooterTypeSelect;
    private GameObject HeroShooterTypeSelect;
    private TMP_Text HPMaxText;
    private TMP_Text ChassisPowerLimitText;
    private TMP_Text SpeedLimitText;
    private TMP_Text HPMaxNum;
    private TMP_Text ChassisPowerLimitNum;
    private TMP_Text HeatLimitText;
    private TMP_Text HeatLimitNum;
    private TMP_Text CoolingText;
    private TMP_Text CoolingNum;
    private TMP_Text SpeedLimitNum;
    private TMP_Text ShooterTypeTitle;
    private Toggle ChassisDefaultSet;
    private Toggle ChassisHPSet;
    private Toggle ChassisPowerSet;
    private Toggle ShooterDefaultSet;
    private Toggle ShooterOutBreakSet;
    private Toggle ShooterCoolingSpeedSet;
    private TMP_Text ChassisTypeTitleText;
    private TMP_Text ChassisHPSetLabel;
    private TMP_Text ChassisPowerSetLabel;
    /// <summary>
    /// Last performance type applied to the toggles, either from the server or from a click;
    /// UpdatePerformanceSetStatus compares it with the server value to decide whether to re-apply.
    /// </summary>
    private string m_curChassisPerformanceType;
    private string m_curShooterPerformanceType;
    /// <summary>
    /// Gate for the per-frame refresh; it stays false until Init reads the robot's connection
    /// state, so Update does nothing before Init.
    /// </summary>
    private bool m_connState;
    private int robotID;
    /// <summary>
    /// Robot type id read from the robot's data; it selects which rows, labels, shooter source and
    /// command ids are used throughout.
    /// </summary>
    private uint robotTid;
    private User robot;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Both conditions must hold; inside, the connection flag is re-read before the number
        // texts and toggles are refreshed.
        if(App.Instance.app_login_time > 0 && m_connState)
        {
            UpdateDate();
            UpdatePerformanceStatus();
            UpdatePerformanceSetStatus();
        }
    }

    /// <summary>
    /// Must be called once after the component exists, and FindUser_ByUID must return a robot for
    /// this ID, since robot is dereferenced at once.
    /// </summary>
    public void Init(int robotid)
    {
        robotID = robotid;
        robot = App.Instance.FindUser_ByUID((ulong)robotID);
        // robotTid must be set before InitGameObject, which branches on it for labels and toggle
        // setup.
        robotTid = robot.m_data.m_tid;
        m_connState = robot.m_data.m_status.connState;

        // Field lookups come first because the tid 3 and tid 5 branches below use the texts
        // assigned there.
        InitGameObject();

        // Tid 3 keeps only the HP and chassis power rows and hides the performance toggles;
        // InitGameObject has no tid 3 branch, so its labels keep their prefab text.
        if (robotTid == 3)
        {
            HeatLimitText.gameObject.SetActive(false);
            HeatLimitNum.gameObject.SetActive(false);
            CoolingText.gameObject.SetActive(false);
            CoolingNum.gameObject.SetActive(false);
            SpeedLimitText.gameObject.SetActive(false);
            SpeedLimitNum.gameObject.SetActive(false);
            PerformanceOperation.gameObject.SetActive(false);
        }
        else if (robotTid == 5)
        {
            // Tid 5 keeps only the shooter rows, hides the toggles, and moves the speed limit text
            // and number to fixed anchored positions.
            HPMaxText.gameObject.SetActive(false);
            HPMaxNum.gameObject.SetActive(false);
            ChassisPowerLimitText.gameObject.SetActive(false);
            ChassisPowerLimitNum.gameObject.SetActive(false);
            PerformanceOperation.gameObject.SetActive(false);
            SpeedLimitText.GetComponent<RectTransform>().anchoredPosition = new Vector2(20, -59);
            SpeedLimitNum.GetComponent<RectTransform>().anchoredPosition = new Vector2(-231, -59);
        }

        // Acknowledgements for message 10112 go to OnRobotTalentDataAck; the same ID and delegate
        // must be passed to RemoveEvent in OnDestroy for the subscription to be dropped.
        App.Instance.ServerUIAddEvent(10112, OnRobotTalentDataAck);
    }

    void OnDestroy()
    {
        App.Instance.RemoveEvent(10112, OnRobotTalentDataAck);
    }

    /// <summary>
    /// 初始化GameObject
    /// </summary>
    void InitGameObject()
    {
        // Paths are relative to this panel; a missing child makes Find return null and the
        // following gameObject or GetComponent access throws, so the prefab must contain every
        // path listed here.
        PerformanceOperation = transform.Find("PerformanceOperation").gameObject;
        ShooterTypeSelect = PerformanceOperation.transform.Find("ShooterTypeSelect").gameObject;
        HeroShooterTypeSelect = PerformanceOperation.transform.Find("HeroShooterTypeSelect").gameObject;
        HPMaxText = transform.Find("HPMaxText").GetComponent<TMP_Text>();
        HPMaxNum = transform.Find("HPMaxNum").GetComponent<TMP_Text>();
        ChassisPowerLimitText = transform.Find("ChassisPowerLimitText").GetComponent<TMP_Text>();
        ChassisPowerLimitNum = transform.Find("ChassisPowerLimitNum").GetComponent<TMP_Text>();
        HeatLimitText = transform.Find("HeatLimitText").GetComponent<TMP_Text>();
        HeatLimitNum = transform.Find("HeatLimitNum").GetComponent<TMP_Text>();
        CoolingText = transform.Find("CoolingText").GetComponent<TMP_Text>();
        CoolingNum = transform.Find("CoolingNum").GetComponent<TMP_Text>();
        SpeedLimitText = transform.Find("SpeedLimitText").GetComponent<TMP_Text>();
        SpeedLimitNum = transform.Find("SpeedLimitNum").GetComponent<TMP_Text>();
        ShooterTypeTitle = PerformanceOperation.transform.Find("ShooterTypeTitle").GetComponent<TMP_Text>();
        ChassisDefaultSet = PerformanceOperation.transform.Find("ChassisTypeSelect/DefaultSet").GetComponent<Toggle>();
        ChassisHPSet = PerformanceOperation.transform.Find("ChassisTypeSelect/HPSet").GetComponent<Toggle>();
        ChassisPowerSet = PerformanceOperation.transform.Find("ChassisTypeSelect/PowerSet").GetComponent<Toggle>();
        ShooterDefaultSet = PerformanceOperation.transform.Find("ShooterTypeSelect/DefaultSet").GetComponent<Toggle>();
        ShooterOutBreakSet = PerformanceOperation.transform.Find("ShooterTypeSelect/OutBreakSet").GetComponent<Toggle>();
        ShooterCoolingSpeedSet = PerformanceOperation.transform.Find("ShooterTypeSelect/CoolingSpeedSet").GetComponent<Toggle>();
        ChassisTypeTitleText = transform.Find("PerformanceOperation/ChassisTypeTitle").GetComponent<TMP_Text>();
        ChassisHPSetLabel = PerformanceOperation.transform.Find("ChassisTypeSelect/HPSet/Label").GetComponent<TMP_Text>();
        ChassisPowerSetLabel = PerformanceOperation.transform.Find("ChassisTypeSelect/PowerSet/Label").GetComponent<TMP_Text>();
        // Listeners are attached before the branches below call UpdateChassisPerformanceSet and
        // UpdateShooterPerformanceSet, so setting isOn there runs these handlers and applies the
        // selected styling. Because the handlers send a command only when the picked type differs
        // from the server's, syncing from the server never echoes a command back.
        ChassisDefaultSet.onValueChanged.AddListener(OnChassisDefaultSet);
        ChassisHPSet.onValueChanged.AddListener(OnChassisHPSet);
        ChassisPowerSet.onValueChanged.AddListener(OnChassisPowerSet);
        ShooterDefaultSet.onValueChanged.AddListener(OnShooterDefaultSet);
        ShooterOutBreakSet.onValueChanged.AddListener(OnShooterOutBreakSet);
        ShooterCoolingSpeedSet.onValueChanged.AddListener(OnShooterCoolingSpeedSet);

        // Tid 2 uses the 42mm labels, hides the shooter type title and ShooterTypeSelect, shows
        // HeroShooterTypeSelect, and syncs only the chassis type; its chassis options get their
        // own pair of labels, which UpdateChassisPerformanceSet also accepts.
        if (robotTid == 2)
        {
            HeatLimitText.text = "42mm 发射机构热量上限";
            CoolingText.text = "42mm 发射机构每秒冷却";
            ShooterTypeTitle.text = "42mm 发射机构类型";
            if (ShooterTypeTitle.gameObject.activeSelf)
            {
                ShooterTypeTitle.gameObject.SetActive(false);
            }
            PerformanceOperation.SetActive(true);
            ShooterTypeSelect.SetActive(false);
            HeroShooterTypeSelect.SetActive(true);
            m_curChassisPerformanceType = robot.m_data.m_performance.ChassisPerformanceType;
            UpdateChassisPerformanceSet(m_curChassisPerformanceType);

            ChassisTypeTitleText.text = "整机类型";
            ChassisHPSetLabel.text = "近战优先";
            ChassisPowerSetLabel.text = "远程优先";
        }
        else if (robotTid == 1 || robotTid == 4)
        {
            HeatLimitText.text = "17mm 发射机构热量上限";
            CoolingText.text = "17mm 发射机构每秒冷却";
            ShooterTypeTitle.text = "17mm 发射机构类型";
            if (!ShooterTypeTitle.gameObject.activeSelf)
            {
                ShooterTypeTitle.gameObject.SetActive(true);
            }
            // Of tids 1 and 4 only tid 1 gets the toggles and both chassis and shooter sync; tid 4
            // shares the 17mm labels but its performance section is hidden.
            if (robotTid == 1)
            {
                PerformanceOperation.SetActive(true);
                ShooterTypeSelect.SetActive(true);
                HeroShooterTypeSelect.SetActive(false);
                m_curChassisPerformanceType = robot.m_data.m_performance.ChassisPerformanceType;
                UpdateChassisPerformanceSet(m_curChassisPerformanceType);
                m_curShooterPerformanceType = robot.m_data.m_performance.ShooterPerformanceType;
                UpdateShooterPerformanceSet(m_curShooterPerformanceType);
            }
            else
            {
                PerformanceOperation.SetActive(false);
            }
            
            ChassisTypeTitleText.text = "底盘类型";
            ChassisHPSetLabel.text = "血量优先";
            ChassisPowerSetLabel.text = "功率优先";
        }
    }

    /// <summary>
    /// 更新网络状态
    /// </summary>
    void UpdateDate()
    {
        // Re-reads the connection flag that gates Update.
        m_connState = robot.m_data.m_status.connState;
    }

    /// <summary>
    /// 更新性能度量状态
    /// </summary>
    void UpdatePerformanceStatus()
    {
        // The int cast truncates rather than rounds, so an HPMax of 199.7 shows as 199; chassis
        // power is truncated the same way and gets a " W" suffix.
        HPMaxNum.text = ((int)(robot.GetVal(enumAttr.attr_Player_HPMax))).ToString();
        ChassisPowerLimitNum.text = ((int)(robot.GetVal(enumAttr.attr_Player_ChassisPowerMax))).ToString() + " W";
        // Tid 2 reads the shooter values from bigShoot, every other tid from smallShoot1.
        if (robotTid == 2)
        {
            HeatLimitNum.text = (robot.m_data.bigShoot.GetVal(enumAttr.attr_Item_HeatMax)).ToString();
            // Heat max uses default formatting while cooling and speed use F1, so a cooling of 40
            // shows as 40.0 and a speed of 15 as 15.0 m/s.
            CoolingNum.text = (robot.m_data.bigShoot.GetVal(enumAttr.attr_Item_HeatDec)).ToString("F1");
            SpeedLimitNum.text = (robot.m_data.bigShoot.GetVal(enumAttr.attr_Item_ShootSpeedMax)).ToString("F1") + " m/s";
        }
        else
        {
            HeatLimitNum.text = (robot.m_data.smallShoot1.GetVal(enumAttr.attr_Item_HeatMax)).ToString();
            CoolingNum.text = (robot.m_data.smallShoot1.GetVal(enumAttr.attr_Item_HeatDec)).ToString("F1");
            SpeedLimitNum.text = (robot.m_data.smallShoot1.GetVal(enumAttr.attr_Item_ShootSpeedMax)).ToString("F1") + " m/s";
        }
    }

    /// <summary>
    /// 更新性能设定状态
    /// </summary>
    void UpdatePerformanceSetStatus()
    {
        // Only tids with toggles are synced. When the server's type differs from the cached one,
        // the cache is overwritten and the toggle for the server's type is turned on, so after a
        // click the server has not yet reflected, the next frame puts the server's current type
        // back on the toggles.
        if (robotTid == 2 || robotTid == 1)
        {
            if (m_curChassisPerformanceType != robot.m_data.m_performance.ChassisPerformanceType)
            {
                m_curChassisPerformanceType = robot.m_data.m_performance.ChassisPerformanceType;
                UpdateChassisPerformanceSet(m_curChassisPerformanceType);
            }
            if (robotTid == 1)
            {
                if (m_curShooterPerformanceType != robot.m_data.m_performance.ShooterPerformanceType)
                {
                    m_curShooterPerformanceType = robot.m_data.m_performance.ShooterPerformanceType;
                    UpdateShooterPerformanceSet(m_curShooterPerformanceType);
                }
            }
        }
    }

    /// <summary>
    /// 从服务器获取底盘类型，设定显示状态
    /// </summary>
    void UpdateChassisPerformanceSet(string chassisPerformanceSet)
    {
        // Exact string match on the server value; the tid 1 and tid 2 labels of each option map to
        // the same toggle. Setting isOn raises onValueChanged only when the value changes, so an
        // already-on toggle is left as is. Any other value, null included, changes no toggle and
        // is logged as an error.
        if (chassisPerformanceSet == "初始设置")
        {
            ChassisDefaultSet.isOn = true;
        }
        else if (chassisPerformanceSet == "血量优先" || chassisPerformanceSet == "近战优先")
        {
            ChassisHPSet.isOn = true;
        }
        else if (chassisPerformanceSet == "功率优先" || chassisPerformanceSet == "远程优先")
        {
            ChassisPowerSet.isOn = true;
        }
        else
        {
            Debuger.Error(DebugLogEnum.JUDGE, string.Format("服务器同步底盘性能设置为{0}，属于异常结果", chassisPerformanceSet));
        }
    }

    /// <summary>
    /// 从服务器获取枪口类型，设定显示状态
    /// </summary>
    void UpdateShooterPerformanceSet(string shooterPerformanceSet)
    {
        // Same mapping for the three shooter types; an unknown or null value is logged and leaves
        // the toggles unchanged.
        if (shooterPerformanceSet == "初始设置")
        {
            ShooterDefaultSet.isOn = true;
        }
        else if (shooterPerformanceSet == "爆发优先")
        {
            ShooterOutBreakSet.isOn = true;
        }
        else if (shooterPerformanceSet == "冷却优先")
        {
            ShooterCoolingSpeedSet.isOn = true;
        }
        else
        {
            Debuger.Error(DebugLogEnum.JUDGE, string.Format("服务器同步枪口性能设置为{0}，属于异常结果", shooterPerformanceSet));
        }
    }

    /// <summary>
    /// Each toggle handler follows one pattern: on turning on it applies the bright border sprite
    /// and white text, records the picked type, and sends a command only when the server's type
    /// differs and App.Instance.progress is not 5; on turning off it applies the dark sprite and
    /// text at 70% alpha.
    /// </summary>
    void OnChassisDefaultSet(bool value)
    {
        if (value)
        {
            ChassisDefaultSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            ChassisDefaultSet.GetComponentInChildren<TMP_Text>().color = Color.white;
            m_curChassisPerformanceType = "初始设置";
            // The command id depends on tid, 10014 for tid 2 and 10009 otherwise, with the robot
            // ID and its level filling the two placeholders.
            if (robot.m_data.m_performance.ChassisPerformanceType != "初始设置" && App.Instance.progress != 5)
            {
                if (robotTid == 2)
                {
                    Utility.JudgeSendGMOrder("-talent_change {0} 10014 {1}", robotID, robot.GetVal(enumAttr.attr_Player_Level));
                }
                else
                {
                    Utility.JudgeSendGMOrder("-talent_change {0} 10009 {1}", robotID, robot.GetVal(enumAttr.attr_Player_Level));
                }
            }
        }
        else 
        {
            ChassisDefaultSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            ChassisDefaultSet.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.7f);
        }    
    }

    void OnChassisHPSet(bool value)
    {
        if (value)
        {
            ChassisHPSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            ChassisHPSet.GetComponentInChildren<TMP_Text>().color = Color.white;
            // Tid 2 records the label its own chassis options use and sends 10016; other tids send
            // 10010.
            if (robotTid == 2)
            {
                m_curChassisPerformanceType = "近战优先";
                if (robot.m_data.m_performance.ChassisPerformanceType != "近战优先" && App.Instance.progress != 5)
                {
                    Utility.JudgeSendGMOrder("-talent_change {0} 10016 {1}", robotID, robot.GetVal(enumAttr.attr_Player_Level));
                }
            }
            else
            {
                m_curChassisPerformanceType = "血量优先";
                if (robot.m_data.m_performance.ChassisPerformanceType != "血量优先" && App.Instance.progress != 5)
                {
                    Utility.JudgeSendGMOrder("-talent_change {0} 10010 {1}", robotID, robot.GetVal(enumAttr.attr_Player_Level));
                }
            }
        }
        else
        {
            ChassisHPSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            ChassisHPSet.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.7f);
        }    
    }

    void OnChassisPowerSet(bool value)
    {
        if (value)
        {
            ChassisPowerSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            ChassisPowerSet.GetComponentInChildren<TMP_Text>().color = Color.white;
            // Same split as the HP option: tid 2 sends 10015 and other tids 10011.
            if (robotTid == 2)
            {
                m_curChassisPerformanceType = "远程优先";
                if (robot.m_data.m_performance.ChassisPerformanceType != "远程优先" && App.Instance.progress != 5)
                {
                    Utility.JudgeSendGMOrder("-talent_change {0} 10015 {1}", robotID, robot.GetVal(enumAttr.attr_Player_Level));
                }
            }
            else
            {
                m_curChassisPerformanceType = "功率优先";
                if (robot.m_data.m_performance.ChassisPerformanceType != "功率优先" && App.Instance.progress != 5)
                {
                    Utility.JudgeSendGMOrder("-talent_change {0} 10011 {1}", robotID, robot.GetVal(enumAttr.attr_Player_Level));
                }
            }
        }
        else
        {
            ChassisPowerSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            ChassisPowerSet.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.7f);
        }    
    }

    void OnShooterDefaultSet(bool value)
    {
        if (value)
        {
            ShooterDefaultSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            ShooterDefaultSet.GetComponentInChildren<TMP_Text>().color = Color.white;
            m_curShooterPerformanceType = "初始设置";
            // Shooter commands use -weapon_talent_change with a trailing 1 and are sent only for
            // tid 1, though the styling and cached type update for any tid.
            if (robot.m_data.m_performance.ShooterPerformanceType != "初始设置" && App.Instance.progress != 5 && robotTid == 1)
            {
                Utility.JudgeSendGMOrder("-weapon_talent_change {0} 10004 {1} 1", robotID, robot.GetVal(enumAttr.attr_Player_Level));
            }
        }
        else
        {
            ShooterDefaultSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            ShooterDefaultSet.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.7f);
        }    
    }

    void OnShooterOutBreakSet(bool value)
    {
        if (value)
        {
            ShooterOutBreakSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            ShooterOutBreakSet.GetComponentInChildren<TMP_Text>().color = Color.white;
            m_curShooterPerformanceType = "爆发优先";
            // Sends 10005 under the same conditions as the default shooter option.
            if (robot.m_data.m_performance.ShooterPerformanceType != "爆发优先" && App.Instance.progress != 5 && robotTid == 1)
            {
                Utility.JudgeSendGMOrder("-weapon_talent_change {0} 10005 {1} 1", robotID, robot.GetVal(enumAttr.attr_Player_Level));
            }
        }
        else
        {
            ShooterOutBreakSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            ShooterOutBreakSet.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.7f);
        }    
    }
    
    void OnShooterCoolingSpeedSet(bool value)
    {
        if (value)
        {
            ShooterCoolingSpeedSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            ShooterCoolingSpeedSet.GetComponentInChildren<TMP_Text>().color = Color.white;
            m_curShooterPerformanceType = "冷却优先";
            // Sends 10006 under the same conditions as the other shooter options.
            if (robot.m_data.m_performance.ShooterPerformanceType != "冷却优先" && App.Instance.progress != 5 && robotTid == 1)
            {
                Utility.JudgeSendGMOrder("-weapon_talent_change {0} 10006 {1} 1", robotID, robot.GetVal(enumAttr.attr_Player_Level));
            }
        }
        else
        {
            ShooterCoolingSpeedSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            ShooterCoolingSpeedSet.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.7f);
        }    
    }

    /// <summary>
    /// Decodes the 10112 acknowledgement and only logs it: result 1 counts as success and any other
    /// value is logged as a warning with the code. The toggles are not changed here; they follow
    /// the server through the per-frame sync.
    /// </summary>
    private void OnRobotTalentDataAck(RecvProtoEvent ev)
    {
        var ack = new S1BattleProto2022ClientTalentDataAck();
        ack.UnPack(ev.header, new ByteBuffer(ev.body));
        if (ack.result == 1)
        {
            Debuger.Log(DebugLogEnum.JUDGE, "性能设置成功");
        }
        else
        {
            Debuger.Warning(DebugLogEnum.JUDGE, string.Format("性能设置失败:{0}", ack.result));
        }
    }
}
