/*
 * Drives the referee's extra match-control panel. InitGameObject looks up every button, input
 * field and pause sub-panel, then wires each click to a handler. OnGameProgressNotify maps the
 * reported game progress to one of the state methods. Those methods make buttons usable or not,
 * dim or brighten some labels, and put the red, blue and official pause panels on or off line.
 * Click handlers check App.Instance login time, and sometimes progress, before sending a GM order
 * through Utility.JudgeSendGMOrder or opening the shared SecondaryConfirmation panel with a prompt
 * and an order string.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
/*
  场内更多控制按钮所在面板
 */
public class MoreOperationPanel : MonoBehaviour
{
    //-主控程序操作区
    //  -进度控制面板
    private GameObject MProgressControlPanel;
    //  -金币加减面板
    private GameObject MoneyControl;
    //  -红方策略暂停面板
    private GameObject MRedTechnicalPause;
    //  -官方暂停面板
    private GameObject MOfficialTechnicalPause;
    //  -蓝方策略暂停面板
    private GameObject MBlueTechnicalPause;
    //  -二次确认
    private GameObject SecondaryConfirmation;
    //  -重置比赛，通知Player回到自由态
    private Button MResetGame;
    //  -比赛准备，允许Player进入准备态
    private Button MPrepare;
    //  -自检，允许Player进入自检态
    private Button MSelfCheck;
    //  -比赛开始，允许Player进入比赛状态
    private Button MFreeze;
    //  -红方负
    private Button MRedDefeat;
    //  -平局
    private Button MDraw;
    //  -蓝方负
    private Button MBlueDefeat;
    //  -双方警告
    private Button MBothWarning;
    //  -罚下所有机器人
    private Button MServerKillAll;
    //  -踢出所有机器人
    private Button MKickOutAll;
    //  -重置所有机器人
    private Button MResetAll;
    //  -红方金币加减
    private TMP_InputField RedAddMoneyNum;
    //  -蓝方金币
    private TMP_InputField BlueAddMoneyNum;
    //  -红方加金币
    private Button RedAddMoney;
    //  -蓝方加金币
    private Button BlueAddMoney;

    void Start()
    {
    }
    void OnDestroy()
    {

    }
    void Update()
    {

    }

    /// <summary>
    /// Must run before OnGameProgressNotify, OnLine, OffLine or any click, because Start is empty
    /// and every field stays null until this sets it. SecondaryConfirmation is found beside this
    /// panel, under the parent. The pause panels and progress buttons are under
    /// MProgressControlPanel, and the warning, kill, kick and reset-all buttons sit directly under
    /// this object. A missing child throws here. Calling this again adds a second listener to each
    /// button, so one click would then run its handler twice.
    /// </summary>
    public virtual void InitGameObject()
    {
        SecondaryConfirmation = transform.parent.Find("SecondaryConfirmation").gameObject;

        MProgressControlPanel = transform.Find("MProgressControlPanel").gameObject;
        MoneyControl = transform.Find("MoneyControl").gameObject;

        MRedTechnicalPause = MProgressControlPanel.transform.Find("MRedTechnicalPause").gameObject;
        // The red pause panel is given id 0, the blue one 1 and the official one 2; OfficalPause
        // only sends its order when its id is 2.
        MRedTechnicalPause.GetComponent<TechnicalPause>().Init(0);
        MOfficialTechnicalPause = MProgressControlPanel.transform.Find("MOfficialTechnicalPause").gameObject;
        MOfficialTechnicalPause.GetComponent<OfficalPause>().Init(2);
        MBlueTechnicalPause = MProgressControlPanel.transform.Find("MBlueTechnicalPause").gameObject;
        MBlueTechnicalPause.GetComponent<TechnicalPause>().Init(1);
        MResetGame = MProgressControlPanel.transform.Find("MResetGame").GetComponent<Button>();
        MPrepare = MProgressControlPanel.transform.Find("MPrepare").GetComponent<Button>();
        MSelfCheck = MProgressControlPanel.transform.Find("MSelfCheck").GetComponent<Button>();
        MFreeze = MProgressControlPanel.transform.Find("MFreeze").GetComponent<Button>();
        MRedDefeat = MProgressControlPanel.transform.Find("MRedDefeat").GetComponent<Button>();
        MDraw = MProgressControlPanel.transform.Find("MDraw").GetComponent<Button>();
        MBlueDefeat = MProgressControlPanel.transform.Find("MBlueDefeat").GetComponent<Button>();
        //  -双方警告
        MBothWarning = transform.Find("MBothWarning").GetComponent<Button>();
        //  -罚下所有机器人
        MServerKillAll = transform.Find("MServerKillAll").GetComponent<Button>();
        //  -踢出所有机器人
        MKickOutAll = transform.Find("MKickOutAll").GetComponent<Button>();
        //  -重置所有机器人
        MResetAll = transform.Find("MResetAll").GetComponent<Button>();

        RedAddMoneyNum = MoneyControl.transform.Find("RedAddMoneyNum").GetComponent<TMP_InputField>();
        BlueAddMoneyNum = MoneyControl.transform.Find("BlueAddMoneyNum").GetComponent<TMP_InputField>();
        RedAddMoney = MoneyControl.transform.Find("RedAddMoney").GetComponent<Button>();
        BlueAddMoney = MoneyControl.transform.Find("BlueAddMoney").GetComponent<Button>();
        // DecimalNumber limits typing to decimal numbers before OnRedAddMoney and OnBlueAddMoney
        // parse the text; those handlers still check for empty text and failed parses.
        RedAddMoneyNum.contentType = TMP_InputField.ContentType.DecimalNumber;
        BlueAddMoneyNum.contentType = TMP_InputField.ContentType.DecimalNumber;

        // Listeners are attached only after every lookup above has succeeded.
        InitButtonCallback();
    }

