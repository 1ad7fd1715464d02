/*
 * Drives one team's flycat icon in the device control panel. Each frame it greys out or fills in
 * the icon, status and battery from App.Instance.flycats[teamId], depending on the login time and
 * the online flag. A left click opens that team's detail panel through the parent
 * EnvDeviceControlPanel. A right click toggles a small panel whose Stop and Recycle buttons send
 * -flycat GM orders. Init sets the team and must run before Start, since Start reads teamId only
 * once to pick the icon and names.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Flycat : MonoBehaviour, IPointerClickHandler
{
    GameObject RightClickPanel;
    private Image icon;
    private TextMeshProUGUI Name;
    private TextMeshProUGUI EnvName;
    private TextMeshProUGUI flycat_status;
    private TextMeshProUGUI flycat_battery;
    private Button OpenPanel;
    private Button StopBtn;
    private Button RecycleBtn;
    private Button Close;
    private EnvDeviceControlPanel envDeviceControl;
    /// <summary>
    /// Starts at 0 until Init runs; 0 is shown as red and any other value as blue.
    /// </summary>
    private int teamId;
    [HideInInspector]
    public UnityEvent rightClick;
    // Start is called before the first frame update
    void Start()
    {
        rightClick = new UnityEvent();
        RightClickPanel = transform.Find("RightClickPanel").gameObject;
        flycat_status = transform.Find("state").GetComponent<TextMeshProUGUI>();
        flycat_battery = transform.Find("battery").GetComponent<TextMeshProUGUI>();
        Name = transform.Find("name").GetComponent<TextMeshProUGUI>();
        EnvName = RightClickPanel.transform.Find("EnvName").GetComponent<TextMeshProUGUI>();
        icon = transform.Find("icon").GetComponent<Image>();
        OpenPanel = transform.GetComponent<Button>();
        StopBtn = RightClickPanel.transform.Find("StopBtn").GetComponent<Button>();
        RecycleBtn = RightClickPanel.transform.Find("RecycleBtn").GetComponent<Button>();
        Close = RightClickPanel.transform.Find("Close").GetComponent<Button>();
        icon.sprite = teamId == 0 ? SpriteManager.Get("ServerUI_RedFlycat") : SpriteManager.Get("ServerUI_BlueFlycat");
        Name.text = teamId == 0 ? "红飞猫" : "蓝飞猫";
        EnvName.text = teamId == 0 ? "红飞猫" : "蓝飞猫";
        OpenPanel.onClick.AddListener(OnOpenPanel);
        rightClick.AddListener(ButtonRightClick);
        StopBtn.onClick.AddListener(OnStop);
        RecycleBtn.onClick.AddListener(OnRecycle);
        Close.onClick.AddListener(OnCloseRightPanel);
        envDeviceControl = transform.parent.GetComponent<EnvDeviceControlPanel>();
    }
    /// <summary>
    /// Only right clicks are handled here; left clicks reach OnOpenPanel through the Button on the
    /// same object.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            Debuger.Log(DebugLogEnum.JUDGE, "右键飞猫面板按钮点击");
            rightClick.Invoke();
        }
    }
    private void ButtonRightClick()
    {
        //离线状态不能开启
        if (App.Instance.app_login_time <= 0 || App.Instance.flycats[teamId].online != 1) return;
        // The toggle is skipped while offline, meaning before login (app_login_time <= 0) or when
        // the online byte is not 1.
        if (RightClickPanel.activeSelf)
        {
            RightClickPanel.SetActive(false);
        }
        else
        {
            RightClickPanel.SetActive(true);
        }
    }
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
        if (App.Instance.app_login_time <= 0 || App.Instance.flycats[teamId].online != 1) return;
        // Sends the command code as a number, so a stop for team 1 becomes '-flycat 1 3'.
        Utility.JudgeSendGMOrder($"-flycat {teamId} {(byte)FlycatStatusEnum.FlyCatStop}");
        RightClickPanel.SetActive(false);
    }
    private void OnRecycle()
    {
        //离线状态不能开启
        if (App.Instance.app_login_time <= 0 || App.Instance.flycats[teamId].online != 1) return;
        Utility.JudgeSendGMOrder($"-flycat {teamId} {(byte)FlycatStatusEnum.FlyCatRecycling}");
        RightClickPanel.SetActive(false);
    }
    private void OnOpenPanel()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.flycats[teamId].online != 1) return;
        // Left clicks are ignored while the right-click panel is open; otherwise all device panels
        // close before this team's panel opens.
        if (RightClickPanel.activeSelf) return;
        envDeviceControl.CloseAllPanel();
        if (teamId == 0)
        {
            envDeviceControl.RedFlycatPanel.gameObject.SetActive(true);
        }
        else
        {
            envDeviceControl.BlueFlycatPanel.gameObject.SetActive(true);
        }


    }
    // Update is called once per frame
    private void Update()
    {
        // A team of -1 skips all per-frame updates.
        if (teamId == -1) return;
        if (App.Instance.app_login_time <= 0 || App.Instance.flycats[teamId].online != 1)
        {
            // Runs every frame while offline, so the detail panel and the right-click panel stay
            // hidden even if opened elsewhere.
            UpdateOffline();
        }
        else
        {
            UpdateOnline();
        }
    }
    public void Init(int _team_id)
    {
        teamId = _team_id;
    }
    private void UpdateOffline()
    {
        OpenPanel.interactable = false;
        icon.color = new Color(1, 1, 1, 0.3f);
        Name.gameObject.SetActive(false);
        flycat_status.text = "";
        flycat_battery.text = "";
        RightClickPanel.SetActive(false);
        if (teamId == 0)
        {
            envDeviceControl.RedFlycatPanel.gameObject.SetActive(false);
        }
        else
        {
            envDeviceControl.BlueFlycatPanel.gameObject.SetActive(false);
        }
    }
    private void UpdateOnline()
    {
        OpenPanel.interactable = true;
        icon.color = new Color(1, 1, 1, 1);
        Name.gameObject.SetActive(true);
        // Work states missing from the lookup show '-'.
        if (FlycatStatus.status_str.ContainsKey(App.Instance.flycats[teamId].work_state))
        {
            flycat_status.text = FlycatStatus.status_str[App.Instance.flycats[teamId].work_state];
        }
        else
        {
            flycat_status.text = "-";
        }
        // The battery byte is appended as a plain number followed by a percent sign.
        flycat_battery.text = "电量：" + App.Instance.flycats[teamId].battery + "%";
    }
}
