/*
 * Drives a per-robot panel that shows live limits (max HP, chassis power, heat cap, cooling per
 * second, launch speed) and lets an operator pick chassis and shooter performance presets with
 * toggles. Init looks up the robot by ID and caches its type id. It then finds the child widgets
 * by path, wires the toggle listeners, relabels and hides widgets by type, and subscribes to the
 * acknowledgement event. After that, Update polls the robot's data each frame while logged in and
 * connected, rewriting the numbers and moving the toggles to match presets changed elsewhere.
 * Toggle callbacks restyle the toggle and, outside the Game progress stage, send a change command
 * only when the chosen preset differs from the one stored on the robot, so toggles moved to mirror
 * server data send no command.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RobotPanelPerformanceSetMELMETOR:MonoBehaviour
{
    /// <summary>
    /// Parent of every preset toggle; type id 1 makes it active, and type ids 2 to 5 hide it.
    /// </summary>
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
    /// Preset name the chassis toggles currently reflect; user clicks set it, and Update compares
    /// it with the robot's stored value to detect outside changes.
    /// </summary>
    private string m_curChassisPerformanceType;
    /// <summary>
    /// Same role as the chassis field, for the shooter toggles; only type id 1 keeps it in step
    /// after Init.
    /// </summary>
    private string m_curShooterPerformanceType;

    /// <summary>
    /// Cached connection flag; Update does nothing while it is false.
    /// </summary>
    private bool m_connState;
    private int robotID;
    /// <summary>
    /// Type id read from the robot's data; it picks which widgets show, the 17mm or 42mm labels,
    /// which shooter's stats are read and which command codes are sent.
    /// </summary>
    private uint robotTid;

    private User robot;

    void Start()
    {

    }

    void Update()
    {
        // Work runs only after login time has been set and while the cached connection flag is
        // true.
        if(App.Instance.app_login_time > 0 && m_connState)
        {
            UpdateDate();

            // Numbers are refreshed before presets; the two steps read separate data and do not
            // depend on each other.
            UpdatePerformanceStatus();
            UpdatePerformanceSetStatus();
        }
    }

    /// <summary>
    /// Must be called before the first Update, since Update dereferences the robot and the widget
    /// fields that only this method fills.
    /// </summary>
    public void Init(int robotid)
    {
        this.robotID = robotid;
        // The int ID is cast to ulong for the user lookup.
        this.robot = App.Instance.FindUser_ByUID((ulong)this.robotID);
        this.robotTid = this.robot.m_data.m_tid;
        this.m_connState = this.robot.m_data.m_status.connState;
        // Runs after robot and robotTid are set, because InitGameObject branches on the type id
        // and seeds toggles from the robot's stored presets.
        this.InitGameObject();

        // Type id 3 keeps only the max HP row and hides every other stat row and the preset
        // controls.
        if(this.robotTid == 3)
        {
            this.ChassisPowerLimitText.gameObject.SetActive(false);
            this.ChassisPowerLimitNum.gameObject.SetActive(false);
            this.HeatLimitText.gameObject.SetActive(false);
            this.HeatLimitNum.gameObject.SetActive(false);
            this.CoolingText.gameObject.SetActive(false);
            this.CoolingNum.gameObject.SetActive(false);
            this.SpeedLimitText.gameObject.SetActive(false);
            this.SpeedLimitNum.gameObject.SetActive(false);

            this.PerformanceOperation.gameObject.SetActive(false);
        }
        // Type id 5 hides the HP and power rows and the preset controls, then moves the speed row
        // up to y = -59 to fill the gap.
        if (this.robotTid == 5)
        {
            this.HPMaxText.gameObject.SetActive(false);
            this.HPMaxNum.gameObject.SetActive(false);
            this.ChassisPowerLimitText.gameObject.SetActive(false);
            this.ChassisPowerLimitNum.gameObject.SetActive(false);
            this.PerformanceOperation.gameObject.SetActive(false);
            this.SpeedLimitText.GetComponent<RectTransform>().anchoredPosition = new Vector2(20,-59);
            this.SpeedLimitNum.GetComponent<RectTransform>().anchoredPosition = new Vector2(-231,-59);
        }
        
        // Acknowledgements for event 10112 arrive in OnRobotTalentDataAck.
        App.Instance.ServerUIAddEvent(10112, new System.Action<RecvProtoEvent>(this.OnRobotTalentDataAck), false);
    }

    void OnDestroy()
    {
        // A new delegate for the same method on the same instance compares equal in C#, so this
        // removes the handler added in Init.
        App.Instance.RemoveEvent(10112, new System.Action<RecvProtoEvent>(this.OnRobotTalentDataAck));
    }

    private void InitGameObject()
    {
        // Every lookup depends on exact child names in the hierarchy; a renamed child leaves a
        // null and the following GetComponent call throws.
        this.PerformanceOperation = this.transform.Find("PerformanceOperation").gameObject;
        this.ShooterTypeSelect = this.PerformanceOperation.transform.Find("ShooterTypeSelect").gameObject;
        this.HeroShooterTypeSelect = this.PerformanceOperation.transform.Find("HeroShooterTypeSelect").gameObject;
        this.HPMaxText = this.transform.Find("HPMaxText").GetComponent<TMP_Text>();
        this.HPMaxNum = this.transform.Find("HPMaxNum").GetComponent<TMP_Text>();
        this.ChassisPowerLimitText = this.transform.Find("ChassisPowerLimitText").GetComponent<TMP_Text>();
        this.ChassisPowerLimitNum = this.transform.Find("ChassisPowerLimitNum").GetComponent<TMP_Text>();
        this.HeatLimitText = this.transform.Find("HeatLimitText").GetComponent<TMP_Text>();
        this.HeatLimitNum = this.transform.Find("HeatLimitNum").GetComponent<TMP_Text>();
        this.CoolingText = this.transform.Find("CoolingText").GetComponent<TMP_Text>();
        this.CoolingNum = this.transform.Find("CoolingNum").GetComponent<TMP_Text>();
        this.SpeedLimitText = this.transform.Find("SpeedLimitText").GetComponent<TMP_Text>();
        this.SpeedLimitNum = this.transform.Find("SpeedLimitNum").GetComponent<TMP_Text>();
        this.ShooterTypeTitle = this.PerformanceOperation.transform.Find("ShooterTypeTitle").GetComponent<TMP_Text>();

        // Toggle paths are relative to PerformanceOperation, so these widgets share its
        // visibility.
        this.ChassisDefaultSet = this.PerformanceOperation.transform.Find("ChassisTypeSelect/DefaultSet").GetComponent<Toggle>();
        this.ChassisHPSet = this.PerformanceOperation.transform.Find("ChassisTypeSelect/HPSet").GetComponent<Toggle>();
        this.ChassisPowerSet = this.PerformanceOperation.transform.Find("ChassisTypeSelect/PowerSet").GetComponent<Toggle>();
        this.ShooterDefaultSet = this.PerformanceOperation.transform.Find("ShooterTypeSelect/DefaultSet").GetComponent<Toggle>();
        this.ShooterOutBreakSet = this.PerformanceOperation.transform.Find("ShooterTypeSelect/OutBreakSet").GetComponent<Toggle>();
        this.ShooterCoolingSpeedSet = this.PerformanceOperation.transform.Find("ShooterTypeSelect/CoolingSpeedSet").GetComponent<Toggle>();
        this.ChassisTypeTitleText = this.transform.Find("PerformanceOperation/ChassisTypeTitle").GetComponent<TMP_Text>();
        this.ChassisHPSetLabel = this.PerformanceOperation.transform.Find("ChassisTypeSelect/HPSet/Label").GetComponent<TMP_Text>();
        this.ChassisPowerSetLabel = this.PerformanceOperation.transform.Find("ChassisTypeSelect/PowerSet/Label").GetComponent<TMP_Text>();

        // Listeners are attached before the seeding calls below, so setting isOn there already
        // fires the callbacks; those restyle the toggle, and because the chosen preset equals the
        // robot's stored one, they send no command.
        ChassisDefaultSet.onValueChanged.AddListener(OnChassisDefaultSet);
        ChassisHPSet.onValueChanged.AddListener(OnChassisHPSet);
        ChassisPowerSet.onValueChanged.AddListener(OnChassisPowerSet);
        ShooterDefaultSet.onValueChanged.AddListener(OnShooterDefaultSet);
        ShooterOutBreakSet.onValueChanged.AddListener(OnShooterOutBreakSet);
        ShooterCoolingSpeedSet.onValueChanged.AddListener(OnShooterCoolingSpeedSet);

        // Type id 2 gets 42mm shooter labels, no shooter toggles and a hidden
        // PerformanceOperation, yet its chassis toggles are still seeded and tracked.
        if(this.robotTid == 2)
        {
            this.HeatLimitText.text = "42mm 发射机构热量上限";
            this.CoolingText.text = "42mm 发射机构每秒冷却";
            this.ShooterTypeTitle.text = "42mm 发射机构类型";

            // The shooter title is hidden for this type and re-shown in the next branch if a panel
            // is reused.
            if(this.ShooterTypeTitle.gameObject.activeSelf)
            {
                ShooterTypeTitle.gameObject.SetActive(false);
            }

            this.PerformanceOperation.SetActive(false);
            this.ShooterTypeSelect.SetActive(false);
            this.HeroShooterTypeSelect.SetActive(false);

            // Seeds the chassis toggle from the robot's current preset; the shooter preset is not
            // tracked for this type.
            this.m_curChassisPerformanceType = this.robot.m_data.m_performance.ChassisPerformanceType;
            UpdateChassisPerformanceSet(this.m_curChassisPerformanceType);

            // The chassis toggles are relabelled for this type; the preset names match the labels,
            // as UpdateChassisPerformanceSet and the callbacks expect.
            this.ChassisTypeTitleText.text = "整机类型";
            this.ChassisHPSetLabel.text = "近战优先";
            this.ChassisPowerSetLabel.text = "远程优先";
        }
        else if(this.robotTid == 1 || this.robotTid == 4)
        {
            // Type ids 1 and 4 share 17mm labels and read stats from smallShoot1.
            this.HeatLimitText.text = "17mm 发射机构热量上限";
            this.CoolingText.text = "17mm 发射机构每秒冷却";
            this.ShooterTypeTitle.text = "17mm 发射机构类型";
            if(!this.ShooterTypeTitle.gameObject.activeSelf)
            {
                ShooterTypeTitle.gameObject.SetActive(true);
            }
            
            // Only type id 1 shows the preset controls and seeds both chassis and shooter toggles.
            if(this.robotTid == 1)
            {
                this.PerformanceOperation.SetActive(true);
                this.ShooterTypeSelect.SetActive(true);
                this.HeroShooterTypeSelect.SetActive(false);

                this.m_curChassisPerformanceType = this.robot.m_data.m_performance.ChassisPerformanceType;
                UpdateChassisPerformanceSet(this.m_curChassisPerformanceType);
                this.m_curShooterPerformanceType = this.robot.m_data.m_performance.ShooterPerformanceType;
                UpdateShooterPerformanceSet(this.m_curShooterPerformanceType);
            }
            else
            {
                // Type id 4 shows stats only; no toggles are seeded for it.
                this.PerformanceOperation.SetActive(false);
            }
            
            // Labels match the preset names "血量优先" and "功率优先" used by the non-type-2 chassis
            // branches.
            this.ChassisTypeTitleText.text = "底盘类型";
            this.ChassisHPSetLabel.text = "血量优先";
            this.ChassisPowerSetLabel.text = "功率优先";
        }
    }
    
    /// <summary>
    /// Refreshes the connection flag from the robot data.
    /// </summary>
    private void UpdateDate()
    {
        this.m_connState = this.robot.m_data.m_status.connState;
    }

    private void UpdatePerformanceStatus()
    {
        // Values are truncated by the int cast, so a max HP of 199.7 shows as "199"; chassis power
        // gets a " W" suffix.
        this.HPMaxNum.text = ((int)this.robot.GetVal(enumAttr.attr_Player_HPMax)).ToString();
        this.ChassisPowerLimitNum.text = ((int)this.robot.GetVal(enumAttr.attr_Player_ChassisPowerMax)).ToString() + " W";
        // Type id 2 reads heat, cooling and speed from bigShoot; every other type reads
        // smallShoot1.
        if(this.robotTid == 2)
        {
            this.HeatLimitNum.text = ((int)this.robot.m_data.bigShoot.GetVal(enumAttr.attr_Item_HeatMax)).ToString();
            this.CoolingNum.text = ((int)this.robot.m_data.bigShoot.GetVal(enumAttr.attr_Item_HeatDec)).ToString();
            this.SpeedLimitNum.text = ((int)this.robot.m_data.bigShoot.GetVal(enumAttr.attr_Item_ShootSpeedMax)).ToString() + " m/s";
        }
        else
        {
            this.HeatLimitNum.text = ((int)this.robot.m_data.smallShoot1.GetVal(enumAttr.attr_Item_HeatMax)).ToString();
            this.CoolingNum.text = ((int)this.robot.m_data.smallShoot1.GetVal(enumAttr.attr_Item_HeatDec)).ToString();
            this.SpeedLimitNum.text = ((int)this.robot.m_data.smallShoot1.GetVal(enumAttr.attr_Item_ShootSpeedMax)).ToString() + " m/s";
        }
    }

    private void UpdatePerformanceSetStatus()
    {
        // Only type ids 1 and 2 follow outside preset changes; other types leave the toggles as
        // Init set them.
        if(this.robotTid == 2 || this.robotTid == 1)
        {
            // A differing stored value means the preset changed elsewhere; the cache is updated
            // first, then the matching toggle is set.
            if(this.m_curChassisPerformanceType != this.robot.m_data.m_performance.ChassisPerformanceType)
            {
                this.m_curChassisPerformanceType = this.robot.m_data.m_performance.ChassisPerformanceType;
                UpdateChassisPerformanceSet(this.m_curChassisPerformanceType);
            }

            // Shooter presets are followed only for type id 1, the one type whose shooter toggles
            // are seeded.
            if(this.robotTid == 1 && this.m_curShooterPerformanceType != this.robot.m_data.m_performance.ShooterPerformanceType)
            {
                this.m_curShooterPerformanceType = this.robot.m_data.m_performance.ShooterPerformanceType;
                UpdateShooterPerformanceSet(this.m_curShooterPerformanceType);
            }
        }
    }
    
    /// <summary>
    /// Maps a preset name to one chassis toggle; both naming sets ("血量优先"/"近战优先", "功率优先"/"远程优先")
    /// select the same toggle, so one method serves every type. An unknown name logs an error and
    /// leaves the toggles as they are.
    /// </summary>
    private void UpdateChassisPerformanceSet(string chassisPerformanceSet)
    {
        if(chassisPerformanceSet == "初始设置")
        {
            this.ChassisDefaultSet.isOn = true;
        }
        else if(chassisPerformanceSet == "血量优先" || chassisPerformanceSet == "近战优先")
        {
            this.ChassisHPSet.isOn = true;
        }
        else if(chassisPerformanceSet == "功率优先" || chassisPerformanceSet == "远程优先")
        {
            this.ChassisPowerSet.isOn = true;
        }
        else
        {
            Debuger.Error(DebugLogEnum.JUDGE, string.Format("服务器同步底盘性能设置为{0}，属于异常结果", chassisPerformanceSet));
        }
    }
    
    /// <summary>
    /// Maps a shooter preset name to its toggle; an unknown name logs an error and changes nothing.
    /// </summary>
    private void UpdateShooterPerformanceSet(string shooterPerformanceSet)
    {
        if(shooterPerformanceSet == "初始设置")
        {
            this.ShooterDefaultSet.isOn = true;
        }
        else if(shooterPerformanceSet == "爆发优先")
        {
            this.ShooterOutBreakSet.isOn = true;
        }
        else if(shooterPerformanceSet == "冷却优先")
        {
            this.ShooterCoolingSpeedSet.isOn = true;
        }
        else
        {
            Debuger.Error(DebugLogEnum.JUDGE, string.Format("服务器同步枪口性能设置为{0}，属于异常结果", shooterPerformanceSet));
        }
    }

    /// <summary>
    /// Each toggle callback follows one pattern: on true it shows the bright border and a white
    /// label, records the preset and may send a command; on false it shows the dark border and a
    /// label at 70% alpha.
    /// </summary>
    private void OnChassisDefaultSet(bool value)
    {
        if(value)
        {
            this.ChassisDefaultSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            this.ChassisDefaultSet.GetComponentInChildren<TMP_Text>().color = Color.white;
            this.m_curChassisPerformanceType = "初始设置";
            // The command is sent only if the robot's stored preset differs and the app is not in
            // the Game progress stage; the robot's level is passed as the second argument.
            if(this.robot.m_data.m_performance.ChassisPerformanceType != "初始设置" && 
                App.Instance.progress != CustomGameManager.CustomProgress.Game)
            {
                // Type id 2 uses a different command code from the other types for the same
                // default preset.
                if(this.robotTid == 2)
                {
                    // Only the command is sent here; the stored preset changes when updated robot
                    // data arrives.
                    Utility.JudgeSendGMOrder("-talent_change {0} 10014 {1}", this.robotID, this.robot.GetVal(enumAttr.attr_Player_Level));
                }
                else
                {
                    Utility.JudgeSendGMOrder("-talent_change {0} 10009 {1}", this.robotID, this.robot.GetVal(enumAttr.attr_Player_Level));
                }
            }
        }
        else
        {
            this.ChassisDefaultSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            this.ChassisDefaultSet.GetComponentInChildren<TMP_Text>().color = new Color(1f, 1f, 1f, 0.7f);
        }
    }
    
    /// <summary>
    /// Selects the HP-side chassis preset, named "近战优先" for type id 2 and "血量优先" otherwise.
    /// </summary>
    private void OnChassisHPSet(bool value)
    {
        if(value)
        {
            this.ChassisHPSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            this.ChassisHPSet.GetComponentInChildren<TMP_Text>().color = Color.white;

            // Cache and guard use the same type-specific name, so a toggle set by
            // UpdateChassisPerformanceSet finds it equal to the stored preset and sends nothing.
            if(this.robotTid == 2)
            {
                this.m_curChassisPerformanceType = "近战优先";
                if(this.robot.m_data.m_performance.ChassisPerformanceType != "近战优先" && 
                    App.Instance.progress != CustomGameManager.CustomProgress.Game)
                {
                    Utility.JudgeSendGMOrder("-talent_change {0} 10016 {1}", this.robotID, this.robot.GetVal(enumAttr.attr_Player_Level));
                }
            }
            else
            {
                this.m_curChassisPerformanceType = "血量优先";
                if(this.robot.m_data.m_performance.ChassisPerformanceType != "血量优先" && 
                    App.Instance.progress != CustomGameManager.CustomProgress.Game)
                {
                    Utility.JudgeSendGMOrder("-talent_change {0} 10010 {1}", this.robotID, this.robot.GetVal(enumAttr.attr_Player_Level));
                }
            }
        }
        else
        {
            this.ChassisHPSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            this.ChassisHPSet.GetComponentInChildren<TMP_Text>().color = new Color(1f, 1f, 1f, 0.7f);
        }
    }

    /// <summary>
    /// Selects the power-side chassis preset, named "远程优先" for type id 2 and "功率优先" otherwise, with
    /// its own command code for each.
    /// </summary>
    private void OnChassisPowerSet(bool value)
    {
        if(value)
        {
            this.ChassisPowerSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            this.ChassisPowerSet.GetComponentInChildren<TMP_Text>().color = Color.white;

            if(this.robotTid == 2)
            {
                this.m_curChassisPerformanceType = "远程优先";
                if(this.robot.m_data.m_performance.ChassisPerformanceType != "远程优先" && 
                    App.Instance.progress != CustomGameManager.CustomProgress.Game)
                {
                    Utility.JudgeSendGMOrder("-talent_change {0} 10015 {1}", this.robotID, this.robot.GetVal(enumAttr.attr_Player_Level));
                }
            }
            else
            {
                this.m_curChassisPerformanceType = "功率优先";
                if(this.robot.m_data.m_performance.ChassisPerformanceType != "功率优先" && 
                    App.Instance.progress != CustomGameManager.CustomProgress.Game)
                {
                    Utility.JudgeSendGMOrder("-talent_change {0} 10011 {1}", this.robotID, this.robot.GetVal(enumAttr.attr_Player_Level));
                }
            }
        }
        else
        {
            this.ChassisPowerSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            this.ChassisPowerSet.GetComponentInChildren<TMP_Text>().color = new Color(1f, 1f, 1f, 0.7f);
        }
    }

    /// <summary>
    /// Shooter callbacks send a weapon change command only for type id 1, passing the level and a
    /// trailing 1.
    /// </summary>
    private void OnShooterDefaultSet(bool value)
    {
        if(value)
        {
            this.ShooterDefaultSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            this.ShooterDefaultSet.GetComponentInChildren<TMP_Text>().color = Color.white;
            this.m_curShooterPerformanceType = "初始设置";
            // The cache is set before the guard, so for other types the toggle still changes the
            // cache without a command.
            if(this.robot.m_data.m_performance.ShooterPerformanceType != "初始设置" && 
                App.Instance.progress != CustomGameManager.CustomProgress.Game && this.robotTid == 1)
            {
                Utility.JudgeSendGMOrder("-weapon_talent_change {0} 10004 {1} 1", this.robotID, this.robot.GetVal(enumAttr.attr_Player_Level));
            }
        }
        else
        {
            this.ShooterDefaultSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            this.ShooterDefaultSet.GetComponentInChildren<TMP_Text>().color = new Color(1f, 1f, 1f, 0.7f);
        }
    }
    
    /// <summary>
    /// Same flow as the default shooter preset, for "爆发优先".
    /// </summary>
    private void OnShooterOutBreakSet(bool value)
    {
        if(value)
        {
            this.ShooterOutBreakSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            this.ShooterOutBreakSet.GetComponentInChildren<TMP_Text>().color = Color.white;
            this.m_curShooterPerformanceType = "爆发优先";
            if(this.robot.m_data.m_performance.ShooterPerformanceType != "爆发优先" && 
                App.Instance.progress != CustomGameManager.CustomProgress.Game && this.robotTid == 1)
            {
                Utility.JudgeSendGMOrder("-weapon_talent_change {0} 10005 {1} 1", this.robotID, this.robot.GetVal(enumAttr.attr_Player_Level));
            }
        }
        else
        {
            this.ShooterOutBreakSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            this.ShooterOutBreakSet.GetComponentInChildren<TMP_Text>().color = new Color(1f, 1f, 1f, 0.7f);
        }
    }
    
    /// <summary>
    /// Same flow as the default shooter preset, for "冷却优先".
    /// </summary>
    private void OnShooterCoolingSpeedSet(bool value)
    {
        if(value)
        {
            this.ShooterCoolingSpeedSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            this.ShooterCoolingSpeedSet.GetComponentInChildren<TMP_Text>().color = Color.white;
            this.m_curShooterPerformanceType = "冷却优先";
            if(this.robot.m_data.m_performance.ShooterPerformanceType != "冷却优先" && 
                App.Instance.progress != CustomGameManager.CustomProgress.Game && this.robotTid == 1)
            {
                Utility.JudgeSendGMOrder("-weapon_talent_change {0} 10006 {1} 1", this.robotID, this.robot.GetVal(enumAttr.attr_Player_Level));
            }
        }
        else
        {
            this.ShooterCoolingSpeedSet.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            this.ShooterCoolingSpeedSet.GetComponentInChildren<TMP_Text>().color = new Color(1f, 1f, 1f, 0.7f);
        }
    }

    /// <summary>
    /// Decodes the acknowledgement from the event's header and body and only logs it: result 1 is
    /// success, and any other value is logged as a warning with that code. The toggles are not
    /// touched here; they move only once Update sees the robot's stored preset change.
    /// </summary>
    private void OnRobotTalentDataAck(RecvProtoEvent ev)
    {
        S1BattleProto2022ClientTalentDataAck p = new S1BattleProto2022ClientTalentDataAck();

        p.UnPack(ev.header, new ByteBuffer(ev.body));

        if(p.result == 1)
        {
            Debuger.Log(DebugLogEnum.JUDGE, "性能设置成功");
        }
        else
        {
            Debuger.Warning(DebugLogEnum.JUDGE, string.Format("性能设置失败:{0}", p.result));
        }
    }
}
