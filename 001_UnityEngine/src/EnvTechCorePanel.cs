/*
 * Drives a per-team control panel for a tech core device. Init picks the team, binds child UI
 * elements by name and hooks up each button. After that, Update refreshes the labels every frame
 * from the shared App.Instance.techcoreInfo entry for that team. The refresh runs only once a team
 * is set, the app has a positive login time and that entry reports is_online equal to 1. Button
 * handlers turn clicks into admin command strings sent through Utility.JudgeSendGMOrder, addressed
 * to the robot ID chosen in Init.
 */
using PW.Score;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class EnvTechCorePanel : MonoBehaviour
{
    /// <summary>
    /// A value of -1 means Init has not run yet; Update checks for it so nothing reads techcoreInfo
    /// with an index of -1.
    /// </summary>
    private int teamId = -1;
    /// <summary>
    /// Robot ID that every ControlExchange command is addressed to, set in Init from the team.
    /// </summary>
    private int TechCoreRobotID = -1;

    private TextMeshProUGUI Title;
    private TextMeshProUGUI ArmStatusValue;
    private TextMeshProUGUI RollTemperatureValue;
    private TextMeshProUGUI PitchTemperatureValue;
    private TextMeshProUGUI MagnetCurrentValue;
    private TextMeshProUGUI MagnetStatusValue;
    private TextMeshProUGUI MagnetStatusTempValue;

    /// <summary>
    /// Per-level success counts, filled from success_times_for_lv1 through success_times_for_lv4.
    /// </summary>
    private TextMeshProUGUI Level1Count;
    private TextMeshProUGUI Level2Count;
    private TextMeshProUGUI Level3Count;
    private TextMeshProUGUI Level4Count;

    private Button FirstLevel;
    private Button SecondLevel;
    private Button ThirdLevel;
    private Button FourthLevel;
    private Button SelfCheck;
    private Button Reset;
    private Button ResetAll;
    private Button MineClearing;
    private Button ClearElectromagnet;
    private Button Stop;
    private Button Recover;
    private Button Close;
    private Button Award;

    public void Init(int team_id)
    {
        teamId = team_id;
        // Team 0 maps to 12 and any other value maps to 112; OnAward uses the reverse of this
        // choice.
        TechCoreRobotID = teamId == 0 ? 12 : 112;
        // Must run before Title is set, since Title is only assigned inside InitGameObject.
        InitGameObject();

        Title.text = teamId == 0 ? "红科技核心" : "蓝科技核心";
    }

    private void Update()
    {
        if (teamId == -1) return;
        // Skips the refresh until login time is positive and the team's entry reports online, so
        // the labels keep their last values while offline.
        if (App.Instance.app_login_time <= 0 || App.Instance.techcoreInfo[teamId].is_online != 1) return;
        UpdateState();
    }

    void InitGameObject() 
    {
        // Each lookup is by direct child name. Transform.Find returns null for a missing or
        // renamed child, and the GetComponent call then throws, leaving the later fields
        // unassigned.
        Title = this.transform.Find("Title").GetComponent<TextMeshProUGUI>();

        ArmStatusValue = this.transform.Find("ArmStatusValue").GetComponent<TextMeshProUGUI>();
        RollTemperatureValue = this.transform.Find("RollTemperatureValue").GetComponent<TextMeshProUGUI>();
        PitchTemperatureValue = this.transform.Find("PitchTemperatureValue").GetComponent<TextMeshProUGUI>();
        MagnetCurrentValue = this.transform.Find("MagnetCurrentValue").GetComponent<TextMeshProUGUI>();
        MagnetStatusValue = this.transform.Find("MagnetStatusValue").GetComponent<TextMeshProUGUI>();
        MagnetStatusTempValue = this.transform.Find("MagnetStatusTempValue").GetComponent<TextMeshProUGUI>();

        Level1Count = this.transform.Find("Level1Count").GetComponent<TextMeshProUGUI>();
        Level2Count = this.transform.Find("Level2Count").GetComponent<TextMeshProUGUI>();
        Level3Count = this.transform.Find("Level3Count").GetComponent<TextMeshProUGUI>();
        Level4Count = this.transform.Find("Level4Count").GetComponent<TextMeshProUGUI>();

        FirstLevel = this.transform.Find("FirstLevel").GetComponent<Button>();
        SecondLevel = this.transform.Find("SecondLevel").GetComponent<Button>();
        ThirdLevel = this.transform.Find("ThirdLevel").GetComponent<Button>();
        FourthLevel = this.transform.Find("FourthLevel").GetComponent<Button>();
        SelfCheck = this.transform.Find("SelfCheck").GetComponent<Button>();
        Reset = this.transform.Find("Reset").GetComponent<Button>();
        // The ResetAll field is bound to a child named AllReset.
        ResetAll = this.transform.Find("AllReset").GetComponent<Button>();
        MineClearing = this.transform.Find("MineClearing").GetComponent<Button>();
        ClearElectromagnet = this.transform.Find("ClearElectromagnet").GetComponent<Button>();
        Stop = this.transform.Find("Stop").GetComponent<Button>();
        Recover = this.transform.Find("Recover").GetComponent<Button>();
        Close = this.transform.Find("Close").GetComponent<Button>();
        Award = this.transform.Find("Award").GetComponent<Button>();

        // Listeners are added, not replaced, so each call to InitGameObject adds one more handler
        // per button.
        FirstLevel.onClick.AddListener(OnFirstLevel);
        SecondLevel.onClick.AddListener(OnSecondLevel);
        ThirdLevel.onClick.AddListener(OnThirdLevel);
        FourthLevel.onClick.AddListener(OnFourthLevel);
        SelfCheck.onClick.AddListener(OnSelfCheck);
        Reset.onClick.AddListener(OnReset);
        ResetAll.onClick.AddListener(OnResetAll);
        MineClearing.onClick.AddListener(OnMineClearing);
        ClearElectromagnet.onClick.AddListener(OnClearElectromagnet);
        Stop.onClick.AddListener(OnStop);
        Recover.onClick.AddListener(OnRecover);
        Close.onClick.AddListener(OnClose);
        Award.onClick.AddListener(OnAward);
    }

    /// <summary>
    /// Maps the server status to a label through a fixed chain of checks, then copies temperatures,
    /// magnet data and success counts into text.
    /// </summary>
    void UpdateState() 
    {
        if (App.Instance.techcoreInfo[teamId].status == TechCore2026StatusFromServer.Init)
        {
            ArmStatusValue.text = "初始态需复位";
        }
        else if (App.Instance.techcoreInfo[teamId].status == TechCore2026StatusFromServer.ClearPoint)
        {
            ArmStatusValue.text = "已到清理点";
        }
        else if (App.Instance.techcoreInfo[teamId].status == TechCore2026StatusFromServer.GoClear)
        {
            ArmStatusValue.text = "去清理点";
        }
        else if (App.Instance.techcoreInfo[teamId].status == TechCore2026StatusFromServer.ExchangePoint && App.Instance.techcoreInfo[teamId].be_robbed == 1)
        {
            ArmStatusValue.text = "敌方4难度装配中";
        }
        else if (App.Instance.techcoreInfo[teamId].status == TechCore2026StatusFromServer.ExchangePoint)
        {
            // For example, a techcore_level of 3 gives "3" followed by the assembling text.
            ArmStatusValue.text = App.Instance.techcoreInfo[teamId].techcore_level.ToString() + "难度装配中";
        }
        else if (App.Instance.techcoreInfo[teamId].status == TechCore2026StatusFromServer.GoExchangePoint && App.Instance.techcoreInfo[teamId].be_robbed == 1)
        {
            ArmStatusValue.text = "去敌方4难度装配点";
        }
        else if (App.Instance.techcoreInfo[teamId].status == TechCore2026StatusFromServer.GoExchangePoint)
        {
            ArmStatusValue.text = "去" + App.Instance.techcoreInfo[teamId].techcore_level.ToString() + "难度装配点";
        }
        else if (App.Instance.techcoreInfo[teamId].status == TechCore2026StatusFromServer.ResetPoint)
        {
            ArmStatusValue.text = "已到复位点";
        }
        else if (App.Instance.techcoreInfo[teamId].status == TechCore2026StatusFromServer.Resetting)
        {
            ArmStatusValue.text = "去复位点";
        }
        else if (App.Instance.techcoreInfo[teamId].status == TechCore2026StatusFromServer.Stop)
        {
            ArmStatusValue.text = "急停中";
        }
        else if (App.Instance.techcoreInfo[teamId].status == TechCore2026StatusFromServer.ResetedToOtherSide)
        {
            ArmStatusValue.text = "已到复位点";
        }
        else if (App.Instance.techcoreInfo[teamId].status == TechCore2026StatusFromServer.ResetingToOtherSide)
        {
            ArmStatusValue.text = "去复位点";
        }
        else if (App.Instance.techcoreInfo[teamId].status == TechCore2026StatusFromServer.Initing)
        {
            ArmStatusValue.text = "初始化中";
        }
        else {
            // Any status value without a branch above falls through to this branch.
            ArmStatusValue.text = "状态未知";
        }
        RollTemperatureValue.text = App.Instance.techcoreInfo[teamId].move_compensation_motor_temperature.ToString() + "℃";
        PitchTemperatureValue.text = App.Instance.techcoreInfo[teamId].rotation_compensation_motor_temperature.ToString() + "℃";
        MagnetCurrentValue.text = App.Instance.techcoreInfo[teamId].magnet_current.ToString() ?? "";
        Level1Count.text = App.Instance.techcoreInfo[teamId].success_times_for_lv1.ToString() ?? "";
        Level2Count.text = App.Instance.techcoreInfo[teamId].success_times_for_lv2.ToString() ?? "";
        Level3Count.text = App.Instance.techcoreInfo[teamId].success_times_for_lv3.ToString() ?? "";
        Level4Count.text = App.Instance.techcoreInfo[teamId].success_times_for_lv4.ToString() ?? "";
        MagnetStatusValue.text = App.Instance.techcoreInfo[teamId].magnet_is_open == 1 ? "打开" : "关闭";
        // magnet_temperature is divided by 10 and shown with one decimal, so a raw 253 becomes
        // "25.3℃".
        MagnetStatusTempValue.text = (App.Instance.techcoreInfo[teamId].magnet_temperature / 10f).ToString("F1") + "℃";

        // While be_robbed is 1 the level-4 button is disabled, matching the robbed branches above.
        // The interactable flag is only written when it actually changes.
        if (App.Instance.techcoreInfo[teamId].be_robbed == 1)
        {
            if (FourthLevel.interactable)
            {
                FourthLevel.interactable = false;
            }
        }
        else 
        {
            if (!FourthLevel.interactable)
            {
                FourthLevel.interactable = true;
            }
        }
    }


    /// <summary>
    /// The level buttons all send StartExchange and pass their level, 1 to 4, as the parameter; the
    /// other commands pass 0.
    /// </summary>
    void OnFirstLevel()  // 一难度装配
    {
        ControlExchange((int)Techcore2026Command.StartExchange, 1);
    }
    void OnSecondLevel()  // 二难度装配
    {
        ControlExchange((int)Techcore2026Command.StartExchange, 2);
    }
    void OnThirdLevel()  // 三难度装配
    {
        ControlExchange((int)Techcore2026Command.StartExchange, 3);
    }
    void OnFourthLevel()  // 四难度装配
    {
        ControlExchange((int)Techcore2026Command.StartExchange, 4);
    }
    void OnSelfCheck()  // 自检
    {
        ControlExchange((int)Techcore2026Command.WholeSelfCheck, 0);
    }
    void OnReset()  // 复位
    {
        ControlExchange((int)Techcore2026Command.DockingReset, 0);
    }
    void OnResetAll()  // 整体复位
    {
        ControlExchange((int)Techcore2026Command.WholeReset, 0);
    }
    void OnMineClearing()  // 清理
    {
        ControlExchange((int)Techcore2026Command.RemoveUnit, 0);
    }
    void OnClearElectromagnet()  // 清磁
    {
        ControlExchange((int)Techcore2026Command.CloseMagnet, 0);
    }
    void OnStop()  // 整体急停
    {
        ControlExchange((int)Techcore2026Command.EmergencyStop, 0);
    }
    void OnRecover()  // 停止急停
    {
        ControlExchange((int)Techcore2026Command.StopRecover, 0);
    }
    void OnClose()  // 关闭
    {
        // Only hides the panel. Unity does not call Update on inactive objects, so the refresh
        // stops, and the fields keep their values for when the panel is shown again.
        this.gameObject.SetActive(false);
    }
    void OnAward()  // 罚分关闭
    {
        // Targets the other team's robot ID: team 0 sends 112 and any other team sends 12.
        int robot_id = (teamId == 0) ? 112 : 12;
        // Unlike ControlExchange, this sends without checking login time or online status.
        Utility.JudgeSendGMOrder("-techcorestoppenalty {0} 1", robot_id);
    }

    /// <summary>
    /// Shared sender for the command buttons; cmd is an enum value cast to int and param is its
    /// argument.
    /// </summary>
    void ControlExchange(int cmd, int param) 
    {
        // Same guard as Update, so clicks are silently dropped while not logged in or while this
        // team's device is offline.
        if (App.Instance.app_login_time <= 0 || App.Instance.techcoreInfo[teamId].is_online != 1) return;

        // For example, OnThirdLevel for team 0 fills the format with 12, the integer value of
        // StartExchange and 3.
        Utility.JudgeSendGMOrder("-techcoreadminctrl {0} {1} {2}", TechCoreRobotID, cmd, param);
    }
}
