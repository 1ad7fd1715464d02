/*
 * Shows one team's flycat status in a detail window and turns each of its nine command buttons
 * into a '-flycat <team> <code>' GM order. A command is dropped unless the app is logged in and
 * that flycat reports online. Init must set the team before the panel updates, since teamId starts
 * at -1 and Update uses it every frame to index App.Instance.flycats.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class FlycatPanel : MonoBehaviour
{
    private TextMeshProUGUI flycat_name;
    private TextMeshProUGUI flycat_status;
    private TextMeshProUGUI flycat_battery;
    private Button Dock;
    private Button Undock;
    private Button Up;
    private Button Down;
    private Button GoMid;
    private Button GoSide;
    private Button Reset;
    private Button Recycle;
    private Button Stop;
    private Button Close;
    /// <summary>
    /// Holds -1 until Init sets a team; Update indexes App.Instance.flycats with it.
    /// </summary>
    private int teamId = -1;
    // Start is called before the first frame update
    void Start()
    {
        flycat_name = transform.Find("Title").GetComponent<TextMeshProUGUI>();
        flycat_status = transform.Find("statusValue").GetComponent<TextMeshProUGUI>();
        flycat_battery = transform.Find("batteryValue").GetComponent<TextMeshProUGUI>();
        Dock = transform.Find("Dock").GetComponent<Button>();
        Undock = transform.Find("Undock").GetComponent<Button>();
        Up = transform.Find("Up").GetComponent<Button>();
        Down = transform.Find("Down").GetComponent<Button>();
        GoMid = transform.Find("GoMid").GetComponent<Button>();
        GoSide = transform.Find("GoSide").GetComponent<Button>();
        Reset = transform.Find("Reset").GetComponent<Button>();
        Recycle = transform.Find("Recycle").GetComponent<Button>();
        Stop = transform.Find("Stop").GetComponent<Button>();
        Close = transform.Find("Close").GetComponent<Button>();
        Dock.onClick.AddListener(OnDock);
        Undock.onClick.AddListener(OnUndock);
        Up.onClick.AddListener(OnUp);
        Down.onClick.AddListener(OnDown);
        GoMid.onClick.AddListener(OnGoMid);
        GoSide.onClick.AddListener(OnGoSide);
        Reset.onClick.AddListener(OnReset);
        Recycle.onClick.AddListener(OnRecycle);
        Stop.onClick.AddListener(OnStop);
        Close.onClick.AddListener(OnClose);


    }
    /// <summary>
    /// Closing only hides the panel; listeners and team stay for the next time it is opened.
    /// </summary>
    private void OnClose()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Same rule as the flycat icon: logged in, and the online byte equal to 1.
    /// </summary>
    private bool CheckEnable()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.flycats[teamId].online != 1) return false;
        return true;
    }
    /// <summary>
    /// Public, and unlike the button handlers it does not check CheckEnable; cmd 5 for team 0 sends
    /// '-flycat 0 5'.
    /// </summary>
    public void SendFlycatCmd(int cmd)
    {
        Utility.JudgeSendGMOrder($"-flycat {teamId} {cmd}");
    }
    private void OnStop()
    {
        if (!CheckEnable()) return;
        SendFlycatCmd((int)FlycatStatusEnum.FlyCatStop);
    }
    private void OnRecycle()
    {
        if (!CheckEnable()) return;
        SendFlycatCmd((int)FlycatStatusEnum.FlyCatRecycling);
    }
    private void OnReset()
    {
        if (!CheckEnable()) return;
        SendFlycatCmd((int)FlycatStatusEnum.FlyCatReseting);
    }
    private void OnGoSide()
    {
        if (!CheckEnable()) return;
        SendFlycatCmd((int)FlycatStatusEnum.FlyCatGoSiding);
    }
    private void OnGoMid()
    {
        if (!CheckEnable()) return;
        // The GoMid button sends the FlyCatGoLanding code.
        SendFlycatCmd((int)FlycatStatusEnum.FlyCatGoLanding);
    }
    private void OnDown()
    {
        if (!CheckEnable()) return;
        SendFlycatCmd((int)FlycatStatusEnum.FlyCatDowning);
    }
    private void OnUp()
    {
        if (!CheckEnable()) return;
        SendFlycatCmd((int)FlycatStatusEnum.FlyCatUping);
    }
    private void OnUndock()
    {
        if (!CheckEnable()) return;
        SendFlycatCmd((int)FlycatStatusEnum.FlyCatUnDocking);
    }
    private void OnDock()
    {
        if (!CheckEnable()) return;
        SendFlycatCmd((int)FlycatStatusEnum.FlyCatDocking);
    }
    // Update is called once per frame
    void Update()
    {
        // A team other than 0 or 1 leaves the title text unchanged.
        if (teamId == 0)
        {
            flycat_name.text = "红飞猫";
        }
        else if (teamId == 1)
        {
            flycat_name.text = "蓝飞猫";
        }
        // Unknown work states show '-', as on the flycat icon.
        if (FlycatStatus.status_str.ContainsKey(App.Instance.flycats[teamId].work_state))
        {
            flycat_status.text = FlycatStatus.status_str[App.Instance.flycats[teamId].work_state];
        }
        else
        {
            flycat_status.text = "-";
        }
        // Battery is shown without the '电量' prefix that the icon uses.
        flycat_battery.text = App.Instance.flycats[teamId].battery + "%";
    }

    public void Init(int team_id)
    {
        teamId = team_id;
    }
}