    /// <summary>
    /// Only hides the money panel: its buttons stay wired, and the state methods still toggle their
    /// interactable flag.
    /// </summary>
    protected void HideAddMoneyPanel()
    {
        MoneyControl.SetActive(false);
    }

    private void InitButtonCallback()
    {
        MResetGame.onClick.AddListener(OnResetGame);
        MPrepare.onClick.AddListener(OnMPrepare);
        MSelfCheck.onClick.AddListener(OnMSelfCheck);
        MFreeze.onClick.AddListener(OnMFreeze);
        MRedDefeat.onClick.AddListener(OnMRedDefeat);
        MDraw.onClick.AddListener(OnMDraw);
        MBlueDefeat.onClick.AddListener(OnMBlueDefeat);
        MBothWarning.onClick.AddListener(OnMBothWarning);
        MServerKillAll.onClick.AddListener(OnMServerKillAll);
        MKickOutAll.onClick.AddListener(OnMKickOutAll);
        MResetAll.onClick.AddListener(OnMResetAll);
        RedAddMoney.onClick.AddListener(OnRedAddMoney);
        BlueAddMoney.onClick.AddListener(OnBlueAddMoney);
    }

    /// <summary>
    /// Matches ev.curProgress against six GameProgress values. A value outside those cases matches
    /// nothing, so the buttons keep whatever state the previous notification set.
    /// </summary>
    public void OnGameProgressNotify(GameProgressNotify ev)
    {
        int value = ev.curProgress;
        switch (value)
        {
            case (int)GameProgress.Free:
                FreeState();
                break;
            case (int)GameProgress.Prepare:
                PrepareState();
                break;
            case (int)GameProgress.SelfCheck:
                SelfCheckState();
                break;
            case (int)GameProgress.Freeze:
                FreezeState();
                break;
            case (int)GameProgress.Battle:
                BattleState();
                break;
            case (int)GameProgress.BattleValidate:
                BattleValidateState();
                break;
        }
    }

    /// <summary>
    /// 自由
    /// </summary>
    private void FreeState()
    {
        // 重置比赛,允许
        MResetGame.interactable = true;

        // 比赛准备,允许
        MPrepare.interactable = true;
        // Label alpha is 0.95 or 1 when the button is usable and 0.5 when it is not. Only the
        // MPrepare, MBothWarning and MServerKillAll labels are recolored; every other label keeps
        // its color in all states.
        MPrepare.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.95f);

        // 自检,允许
        MSelfCheck.interactable = true;

        // 比赛开始,允许
        MFreeze.interactable = true;

        // 红方负,禁止
        MRedDefeat.interactable = false;

        // 平局,禁止
        MDraw.interactable = false;

        // 蓝方负,禁止
        MBlueDefeat.interactable = false;

