/*
 * Drives the rune entry of the device control panel for both teams at once. Each frame it shows or
 * hides the red and blue labels depending on the login time and runeInfo[0].connect, and fills the
 * state and arm text from App.Instance.runeInfo. Ring counts arrive separately through network
 * event 10140, which Init subscribes to and OnDestroy unsubscribes from. A left click opens the
 * shared rune panel and queries armor. A right click toggles a panel whose Stop button sends rune
 * GM orders. Init must run before the first Update, which uses the objects it looks up.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class RuneControlItem : MonoBehaviour, IPointerClickHandler
{
    GameObject RightClickPanel;             // 右键面板
    private Button OpenRunePanel;
    private Button StopBtn;
    private Button Close;
    private Image RedRuneImage;
    private Image BlueRuneImage;
    private TextMeshProUGUI RedRunestate;
    private TextMeshProUGUI BlueRunestate;
    private TextMeshProUGUI RedName;
    private TextMeshProUGUI BlueName;
    private TextMeshProUGUI RedRuneBracket;
    private TextMeshProUGUI BlueRuneBracket;
    private TextMeshProUGUI RedRuneRing;
    private TextMeshProUGUI BlueRuneRing;
    private EnvDeviceControlPanel envDeviceControl;

    [HideInInspector]
    public UnityEvent rightClick;
    /// <summary>
    /// Tracks the last seen connection state so RobotLoginHandle runs once per change to online,
    /// not every frame.
    /// </summary>
    private bool online = false;
    public void Init()
    {
        InitGameObject();
        // The handler stays registered until OnDestroy removes it, so each Init call is matched by
        // a single removal.
        App.Instance.ServerUIAddEvent(10140, OnEnergyStateChangeNotify);
    }
    private void OnDestroy()
    {
        App.Instance.RemoveEvent(10140, OnEnergyStateChangeNotify);
    }
    // Update is called once per frame
    void Update()
    {
        // Only runeInfo[0].connect decides the online state, for the red and the blue side alike.
        if (App.Instance.app_login_time <= 0 || App.Instance.runeInfo[0].connect != 1)
        {
            UpdateOffline();
        }
        else
        {
            UpdateOnline();
        }
    }
    private void InitGameObject()
    {
        rightClick = new UnityEvent();
        RightClickPanel = transform.Find("RightClickPanel").gameObject;
        OpenRunePanel = transform.GetComponent<Button>();
        StopBtn = RightClickPanel.transform.Find("StopBtn").GetComponent<Button>();
        Close = RightClickPanel.transform.Find("Close").GetComponent<Button>();
        RedRuneImage = transform.Find("RedRuneImage").GetComponent<Image>();
        BlueRuneImage = transform.Find("BlueRuneImage").GetComponent<Image>();
        RedName = transform.Find("RedName").GetComponent<TextMeshProUGUI>();
        BlueName = transform.Find("BlueName").GetComponent<TextMeshProUGUI>();
        RedRunestate = transform.Find("RedRunestate").GetComponent<TextMeshProUGUI>();
        BlueRunestate = transform.Find("BlueRunestate").GetComponent<TextMeshProUGUI>();
        RedRuneBracket = transform.Find("RedRuneBracket").GetComponent<TextMeshProUGUI>();
        BlueRuneBracket = transform.Find("BlueRuneBracket").GetComponent<TextMeshProUGUI>();
        RedRuneRing = transform.Find("RedRuneRing").GetComponent<TextMeshProUGUI>();
        BlueRuneRing = transform.Find("BlueRuneRing").GetComponent<TextMeshProUGUI>();
        envDeviceControl = transform.parent.GetComponent<EnvDeviceControlPanel>();


        OpenRunePanel.onClick.AddListener(OnOpenRunePanel);
        rightClick.AddListener(ButtonRightClick);
        StopBtn.onClick.AddListener(OnStop);
        Close.onClick.AddListener(OnCloseRightPanel);
    }
    private void UpdateOffline()
    {
        OpenRunePanel.interactable = false;
        RedRuneImage.color = new Color(1, 1, 1, 0.3f);
        BlueRuneImage.color = new Color(1, 1, 1, 0.3f);
        RedName.gameObject.SetActive(false);
        BlueName.gameObject.SetActive(false);
        RedRunestate.gameObject.SetActive(false);
        BlueRunestate.gameObject.SetActive(false);
        RedRuneBracket.gameObject.SetActive(false);
        BlueRuneBracket.gameObject.SetActive(false);
        RedRuneRing.gameObject.SetActive(false);
        BlueRuneRing.gameObject.SetActive(false);
        // While offline, the detail panel and the right-click panel are closed again every frame.
        envDeviceControl.RunePanel.SetActive(false);
        RightClickPanel.SetActive(false);
        online = false;
    }
    private void UpdateOnline()
    {
        OpenRunePanel.interactable = true;
        RedRuneImage.color = Color.white;
        BlueRuneImage.color = Color.white;
        RedName.gameObject.SetActive(true);
        BlueName.gameObject.SetActive(true);
        RedRunestate.gameObject.SetActive(true);
        BlueRunestate.gameObject.SetActive(true);
        RedRuneBracket.gameObject.SetActive(true);
        BlueRuneBracket.gameObject.SetActive(true);
        RedRuneRing.gameObject.SetActive(true);
        BlueRuneRing.gameObject.SetActive(true);

        // State and arm text refresh every frame; ring text changes only when event 10140 arrives.
        UpdateState(0);
        UpdateState(1);
        UpdateRuneBracket(0);
        UpdateRuneBracket(1);
        // The first online frame after start, or after being offline, sends one '-runearmorlife'
        // order; UpdateOffline resets the flag, so a reconnect sends it again.
        if (!online)
        {
            online = true;
            RobotLoginHandle();
        }
    }
    private void RobotLoginHandle()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.runeInfo[0].connect != 1) return;
        Utility.JudgeSendGMOrder("-runearmorlife");
    }
    // 更新状态信息
    private void UpdateState(int teamid)
    {
        string stateStr;
        // Maps the numeric state to a label: 1 and 6 share one label, only 4 and 9 append the
        // runeInfo time, so state 4 with time 30 shows '已激活(小) 30', and codes outside 1 to 11 show
        // '未知状态'.
        switch (App.Instance.runeInfo[teamid].state)
        {
            case 1:
                stateStr = "不可激活";
                break;
            case 7:
                stateStr = "可激活(大)";
                break;
            case 8:
                stateStr = "正在激活(大)";
                break;
            case 9:
                stateStr = "已激活(大) " + App.Instance.runeInfo[teamid].time;
                break;
            case 2:
                stateStr = "可激活(小)";
                break;
            case 3:
                stateStr = "正在激活(小)";
                break;
            case 4:
                stateStr = "已激活(小) " + App.Instance.runeInfo[teamid].time;
                break;
            case 6:
                stateStr = "不可激活";
                break;
            case 5:
                stateStr = "冷却中(小)";
                break;
            case 10:
                stateStr = "冷却中(大)";
                break;
            case 11:
                stateStr = "未激活";
                break;
            default:
                stateStr = "未知状态";
                break;
        }
        // Team 0 writes the red label; any other value writes the blue one.
        if (teamid == 0)
        {
            RedRunestate.text = stateStr;
        }
        else
        {
            BlueRunestate.text = stateStr;
        }
    }
    // 更新灯条信息
    private void UpdateRuneBracket(int teamid)
    {
        if (teamid == 0)
        {
            // The round field is shown as the arm count.
            RedRuneBracket.text = "灯臂：" + App.Instance.runeInfo[teamid].round;
        }
        else
        {
            BlueRuneBracket.text = "灯臂：" + App.Instance.runeInfo[teamid].round;
        }
    }
    // 环数变更通知
    private void OnEnergyStateChangeNotify(RecvProtoEvent ev)
    {
        S1BattleProto2022EnergyStateChangeNotify proto = new S1BattleProto2022EnergyStateChangeNotify();
        // Unpacks the event body; runeId 0 updates red, 1 updates blue, and any other id changes
        // nothing.
        proto.UnPack(ev.header, new ByteBuffer(ev.body));
        if (proto.runeId == 0)
        {
            RedRuneRing.text = "环数：" + proto.RingSum;
        }
        if (proto.runeId == 1)
        {
            BlueRuneRing.text = "环数：" + proto.RingSum;
        }
    }
    // 打开能量机关控制面板
    private void OnOpenRunePanel()
    {
        // Ignored while offline or while the right-click panel is open.
        if (App.Instance.app_login_time <= 0 || App.Instance.runeInfo[0].connect != 1) return;
        if (RightClickPanel.activeSelf) return;
        envDeviceControl.CloseAllPanel();
        envDeviceControl.RunePanel.SetActive(true);
        // Armor data is queried each time the panel is opened.
        envDeviceControl.RunePanel.GetComponent<EnvRunePanel>().QueryRuneArmor();
    }
    // 右键能量机关面板按钮点击
    public void OnPointerClick(PointerEventData eventData)
    {
        // Only right clicks are handled here; left clicks reach OnOpenRunePanel through the Button
        // on the same object.
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            Debuger.Log(DebugLogEnum.JUDGE, "右键能量机关面板按钮点击");
            rightClick.Invoke();
        }
    }
    // 右键能量机关
    private void ButtonRightClick()
    {
        //离线状态不能开启
        if (App.Instance.app_login_time <= 0 || App.Instance.runeInfo[0].connect != 1) return;
        if (RightClickPanel.activeSelf)
        {
            RightClickPanel.SetActive(false);
        }
        else
        {
            RightClickPanel.SetActive(true);
        }
    }

    // 关闭右键面板
    private void OnCloseRightPanel()
    {
        if (RightClickPanel.activeSelf)
        {
            RightClickPanel.SetActive(false);
        }
    }
    private void OnStop()
    {
        //离线状态不能开启
        if (App.Instance.app_login_time <= 0 || App.Instance.runeInfo[0].connect != 1) return;
        // Sends the '-rune {0} {1}' order twice, with arguments 1, 11 and then 2, 11, before
        // closing the panel.
        Utility.JudgeSendGMOrder("-rune {0} {1}", 1, 11);
        Utility.JudgeSendGMOrder("-rune {0} {1}", 2, 11);
        RightClickPanel.SetActive(false);
    }
}
