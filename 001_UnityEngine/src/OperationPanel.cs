/*
 * Judge-side control panel that follows the match progress pushed by the server and turns server
 * pause notifications into on-screen pause displays. Start looks up every child by path, wires the
 * buttons and subscribes to two server events, which OnDestroy removes again. Each progress value
 * picks one state method, and several of these call another state first and then override a few
 * buttons, so their order matters. Button handlers either send a GM command at once or route it
 * through the SecondaryConfirmation dialog, and they do nothing while App.Instance.app_login_time
 * is zero or less. Update polls shared App.Instance fields to send automatic pauses.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class OperationPanel : MonoBehaviour
{
    /// <summary>
    /// 操作
    /// </summary>
    GameObject Operation;
    /// <summary>
    /// 二次确认
    /// </summary>
    GameObject SecondaryConfirmation;
    /// <summary>
    /// 暂停计时
    /// </summary>
    GameObject Pause;
    /// <summary>
    /// 更多操作
    /// </summary>
    protected GameObject MoreOperationPanel;
    /// <summary>
    /// 比赛进程控制面板
    /// </summary>
    GameObject ProgressControlPanel;
    /// <summary>
    /// 战斗控制
    /// </summary>
    GameObject BattleControlPanel;
    /// <summary>
    /// 战斗判定控制
    /// </summary>
    GameObject BattleValidateControlPanel;
    /// <summary>
    /// 红方暂停
    /// </summary>
    GameObject RedTechnicalPause;
    /// <summary>
    /// 技术暂停
    /// </summary>
    GameObject OfficialTechnicalPause;
    /// <summary>
    /// 蓝方暂停
    /// </summary>
    GameObject BlueTechnicalPause;

    /// <summary>
    /// 更多操作按键
    /// </summary>
    Button MoreOperation;
    /// <summary>
    /// 准备环节按键
    /// </summary>
    Button Prepare;
    /// <summary>
    /// 重置比赛按键
    /// </summary>
    Button ResetBattle;
    /// <summary>
    /// 15s自检按键
    /// </summary>
    Button SelfCheck;
    /// <summary>
    /// 转54321按键
    /// </summary>
    Button Freeze;
    /// <summary>
    /// 红方负按键
    /// </summary>
    Button RedDefeat;
    /// <summary>
    /// 平局按键
    /// </summary>
    Button Draw;
    /// <summary>
    /// 蓝方负按键
    /// </summary>
    Button BlueDefeat;
    /// <summary>
    /// 重置比赛按键
    /// </summary>
    Button ResetGame;
    /// <summary>
    /// 双方警告按键
    /// </summary>
    Button BothWarning;
    /// <summary>
    /// 罚下所有机器人按键
    /// </summary>
    Button ServerKillAll;
    /// <summary>
    /// 踢出场上所有机器人按键
    /// </summary>
    Button KickOutAll;
    /// <summary>
    /// 重置所有机器人按键
    /// </summary>
    Button ResetAll;
    /// <summary>
    /// 自检暂停的提示文字
    /// </summary>
    TMP_Text SelfCheckPauseTip;
    /// <summary>
    /// 机器人控制提示文字
    /// </summary>
    TMP_Text RobotControlTitle;
    /// <summary>
    /// 机器人控制提示按钮
    /// </summary>
    Button RobotControlTip;
    /// <summary>
    /// Team pause waiting to be sent once the server reports no active pause; UpdatePauseInfo sends
    /// the matching -pause command and then resets this to None.
    /// </summary>
    [HideInInspector]
    public PauseType nextPause;

    /// <summary>
    /// Whether the more-operation panel is showing; only OnMoreOperation flips it, so a progress
    /// change leaves it as it was.
    /// </summary>
    bool isMoreOperation;
    /// <summary>
    /// Seconds gathered since the last ready-phase check; Update resets it at 0.1 s, so at 60 fps
    /// (about 0.0167 s a frame) the check runs about every sixth frame.
    /// </summary>
    float updateTimeSpan = 0;
    /// <summary>
    /// Same throttle for the self-check exception check, kept separate so each phase counts from
    /// its own zero; it is reset whenever progress is not the self-check value.
    /// </summary>
    float updateExPauseTimeSpan = 0;
    // Start is called before the first frame update
    void Start()
    {
        // Children must be looked up before callbacks are wired or OffLineState runs, since both
        // use the fields this fills.
        InitGameObject();
        InitButtonCallback();
        // Greys out the panel at startup while not logged in; otherwise the layout stays as the
        // scene built it until the first progress event.
        if(App.Instance.app_login_time <= 0)
        {
            OffLineState();
        }
        // Event 9 delivers a GameProgressNotify, while the pause-info event delivers raw bytes
        // that UpdatePauseInfo unpacks itself.
        App.Instance.ServerUIAddEvent(9,new System.Action<GameProgressNotify>(ChangeOperationPanelState), false);
        App.Instance.ServerUIAddEvent(S1ProtoDef.ID_S1ProtoTechnicalPauseInfoNotify, new System.Action<RecvProtoEvent>(UpdatePauseInfo), false);
    }
    private void OnDestroy()
    {
        // A new delegate is built here, but C# delegates compare equal when they share target and
        // method, so this matches the one added in Start.
        App.Instance.RemoveEvent(9, new System.Action<GameProgressNotify>(ChangeOperationPanelState));
        App.Instance.RemoveEvent(S1ProtoDef.ID_S1ProtoTechnicalPauseInfoNotify, new System.Action<RecvProtoEvent>(UpdatePauseInfo));
    }
    private void Update()
    {
        // The window is GameLeftTime above 0 and at most 10 during READY; for example, at 8 s left
        // with the check list incomplete and no pause running, AutoPause fires.
        if (App.Instance.progress == (int)ProgressEnum.READY && App.Instance.GameLeftTime <= 10 && App.Instance.GameLeftTime > 0)
        {
            updateTimeSpan += Time.deltaTime;
            if (updateTimeSpan >= 0.1f)
            {
                updateTimeSpan = 0;
                // In this class isPaused is set only from the server notify in UpdatePauseInfo, so
                // the -pause command can go out again every 0.1 s until that notify arrives.
                if (!CheckList.Instance.isCheckComplete() && !App.Instance.isPaused)
                {
                    AutoPause();
                }
            }
        }
        //15s自检
        if(App.Instance.progress == (int)ProgressEnum.SELF_CHECK)
        {
            updateExPauseTimeSpan += Time.deltaTime;
            if(updateExPauseTimeSpan>= 0.1f)
            {
                // The tip stays up while an exception is flagged and not ignored, even outside the
                // 7 s window; at 5 s left and not paused the exception pause is sent, repeating
                // every 0.1 s until isPaused turns true.
                updateExPauseTimeSpan = 0;
                //自检出现异常
                if (App.Instance.isExceptionEx&&!App.Instance.isIgnoreExcep)
                {
                    SelfCheckPauseTip.gameObject.SetActive(true);
                    if (App.Instance.GameLeftTime <= 7 && App.Instance.GameLeftTime > 0 && !App.Instance.isPaused)
                    {
                        AutoExceptionPause();
                    }
                }
                else
                {
                    SelfCheckPauseTip.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Leaving self-check clears the timer and hides the tip, so a stale tip does not carry
            // into the next phase.
            updateExPauseTimeSpan = 0;
            SelfCheckPauseTip.gameObject.SetActive(false);
        }
    }

    protected void InitGameObject()
    {
        // Transform.Find returns null for a missing child, so a renamed object makes the
        // .gameObject or GetComponent call here throw at Start.
        Operation = transform.Find("Operation").gameObject;
        SecondaryConfirmation = transform.Find("SecondaryConfirmation").gameObject;
        Pause = transform.Find("Pause").gameObject;
        ProgressControlPanel = Operation.transform.Find("ProgressControlPanel").gameObject;
        BattleControlPanel = Operation.transform.Find("BattleControlPanel").gameObject;
        BattleValidateControlPanel = Operation.transform.Find("BattleValidateControlPanel").gameObject;
        RedTechnicalPause = ProgressControlPanel.transform.Find("RedTechnicalPause").gameObject;
        // Both team pause widgets use the TechnicalPause component and differ only by the side
        // value passed to Init.
        RedTechnicalPause.GetComponent<TechnicalPause>().Init((int)ATTACKSIDE.RED);
        OfficialTechnicalPause = ProgressControlPanel.transform.Find("OfficialTechnicalPause").gameObject;
        OfficialTechnicalPause.GetComponent<OfficalPause>().Init((int)PAUSEMAXSEC.FIVE);
        BlueTechnicalPause = ProgressControlPanel.transform.Find("BlueTechnicalPause").gameObject;
        BlueTechnicalPause.GetComponent<TechnicalPause>().Init((int)ATTACKSIDE.BLUE);
        MoreOperation = Operation.transform.Find("MoreOperation").GetComponent<Button>();
        Prepare = ProgressControlPanel.transform.Find("Prepare").GetComponent<Button>();
        ResetBattle = ProgressControlPanel.transform.Find("ResetBattle").GetComponent<Button>();
        SelfCheck = ProgressControlPanel.transform.Find("SelfCheck").GetComponent<Button>();
        Freeze = ProgressControlPanel.transform.Find("Freeze").GetComponent<Button>();
        ResetGame = BattleValidateControlPanel.transform.Find("ResetGame").GetComponent<Button>();
        RedDefeat = BattleControlPanel.transform.Find("RedDefeat").GetComponent<Button>();
        Draw = BattleControlPanel.transform.Find("Draw").GetComponent<Button>();
        BlueDefeat = BattleControlPanel.transform.Find("BlueDefeat").GetComponent<Button>();
        BothWarning = Operation.transform.Find("BothWarning").GetComponent<Button>();
        ServerKillAll = Operation.transform.Find("ServerKillAll").GetComponent<Button>();
        KickOutAll = Operation.transform.Find("KickOutAll").GetComponent<Button>();
        ResetAll = Operation.transform.Find("ResetAll").GetComponent<Button>();
        SelfCheckPauseTip= Operation.transform.Find("SelfCheckPauseTip").GetComponent<TMP_Text>();
        RobotControlTitle = Operation.transform.Find("RobotControlTitle").GetComponent<TMP_Text>();
        RobotControlTip = Operation.transform.Find("RobotControlTip").GetComponent<Button>();
        // Called last so an override can rely on the main children already being set.
        InitMoreOperationPanel();
    }

    protected virtual void InitMoreOperationPanel()
    {
        // Needs a child named MoreOperation; the component is added at run time and initialised at
        // once, before any state method calls OnLine or OffLine on it.
        MoreOperationPanel = transform.Find("MoreOperation").gameObject;
        MoreOperationPanel.AddComponent<MoreOperationPanel>();
        MoreOperationPanel.GetComponent<MoreOperationPanel>().InitGameObject();
    }

    void InitButtonCallback()
    {
        MoreOperation.onClick.AddListener(OnMoreOperation);
        Prepare.onClick.AddListener(OnPrepare);
        // ResetBattle and ResetGame share OnResetGame, so both pass through the same progress
        // check.
        ResetBattle.onClick.AddListener(OnResetGame);
        SelfCheck.onClick.AddListener(OnSelfCheck);
        Freeze.onClick.AddListener(OnFreeze);
        ResetGame.onClick.AddListener(OnResetGame);
        RedDefeat.onClick.AddListener(OnRedDefeat);
        Draw.onClick.AddListener(OnDraw);
        BlueDefeat.onClick.AddListener(OnBlueDefeat);
        BothWarning.onClick.AddListener(OnBothWarning);
        ServerKillAll.onClick.AddListener(OnServerKillAll);
        KickOutAll.onClick.AddListener(OnKickOutAll);
        ResetAll.onClick.AddListener(OnResetAll);
    }
    /// <summary>
    /// 改变操作面板状态
    /// </summary>
    void ChangeOperationPanelState(GameProgressNotify ev)
    {
        // The main panel is switched first, then the same notify is forwarded to the
        // more-operation panel.
        ChangeOperationPanelByState(ev.curProgress);
        MoreOperationPanel.GetComponent<MoreOperationPanel>().OnGameProgressNotify(ev);
    }
    void ChangeOperationPanelByState(int state)
    {
        // Progress values not listed here leave the panel as it was.
        switch (state)
        {
            //离线状态
            case (int)ProgressEnum.OFF_LINE:
                OffLineState();
                Debuger.Log(DebugLogEnum.JUDGE, string.Format("裁判端离线"));
                break;
            case (int)ProgressEnum.FREE:
                FreeState();
                Debuger.Log(DebugLogEnum.JUDGE, string.Format("进入自由阶段"));
                break;
            case (int)ProgressEnum.READY:
                PrepareState();
                Debuger.Log(DebugLogEnum.JUDGE, string.Format("进入准备阶段"));
                break;
            case (int)ProgressEnum.SELF_CHECK:
                SelfCheckState();
                Debuger.Log(DebugLogEnum.JUDGE, string.Format("进入20s自检"));
                break;
            case (int)ProgressEnum.COUNTDOWN_10S:
                FreezeState();
                Debuger.Log(DebugLogEnum.JUDGE, string.Format("进入54321"));
                break;
            case (int)ProgressEnum.COMBAT:
                BattleState();
                Debuger.Log(DebugLogEnum.JUDGE, string.Format("进入战斗阶段"));
                break;
            case (int)ProgressEnum.SETTLEMENT:
                BattleValidateState();
                Debuger.Log(DebugLogEnum.JUDGE, string.Format("进入结算阶段"));
                break;
        }
    }
    /// <summary>
    /// 更新暂停信息
    /// </summary>
    void UpdatePauseInfo(RecvProtoEvent ev)
    {
        S1ProtoTechnicalPauseInfoNotify notify = new S1ProtoTechnicalPauseInfoNotify();
        notify.UnPack(ev.header,new ByteBuffer(ev.body));
        // Every field of the shared pause state is overwritten on each notify, so other UI reading
        // App.Instance sees the latest counts and limits.
        App.Instance.isPaused = notify.PauseTimeType != 0;
        App.Instance.pausedTime = notify.PausedDuration;
        App.Instance.redShortPauseLeftCount = notify.RedShortPauseLeftCount;
        App.Instance.redLongPauseLeftCount = notify.RedLongPauseLeftCount;
        App.Instance.blueShortPauseLeftCount = notify.BlueShortPauseLeftCount;
        App.Instance.blueLongPauseLeftCount = notify.BlueLongPauseLeftCount;
        App.Instance.ShortPauseMax = notify.ShortPauseMax;
        App.Instance.LongPauseMax = notify.LongPauseMax;
        // Type 0 means no pause: the display is cleared and any queued team pause is sent now, so
        // it starts only after the previous pause has ended.
        if(notify.PauseTimeType == 0)
        {
            //取消暂停显示
            Pause.GetComponent<PauseTime>().Cancel();
            // The first argument is the side (0 red, 1 blue, the same as in TeamPauseShow) and the
            // second the minutes; None and any other value send nothing.
            switch(nextPause )
            {
                case PauseType.RedTwoMin:
                    Utility.JudgeSendGMOrder("-pause 0 2");
                    break;
                case PauseType.RedThreeMin:
                    Utility.JudgeSendGMOrder("-pause 0 3");
                    break;
                case PauseType.BlueTwoMin:
                    Utility.JudgeSendGMOrder("-pause 1 2");
                    break;
                case PauseType.BlueThreeMin:
                    Utility.JudgeSendGMOrder("-pause 1 3");
                    break;
            }
            // Cleared even when nothing was sent, so a queued pause is not sent a second time.
            nextPause = PauseType.None;
        }
        else if (notify.PauseTimeType == 1)
        {
            //展示官方暂停信息
            Pause.gameObject.SetActive(true);
            // Types 1 and 4 show fixed text, types 2 and 3 go to TeamPauseShow, and any other type
            // only updates the stored state.
            Pause.GetComponent<PauseTime>().Init("官方技术暂停", notify.PauseTimeType, notify.PauseSide);
        }
        else if (notify.PauseTimeType == 2)
        {
            //展示2分钟及3钟暂停
            TeamPauseShow(notify.PauseTimeType,notify.PauseSide);
        }
        else if (notify.PauseTimeType == 3)
        {
            //展示2分钟及3钟暂停
            TeamPauseShow(notify.PauseTimeType, notify.PauseSide);
        }
        else if(notify.PauseTimeType == 4)
        {
            //展示异常暂停信息
            Pause.gameObject.SetActive(true);
            Pause.GetComponent<PauseTime>().Init("自检异常，已暂停", notify.PauseTimeType, notify.PauseSide);
        }
       
    }
    /// <summary>
    /// 队伍暂停
    /// </summary>
    /// <param name="pauseTimeType">暂停类型</param>
    /// <param name="pauseSide">暂停队伍</param>
    void TeamPauseShow(int pauseTimeType,int pauseSide)
    {
        // The pause type doubles as the minute count in the text, so type 3 from side 1 shows the
        // blue three-minute label.
        switch (pauseSide)
        {
            case 0:
                Pause.gameObject.SetActive(true);
                string content = string.Format("红方{0}分钟技术暂停",pauseTimeType);
                Pause.GetComponent<PauseTime>().Init(content, pauseTimeType, pauseSide);
                break;
            case 1:
                Pause.gameObject.SetActive(true);
                string content2 = string.Format("蓝方{0}分钟技术暂停", pauseTimeType);
                Pause.GetComponent<PauseTime>().Init(content2, pauseTimeType, pauseSide);
                break;
            default:
                // Any side other than 0 or 1 is only logged, and the pause display is left
                // unchanged.
                Debuger.Log(DebugLogEnum.JUDGE, string.Format("收到非队伍方发起队伍技术暂停：{0}", pauseSide));
                break;
        }
    }
    /// <summary>
    /// 脱机状态
    /// </summary>
    void OffLineState()
    {
        // Offline reuses the ready layout and then disables controls on top of it, so this call
        // must come first.
        PrepareState();

        ResetBattle.interactable = false;
        SelfCheck.interactable = false;
        Freeze.interactable = false;

        BothWarning.interactable = false;
        BothWarning.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, (float)0.5);
        ServerKillAll.interactable = false;
        ServerKillAll.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, (float)0.5);
        KickOutAll.interactable = false;
        ResetAll.interactable = false;
        // The three pause widgets and the more-operation panel are told to go offline, undoing the
        // OnLine calls made inside PrepareState.
        RedPaulseOffLine();
        OfficialTechnicalPause.GetComponent<OfficalPause>().OffLine();
        BluePaulseOffLine();
        MoreOperationPanel.GetComponent<MoreOperationPanel>().OffLine();
    }
    /// <summary>
    /// 自由状态
    /// </summary>
    void FreeState()
    {
        // Buttons are set to fixed values rather than toggled, so the free layout does not depend
        // on the state it came from.
        Pause.SetActive(false);
        SecondaryConfirmation.SetActive(false);
        ProgressControlPanel.SetActive(true);
        BattleControlPanel.SetActive(false);
        BattleValidateControlPanel.SetActive(false);
        RedTechnicalPause.SetActive(false);
        OfficialTechnicalPause.SetActive(false);
        BlueTechnicalPause.SetActive(false);
        ResetBattle.gameObject.SetActive(false);
        Prepare.gameObject.SetActive(true);
        MoreOperationPanel.GetComponent<MoreOperationPanel>().OnLine();
        Prepare.interactable = true;
        Prepare.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, (float)0.95);
        SelfCheck.interactable = true;
        // SelfCheck and Freeze are 128x40 with font 16 here and 128x28 with font 12 in
        // PrepareState; each state writes the size back, so moving between them restores it.
        SelfCheck.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 40);
        SelfCheck.GetComponentInChildren<TMP_Text>().fontSize = 16;
        Freeze.interactable = true;
        Freeze.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 40);
        Freeze.GetComponentInChildren<TMP_Text>().fontSize = 16;
        BothWarning.interactable = false;
        BothWarning.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, (float)0.5);
        ServerKillAll.interactable = true;
        // Text alpha 1 marks an enabled button and 0.5 a disabled one; the interactable flag and
        // the colour are set together.
        ServerKillAll.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, (float)1);
        KickOutAll.interactable = true;
        // KickOutAll and ResetAll are enabled only in this free layout; every other state turns
        // them off.
        ResetAll.interactable = true;
    }
    /// <summary>
    /// 准备状态
    /// </summary>
    void PrepareState()
    {
        Pause.SetActive(false);
        SecondaryConfirmation.SetActive(false);
        ProgressControlPanel.SetActive(true);
        BattleControlPanel.SetActive(false);
        BattleValidateControlPanel.SetActive(false);
        // Each pause widget is activated before OnLine is called on it.
        RedTechnicalPause.SetActive(true);
        RedPaulseOnLine();
        OfficialTechnicalPause.SetActive(true);
        OfficialTechnicalPause.GetComponent<OfficalPause>().OnLine();
        BlueTechnicalPause.SetActive(true);
        BluePaulseOnLine();
        ResetBattle.gameObject.SetActive(true);
        Prepare.gameObject.SetActive(false);
        MoreOperationPanel.GetComponent<MoreOperationPanel>().OnLine();
        ResetBattle.interactable = true;
        SelfCheck.interactable = true;
        SelfCheck.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 28);
        SelfCheck.GetComponentInChildren<TMP_Text>().fontSize = 12;
        Freeze.interactable = true;
        Freeze.GetComponent<RectTransform>().sizeDelta = new Vector2(128, 28);
        Freeze.GetComponentInChildren<TMP_Text>().fontSize = 12;
        BothWarning.interactable = false;
        BothWarning.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, (float)0.5);
        ServerKillAll.interactable = true;
        ServerKillAll.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, (float)1);
        KickOutAll.interactable = false;
        ResetAll.interactable = false;
    }

    /// <summary>
    /// 自检状态
    /// </summary>
    void SelfCheckState()
    {
        // Same as the ready layout, except that SelfCheck cannot be pressed again.
        PrepareState();
        SelfCheck.interactable = false;
    }
    /// <summary>
    /// 冻结状态
    /// </summary>
    void FreezeState()
    {
        // The countdown hides the progress controls and shows the battle panel, but its three
        // result buttons stay disabled until BattleState.
        Pause.SetActive(false);
        SecondaryConfirmation.SetActive(false);
        ProgressControlPanel.SetActive(false);
        BattleValidateControlPanel.SetActive(false);
        BattleControlPanel.SetActive(true);
        MoreOperationPanel.GetComponent<MoreOperationPanel>().OnLine();
        RedDefeat.interactable = false;
        Draw.interactable = false;
        BlueDefeat.interactable = false;

        BothWarning.interactable = false;
        BothWarning.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, (float)0.5);
        ServerKillAll.interactable = false;
        ServerKillAll.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, (float)0.5);
        KickOutAll.interactable = false;
        ResetAll.interactable = false;
    }
    /// <summary>
    /// 比赛开始状态
    /// </summary>
    void BattleState()
    {
        // Built on the countdown layout, after which the result buttons, BothWarning and
        // ServerKillAll are enabled.
        FreezeState();
        RedDefeat.interactable = true;
        Draw.interactable = true;
        BlueDefeat.interactable = true;

        BothWarning.interactable = true;
        BothWarning.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, (float)1);
        ServerKillAll.interactable = true;
        ServerKillAll.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, (float)1);
        KickOutAll.interactable = false;
        ResetAll.interactable = false;
    }

    void BattleValidateState()
    {
        // Settlement starts from the battle layout to reuse its panel setup, then swaps the battle
        // panel for the validate panel and disables the warning and kill buttons again.
        BattleState();
        BattleControlPanel.SetActive(false);
        BattleValidateControlPanel.SetActive(true);
        BothWarning.interactable = false;
        BothWarning.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, (float)0.5);
        ServerKillAll.interactable = false;
        ServerKillAll.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, (float)0.5);
        KickOutAll.interactable = false;
        ResetAll.interactable = false;
    }

    #region 点击事件回调
    /// <summary>
    /// 点击切换更多操作
    /// </summary>
    void OnMoreOperation()
    {
        // The label and panel visibility are set together from the flag, so they stay in step.
        if (isMoreOperation)
        {
            isMoreOperation = false;
            MoreOperation.GetComponentInChildren<TMP_Text>().text = "更多操作";
            MoreOperationPanel.SetActive(false);
        }
        else
        {
            isMoreOperation = true;
            MoreOperation.GetComponentInChildren<TMP_Text>().text = "返回主面板";
            MoreOperationPanel.SetActive(true);
        }
    }
    /// <summary>
    /// 点击进入准备按键
    /// </summary>
    void OnPrepare()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        // Sent at once, with no confirmation step.
        Utility.JudgeSendGMOrder("-pre");
    }
    /// <summary>
    /// 点击进入15S自检
    /// </summary>
    void OnSelfCheck()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        // The dialog is activated first, then Init gives it the prompt and the command it will
        // send on Confirm.
        SecondaryConfirmation.SetActive(true);
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("进入15s自检？", "-check");
    }
    /// <summary>
    /// 进入5S倒数
    /// </summary>
    void OnFreeze()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        SecondaryConfirmation.SetActive(true);
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("进入5s倒计时？", "-start");
    }
    /// <summary>
    /// 重置比赛
    /// </summary>
    void OnResetGame()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        // With progress equal to 6 the reset is sent at once; in any other progress it asks for
        // confirmation first.
        if(App.Instance.progress != 6)
        {
            SecondaryConfirmation.SetActive(true);
            SecondaryConfirmation.GetComponent<OperationConfirm>().Init("重置比赛？", "-free");
        }
        else
        {
            Utility.JudgeSendGMOrder("-free");
        }

    }

    /// <summary>
    /// 红方负
    /// </summary>
    void OnRedDefeat()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        // Result buttons act only when progress is 5 and Utility.CanStopGame agrees; otherwise the
        // click is dropped without feedback.
        if (App.Instance.progress != 5)
        {
            return;
        }
        if (!Utility.CanStopGame())
        {
            return;
        }
        SecondaryConfirmation.SetActive(true);
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("判定红方负？", "-win 1");
    }
    /// <summary>
    /// 平局
    /// </summary>
    void OnDraw()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        if (App.Instance.progress != 5)
        {
            return;
        }
        if (!Utility.CanStopGame())
        {
            return;
        }
        SecondaryConfirmation.SetActive(true);
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("异常终止比赛？", "-win 2");
    }
    /// <summary>
    /// 蓝方负
    /// </summary>
    void OnBlueDefeat()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        if (App.Instance.progress != 5)
        {
            return;
        }
        if (!Utility.CanStopGame())
        {
            return;
        }
        SecondaryConfirmation.SetActive(true);
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("判定蓝方负？", "-win 0");
    }
    /// <summary>
    /// 双方警告
    /// </summary>
    void OnBothWarning()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        // Sent at once, with no confirmation step.
        Utility.JudgeSendGMOrder("-warning both 1 0");
    }
    /// <summary>
    /// 罚下所有机器人
    /// </summary>
    void OnServerKillAll()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        SecondaryConfirmation.SetActive(true);
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("罚下所有机器人？", "-killall -1");
    }
    /// <summary>
    /// 踢出场上所有机器人
    /// </summary>
    void OnKickOutAll()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        SecondaryConfirmation.SetActive(true);
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("踢出所有机器人？", "-kickall -1");
    }
    /// <summary>
    /// 重置所有机器人
    /// </summary>
    void OnResetAll()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        SecondaryConfirmation.SetActive(true);
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("重置所有机器人？", "-reliveall -1");
        // Logged when the dialog opens, before the judge confirms or cancels.
        Debuger.Log(DebugLogEnum.JUDGE, string.Format("重置所有"));
    }
    /// <summary>
    /// 自动官方暂停
    /// </summary>
    void AutoPause()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        // Called from Update during READY; this plain -pause carries no side or type arguments.
        Utility.JudgeSendGMOrder("-pause");
    }
    /// <summary>
    /// 自动异常暂停
    /// </summary>
    void AutoExceptionPause()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        // Called from Update during self-check while an exception is flagged and not ignored.
        Utility.JudgeSendGMOrder("-pause 2 4");
    }
    /// <summary>
    /// 红方暂停下线
    /// </summary>
    void RedPaulseOffLine()
    {
        // This and the next three helpers forward to the TechnicalPause component on each side's
        // widget.
        RedTechnicalPause.GetComponent<TechnicalPause>().OffLine();
    }
    /// <summary>
    /// 红方暂停上线
    /// </summary>
    void RedPaulseOnLine()
    {
        RedTechnicalPause.GetComponent<TechnicalPause>().OnLine();
       
    }
    /// <summary>
    /// 蓝方暂停下线
    /// </summary>
    void BluePaulseOffLine()
    {
        BlueTechnicalPause.GetComponent<TechnicalPause>().OffLine();
    }
    /// <summary>
    /// 蓝方暂停上线
    /// </summary>
    void BluePaulseOnLine()
    {
        BlueTechnicalPause.GetComponent<TechnicalPause>().OnLine();
      
    }
    #endregion
}