        // 双方警告,禁止
        MBothWarning.interactable = false;
        // In the free state the three result buttons and the both-sides warning are off, and all
        // three pause panels go off line. Kick-out-all and reset-all are allowed here, unlike in
        // prepare, self-check and battle.
        MBothWarning.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5f);

        // 罚下所有机器人,允许
        MServerKillAll.interactable = true;
        // Kill-all stays usable and at full brightness in free, prepare, self-check and battle.
        // Only OffLine, and the freeze and battle-validate states that call it, disable and dim
        // it.
        MServerKillAll.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 1f);

        // 踢出所有机器人,允许
        MKickOutAll.interactable = true;

        // 重置所有机器人,允许
        MResetAll.interactable = true;

        // 红方加金币，允许
        RedAddMoney.interactable = true;

        // 蓝方加金币，允许
        BlueAddMoney.interactable = true;

        // 红方暂停,离线
        RedPaulseOffLine();
        // 蓝方暂停,离线
        BluePaulseOffLine();
        // 官方暂停,离线
        MOfficialTechnicalPause.GetComponent<OfficalPause>().OffLine();
    }

    /// <summary>
    /// 准备
    /// </summary>
    private void PrepareState()
    {
        // 重置比赛,允许
        MResetGame.interactable = true;

        // 比赛准备,允许
        MPrepare.interactable = true;
        // Prepare differs from free in two ways: kick-out-all and reset-all are disabled, and all
        // three pause panels are put on line.
        MPrepare.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.95f);

        // 自检,允许
        MSelfCheck.interactable = true;

        // 比赛开始,允许
        MFreeze.interactable = true;

        // 红方负,禁止
        MRedDefeat.interactable = false;

        // 平局,禁止
        MDraw.interactable = false;

        // 蓝方负,禁止
        MBlueDefeat.interactable = false;

        // 双方警告,禁止
        MBothWarning.interactable = false;
        MBothWarning.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5f);

        // 罚下所有机器人,允许
        MServerKillAll.interactable = true;
        MServerKillAll.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 1f);

        // 踢出所有机器人,禁止
        MKickOutAll.interactable = false;

        // 重置所有机器人,禁止
        MResetAll.interactable = false;

        // 红方加金币，允许
        RedAddMoney.interactable = true;

        // 蓝方加金币，允许
        BlueAddMoney.interactable = true;

        // 红方暂停,在线
        RedPaulseOnLine();
        // 蓝方暂停,在线
        BluePaulseOnLine();
        // 官方暂停,在线
        MOfficialTechnicalPause.GetComponent<OfficalPause>().OnLine();
    }
    /// <summary>
    /// Same as prepare, except that the prepare and self-check buttons are disabled and the prepare
    /// label is dimmed; the pause panels stay on line.
    /// </summary>
    private void SelfCheckState()
    {
        // 重置比赛,允许
        MResetGame.interactable = true;

        // 比赛准备,禁止
        MPrepare.interactable = false;
        MPrepare.GetComponentInChildren<TMP_Text>().color = new Color(1,1,1,0.5f);

        // 自检,禁止
        MSelfCheck.interactable = false;

        // 比赛开始,允许
        MFreeze.interactable = true;

        // 红方负,禁止
        MRedDefeat.interactable = false;

        // 平局,禁止
        MDraw.interactable = false;

        // 蓝方负,禁止
        MBlueDefeat.interactable = false;

        // 双方警告,禁止
        MBothWarning.interactable = false;
        MBothWarning.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5f);

        // 罚下所有机器人,允许
        MServerKillAll.interactable = true;
        MServerKillAll.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 1f);

        // 踢出所有机器人,禁止
        MKickOutAll.interactable = false;

        // 重置所有机器人,禁止
        MResetAll.interactable = false;

        // 红方加金币，允许
        RedAddMoney.interactable = true;

        // 蓝方加金币，允许
        BlueAddMoney.interactable = true;

        // 红方暂停,在线
        RedPaulseOnLine();
        // 蓝方暂停,在线
        BluePaulseOnLine();
        // 官方暂停,在线
        MOfficialTechnicalPause.GetComponent<OfficalPause>().OnLine();
    }
    /// <summary>
    /// Disables everything through OffLine, including the pause panels, then re-enables only reset
    /// and the two money buttons. The order matters: calling OffLine last would switch those three
    /// off again.
    /// </summary>
    private void FreezeState()
    {
        OffLine();
        // 重置比赛,允许
        MResetGame.interactable = true;

        // 红方加金币，允许
        RedAddMoney.interactable = true;

        // 蓝方加金币，允许
        BlueAddMoney.interactable = true;
    }
    /// <summary>
    /// During battle the preparation controls are off, and the three result buttons and the
    /// both-sides warning come on. The pause panels go off line, as in the free state.
    /// </summary>
    private void BattleState()
    {
        // 重置比赛,禁止
        MResetGame.interactable = false;

        // 比赛准备,禁止
        MPrepare.interactable = false;
        MPrepare.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5f);

        // 自检,禁止
        MSelfCheck.interactable = false;

        // 比赛开始,禁止
        MFreeze.interactable = false;

        // 红方负,允许
        MRedDefeat.interactable = true;

        // 平局,允许
        MDraw.interactable = true;

        // 蓝方负,允许
        MBlueDefeat.interactable = true;

        // 双方警告,允许
        MBothWarning.interactable = true;
        MBothWarning.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 1f);

        // 罚下所有机器人,允许
        MServerKillAll.interactable = true;
        MServerKillAll.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 1f);

        // 踢出所有机器人,禁止
        MKickOutAll.interactable = false;

        // 重置所有机器人,禁止
        MResetAll.interactable = false;

        // 红方加金币，允许
        RedAddMoney.interactable = true;

        // 蓝方加金币，允许
        BlueAddMoney.interactable = true;

        // 红方暂停,离线
        RedPaulseOffLine();
        // 蓝方暂停,离线
        BluePaulseOffLine();
        // 官方暂停,离线
        MOfficialTechnicalPause.GetComponent<OfficalPause>().OffLine();
    }
    /// <summary>
    /// Battle validation uses exactly the freeze layout.
    /// </summary>
    private void BattleValidateState()
    {
        FreezeState();
    }
    /// <summary>
    /// 全阶段全离线
    /// </summary>
    public void OffLine()
    {
        // 重置比赛,禁止
        MResetGame.interactable = false;

        // 比赛准备,禁止
        MPrepare.interactable = false;
        // Public, so callers can lock the whole panel. Every button becomes non-interactable, the
        // three recolored labels drop to alpha 0.5, and all pause panels go off line.
        MPrepare.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5f);

        // 自检,禁止
        MSelfCheck.interactable = false;

        // 比赛开始,禁止
        MFreeze.interactable = false;

        // 红方负,禁止
        MRedDefeat.interactable = false;

        // 平局,禁止
        MDraw.interactable = false;

        // 蓝方负,禁止
        MBlueDefeat.interactable = false;

        // 双方警告,禁止
        MBothWarning.interactable = false;
        MBothWarning.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5f);

        // 罚下所有机器人,禁止
        MServerKillAll.interactable = false;
        MServerKillAll.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5f);

        // 踢出所有机器人,禁止
        MKickOutAll.interactable = false;

        // 重置所有机器人,禁止
        MResetAll.interactable = false;

        // 红方加金币，禁止
        RedAddMoney.interactable = false;

        // 蓝方加金币，禁止
        BlueAddMoney.interactable = false;

        // 红方暂停,离线
        RedPaulseOffLine();
        // 蓝方暂停,离线
        BluePaulseOffLine();
        // 官方暂停,离线
        MOfficialTechnicalPause.GetComponent<OfficalPause>().OffLine();
    }
    /// <summary>
    /// 全阶段全在线
    /// </summary>
    public void OnLine()
    {
        // 重置比赛,允许
        MResetGame.interactable = true;

        // 比赛准备,允许
        MPrepare.interactable = true;
        // Mirror of OffLine: every button is usable, the recolored labels are brightened and the
        // pause panels go on line, whatever the current progress.
        MPrepare.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.95f);

        // 自检,允许
        MSelfCheck.interactable = true;

        // 比赛开始,允许
        MFreeze.interactable = true;

        // 红方负,允许
        MRedDefeat.interactable = true;

        // 平局,允许
        MDraw.interactable = true;

        // 蓝方负,允许
        MBlueDefeat.interactable = true;

        // 双方警告,允许
        MBothWarning.interactable = true;
        MBothWarning.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 1f);

        // 罚下所有机器人,允许
        MServerKillAll.interactable = true;
        MServerKillAll.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 1f);

        // 踢出所有机器人,允许
        MKickOutAll.interactable = true;

        // 重置所有机器人,允许
        MResetAll.interactable = true;

        // 红方加金币，允许
        RedAddMoney.interactable = true;

        // 蓝方加金币，允许
        BlueAddMoney.interactable = true;

        // 红方暂停,在线
        RedPaulseOnLine();
        // 蓝方暂停,在线
        BluePaulseOnLine();
        // 官方暂停,在线
        MOfficialTechnicalPause.GetComponent<OfficalPause>().OnLine();
    }
    /// <summary>
    /// Every handler first returns silently while App.Instance.app_login_time is zero or less, so
    /// clicks do nothing until it is positive.
    /// </summary>
    private void OnResetGame()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }

        // Outside battle validation, reset goes through the confirmation panel with the order
        // "-free". During battle validation the same order is sent at once, with no confirmation.
        if (App.Instance.progress != (int)GameProgress.BattleValidate)
        {
            SecondaryConfirmation.SetActive(true);
            SecondaryConfirmation.GetComponent<OperationConfirm>().Init("重置比赛？", "-free");
        }
        else
        {
            Utility.JudgeSendGMOrder("-free");
        }
    }

    private void OnMPrepare()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }

        // Prepare is sent directly, with no confirmation step.
        Utility.JudgeSendGMOrder("-pre");

    }
    private void OnMSelfCheck()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        // Activating SecondaryConfirmation and calling Init with a prompt and an order string is
        // the shared pattern for actions that need a second step. This handler only prepares the
        // panel and sends nothing itself.
        SecondaryConfirmation.SetActive(true);
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("进入15s自检？", "-check");
    }
    private void OnMFreeze()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        SecondaryConfirmation.SetActive(true);
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("进入5s倒计时？", "-start");
    }
    private void OnMRedDefeat()
    {
        // Result buttons act only while progress is exactly Battle, even if the button is
        // interactable, and only when Utility.CanStopGame returns true.
        if (App.Instance.app_login_time <= 0 || App.Instance.progress != (int)GameProgress.Battle)
        {
            return;
        }
        if (!Utility.CanStopGame())
        {
            return;
        }

        SecondaryConfirmation.SetActive(true);
        // Red defeat passes "-win 1", draw passes "-win 2" and blue defeat passes "-win 0" to the
        // confirmation panel.
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("判定红方负？", "-win 1");
    }
    private void OnMDraw()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.progress != (int)GameProgress.Battle)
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
    private void OnMBlueDefeat()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.progress != (int)GameProgress.Battle)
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
    private void OnMBothWarning()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        // The both-sides warning is sent immediately with the fixed order "-warning both 1 0". Its
        // only guard is the login check; progress is not checked.
        Utility.JudgeSendGMOrder("-warning both 1 0");
    }
    private void OnMServerKillAll()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        SecondaryConfirmation.SetActive(true);
        // Kill-all, kick-all and reset-all each pass their order, with the argument -1, through
        // the confirmation panel.
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("罚下所有机器人？", "-killall -1");
    }
    private void OnMKickOutAll()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        SecondaryConfirmation.SetActive(true);
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("踢出所有机器人？", "-kickall -1");
    }
    private void OnMResetAll()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        SecondaryConfirmation.SetActive(true);
        SecondaryConfirmation.GetComponent<OperationConfirm>().Init("重置所有机器人？", "-reliveall -1");
        // This log line runs as soon as the confirmation panel opens, before any choice is made on
        // it.
        Debuger.Log(DebugLogEnum.JUDGE, "重置所有");
    }
    private void OnRedAddMoney()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        // Empty input is ignored without a log. Text that float.TryParse rejects is logged as a
        // warning. Both cases return without sending.
        if (string.IsNullOrEmpty(RedAddMoneyNum.text))
        {
            return;
        }
        if (float.TryParse(RedAddMoneyNum.text, out float value) == false)
        {
            Debuger.Warning(DebugLogEnum.JUDGE, "红方金币增加文本转成float失败,文本为:{0}", RedAddMoneyNum.text);
            return;
        }
        // The parsed float is passed with the format "-addmoney 0 {0}"; for the input 12.5 the
        // value passed is 12.5. The blue handler is the same but uses 1 as the second token.
        Utility.JudgeSendGMOrder("-addmoney 0 {0}", value);
    }
    private void OnBlueAddMoney()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        if (string.IsNullOrEmpty(BlueAddMoneyNum.text))
        {
            return;
        }
        if (float.TryParse(BlueAddMoneyNum.text, out float value) == false)
        {
            Debuger.Warning(DebugLogEnum.JUDGE, "蓝方金币增加文本转成float失败,文本为:{0}", BlueAddMoneyNum.text);
            return;
        }
        Utility.JudgeSendGMOrder("-addmoney 1 {0}", value);
    }
    /// <summary>
    /// 红方 暂停离线
    /// </summary>
    private void RedPaulseOffLine()
    {
        // Each of these four helpers calls GetComponent for TechnicalPause on every call instead
        // of using a cached reference.
        MRedTechnicalPause.GetComponent<TechnicalPause>().OffLine();
    }
    /// <summary>
    /// 红方 暂停在线
    /// </summary>
    private void RedPaulseOnLine()
    {
        MRedTechnicalPause.GetComponent<TechnicalPause>().OnLine();
    }
    /// <summary>
    /// 蓝方 暂停离线
    /// </summary>
    private void BluePaulseOffLine()
    {
        MBlueTechnicalPause.GetComponent<TechnicalPause>().OffLine();
    }
    /// <summary>
    /// 蓝方 暂停在线
    /// </summary>
    private void BluePaulseOnLine()
    {
        MBlueTechnicalPause.GetComponent<TechnicalPause>().OnLine();
    }
}
