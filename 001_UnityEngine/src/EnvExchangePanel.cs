/*
 * Shows the detail view of one team's exchange station and turns its buttons into GM orders. Init
 * stores the team, picks robot ID 13 for team 0 and 113 otherwise, looks up every child widget and
 * wires each button. While logged in and the station reports online, Update refreshes the arm
 * state, three motor temperatures and the gold and silver counts each frame. While offline the
 * last shown values stay on screen. Most buttons go through ControlExchange, which sends one
 * action order with a command and a parameter, while the mine-count reset and self-check send
 * orders of their own.
 */
using Game.Web;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class EnvExchangePanel : MonoBehaviour
{
    /// <summary>
    /// Stays -1 until Init runs, so Update skips every frame before the widgets are found.
    /// </summary>
    private int teamId = -1;
    private int ExchangeRobotID = -1;

    private TextMeshProUGUI Title;

    // 兑换站状态
    private TextMeshProUGUI ArmStatusValue;

    // 电机温度
    private TextMeshProUGUI RollTemperatureValue;
    private TextMeshProUGUI PitchTemperatureValue;
    private TextMeshProUGUI MotorTemperatureValue;

    // 矿石数量
    private TextMeshProUGUI GoldMineNum;
    private TextMeshProUGUI SilverMineNum;

    // 按钮
    private Button ResetMineNum;
    private Button FirstLevel;
    private Button SecondLevel;
    private Button ThirdLevel;
    private Button FourthLevel;
    private Button SelfCheck;
    private Button Reset;
    private Button MineClearing;
    private Button PushMine;
    private Button Stop;
    private Button Recover;
    private Button Close;

    public void Init(int team_id)
    {
        teamId = team_id;
        // Uses the same team-to-robot mapping as the station tile, so both send orders to the same
        // target.
        ExchangeRobotID = teamId == 0 ? 13 : 113;
        // Must run before the title is set, because it fills the Title field.
        InitGameObject();
        Title.text = teamId == 0 ? "红兑换站" : "蓝兑换站";
    }

    private void Update()
    {
        if (teamId == -1) return;
        // Offline frames return early and leave the last values in place.
        if (App.Instance.app_login_time <= 0 || App.Instance.exchangeInfo[teamId].is_online != 1) return;
        UpdateState();
    }

    /// <summary>
    /// 初始化组件
    /// </summary>
    private void InitGameObject()
    {
        // Each child is found by exact name directly under this object. If a child is renamed,
        // Find returns null and the GetComponent call after it throws.
        Title = transform.Find("Title").GetComponent<TextMeshProUGUI>();
        // 兑换站状态
        ArmStatusValue = transform.Find("ArmStatusValue").GetComponent<TextMeshProUGUI>();
        // 电机温度
        RollTemperatureValue = transform.Find("RollTemperatureValue").GetComponent<TextMeshProUGUI>();
        PitchTemperatureValue = transform.Find("PitchTemperatureValue").GetComponent<TextMeshProUGUI>();
        MotorTemperatureValue = transform.Find("MotorTemperatureValue").GetComponent<TextMeshProUGUI>();
        // 剩余矿石
        GoldMineNum = transform.Find("GoldMineNum").GetComponent<TextMeshProUGUI>();
        SilverMineNum = transform.Find("SilverMineNum").GetComponent<TextMeshProUGUI>();
        // 重置矿石数量
        ResetMineNum = transform.Find("ResetMineNum").GetComponent<Button>();
        // 兑换
        FirstLevel = transform.Find("FirstLevel").GetComponent<Button>();
        SecondLevel = transform.Find("SecondLevel").GetComponent<Button>();
        ThirdLevel = transform.Find("ThirdLevel").GetComponent<Button>();
        FourthLevel = transform.Find("FourthLevel").GetComponent<Button>();
        // 进入检录测试模式
        SelfCheck = transform.Find("SelfCheck").GetComponent<Button>();
        // 复位
        Reset = transform.Find("Reset").GetComponent<Button>();
        // 清矿台
        MineClearing = transform.Find("MineClearing").GetComponent<Button>();
        // 推台
        PushMine = transform.Find("PushMine").GetComponent<Button>();
        // 急停
        Stop = transform.Find("Stop").GetComponent<Button>();
        // 解除
        Recover = transform.Find("Recover").GetComponent<Button>();
        // 关闭
        Close = transform.Find("Close").GetComponent<Button>();
        /* ------------------------------ 添加监听事件 ----------------------------- */
        ResetMineNum.onClick.AddListener(OnResetMineNum);
        // Each button gets exactly one handler; most of these only pass a command and a parameter
        // to ControlExchange.
        FirstLevel.onClick.AddListener(OnFirstLevel);
        SecondLevel.onClick.AddListener(OnSecondLevel);
        ThirdLevel.onClick.AddListener(OnThirdLevel);
        FourthLevel.onClick.AddListener(OnFourthLevel);
        SelfCheck.onClick.AddListener(OnSelfCheck);
        Reset.onClick.AddListener(OnReset);
        MineClearing.onClick.AddListener(OnMineClearing);
        PushMine.onClick.AddListener(OnPushMine);
        Stop.onClick.AddListener(OnStop);
        Recover.onClick.AddListener(OnRecover);
        Close.onClick.AddListener(OnClose);
    }

    /// <summary>
    /// 更新状态
    /// </summary>
    private void UpdateState()
    {
        // Only the eight states listed here have labels, and any other value shows the
        // unknown-state text.
        if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.Init)
        {
            ArmStatusValue.text = "初始态需复位";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.ClearPoint)
        {
            ArmStatusValue.text = "已到清矿点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.GoClear)
        {
            ArmStatusValue.text = "去清矿点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.ExchangePoint)
        {
            ArmStatusValue.text = "已到兑矿点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.GoExchangePoint)
        {
            ArmStatusValue.text = "去兑矿点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.ResetPoint)
        {
            ArmStatusValue.text = "已到复位点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.Resetting)
        {
            ArmStatusValue.text = "去复位点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.Stop)
        {
            ArmStatusValue.text = "急停中";
        }
        else
        {
            ArmStatusValue.text = "状态未知";
        }

        // Temperatures are shown as raw numbers with a degree Celsius suffix, so 42 becomes "42℃".
        RollTemperatureValue.text = App.Instance.exchangeInfo[teamId].TempRmMotorRoll.ToString() + "℃";
        PitchTemperatureValue.text = App.Instance.exchangeInfo[teamId].TempRmMotorPitch.ToString() + "℃";
        MotorTemperatureValue.text = App.Instance.exchangeInfo[teamId].TempRmMotorPush.ToString() + "℃";
        // Remaining gold and silver counts are shown as plain integers.
        GoldMineNum.text = App.Instance.exchangeInfo[teamId].goldCount.ToString();
        SilverMineNum.text = App.Instance.exchangeInfo[teamId].silverCount.ToString();
    }

    /// <summary>
    /// 重置矿石数量
    /// </summary>
    private void OnResetMineNum()
    {
        // Uses the same login and online guard as ControlExchange, and the order carries only the
        // robot ID.
        if (App.Instance.app_login_time <= 0 || App.Instance.exchangeInfo[teamId].is_online != 1) return;
        Utility.JudgeSendGMOrder("-reset {0}", ExchangeRobotID);
    }

    private void OnFirstLevel()
    {
        // The four level buttons send the start-exchange command with parameters 1 to 4.
        ControlExchange(ExchangeCommand.StartExchange, 1);
    }

    private void OnSecondLevel()
    {
        ControlExchange(ExchangeCommand.StartExchange, 2);
    }

    private void OnThirdLevel()
    {
        ControlExchange(ExchangeCommand.StartExchange, 3);
    }

    private void OnFourthLevel()
    {
        ControlExchange(ExchangeCommand.StartExchange, 4);
    }

    private void OnSelfCheck()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.exchangeInfo[teamId].is_online != 1) return;
        // Self-check uses its own GM order instead of the action order.
        Utility.JudgeSendGMOrder("-exchangeproselfcheck {0}", ExchangeRobotID);
    }

    private void OnReset()
    {
        // Commands without a level pass parameter 0.
        ControlExchange(ExchangeCommand.Reset, 0);
    }

    private void OnMineClearing()
    {
        ControlExchange(ExchangeCommand.ClearPoint, 0);
    }

    private void OnPushMine()
    {
        ControlExchange(ExchangeCommand.PushOre, 0);
    }

    private void OnStop()
    {
        ControlExchange(ExchangeCommand.EmergencyStop, 0);
    }

    private void OnRecover()
    {
        ControlExchange(ExchangeCommand.StopRecover, 0);
    }

    private void OnClose()
    {
        // Only hides this panel; the station tile also hides it from outside while the station is
        // offline.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Central path for the action buttons. It drops the click without feedback while not logged in
    /// or offline; otherwise it puts the robot ID, command and parameter into one order. For
    /// example, the second-level button on team 0 sends the arguments 13, StartExchange and 2.
    /// </summary>
    private void ControlExchange(int cmd, int param)
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.exchangeInfo[teamId].is_online != 1) return;
        Utility.JudgeSendGMOrder("-exchangeproactionadmin {0} {1} {2}", ExchangeRobotID, cmd, param);
    }
}
