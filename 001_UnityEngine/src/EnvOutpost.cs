/*
 * Drives the device tile for one team's outpost. Init creates the right-click event, finds the
 * widgets, picks the red icon and name for team 0 or the blue ones otherwise, and sets robot ID 11
 * or 111. Each frame Update reads App.Instance.outpostInfo[teamId] and either dims the tile and
 * closes its panels, or shows the spin status and the team's rebuild count and state from
 * App.Instance.Team. The first online frame after an offline one sends a single order for the
 * outpost's robot ID. A left click opens the team's outpost panel and has it query base armour.
 */
using Game.Web;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Game.Asset;

public class EnvOutpost : MonoBehaviour, IPointerClickHandler
{
    private int teamId = -1;
    private GameObject RightClickPanel;
    private Button OpenOutpostPanel;
    private Image icon;
    private TextMeshProUGUI Name;
    private TextMeshProUGUI EnvName;
    private TextMeshProUGUI status;
    private Button StopBtn;
    private Button Close;

    private TextMeshProUGUI RebuldCount;

    private TextMeshProUGUI RebuldStatus;

    /// <summary>
    /// Robot ID used in every order from this tile; it stays 0 until Init sets 11 or 111.
    /// </summary>
    private int robotid = 0;
    private EnvDeviceControlPanel envDeviceControl;

    [HideInInspector] public UnityEvent rightClick;

    /// <summary>
    /// Records whether the previous frame was online, so the login order is sent only when the
    /// state changes from offline to online. It starts false, so the first online frame also sends
    /// it.
    /// </summary>
    private bool online;

    public void Init(int team_id)
    {
        // Must be created before InitGameObject, because that method adds a listener to it.
        rightClick = new UnityEvent();
        teamId = team_id;
        // Requires the tile to be a direct child of the object that carries EnvDeviceControlPanel.
        envDeviceControl = transform.parent.GetComponent<EnvDeviceControlPanel>();
        InitGameObject();
        icon.sprite = teamId == 0 ? SpriteManager.Get("ServerUI_RedOutpost") : SpriteManager.Get("ServerUI_BlueOutpost");
        Name.text = teamId == 0 ? "红前哨站" : "蓝前哨站";
        EnvName.text = teamId == 0 ? "红前哨站" : "蓝前哨站";

        this.robotid = teamId == 0 ? 11 : 111;
    }

    private void Update()
    {
        if (teamId == -1) return;
        if (App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1)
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
        RightClickPanel = transform.Find("RightClickPanel").gameObject;
        OpenOutpostPanel = transform.GetComponent<Button>();
        StopBtn = RightClickPanel.transform.Find("StopBtn").GetComponent<Button>();
        Close = RightClickPanel.transform.Find("Close").GetComponent<Button>();
        icon = transform.Find("icon").GetComponent<Image>();
        EnvName = RightClickPanel.transform.Find("EnvName").GetComponent<TextMeshProUGUI>();
        Name = transform.Find("name").GetComponent<TextMeshProUGUI>();
        status = transform.Find("status").GetComponent<TextMeshProUGUI>();
        OpenOutpostPanel.onClick.AddListener(OnOpenOutpostPanel);
        rightClick.AddListener(ButtonRightClick);
        StopBtn.onClick.AddListener(OnStop);
        Close.onClick.AddListener(OnCloseRightPanel);
        RebuldCount = transform.Find("rebuild_count").GetComponent<TextMeshProUGUI>();
        RebuldStatus = transform.Find("rebuild_status").GetComponent<TextMeshProUGUI>();
    }

    /// <summary>
    /// Called every offline frame: it keeps this team's outpost panel and the right-click panel
    /// closed and clears the online flag.
    /// </summary>
    private void UpdateOffline()
    {
        OpenOutpostPanel.interactable = false;
        icon.color = new Color(1f, 1f, 1f, 0.3f);
        Name.gameObject.SetActive(false);
        status.gameObject.SetActive(false);
        RightClickPanel.SetActive(false);

        if (teamId == 0)
        {
            envDeviceControl.RedOutpostPanel.SetActive(false);
        }
        else
        {
            envDeviceControl.BlueOutpostPanel.SetActive(false);
        }

        online = false;

        RebuldCount.gameObject.SetActive(false);
        RebuldStatus.gameObject.SetActive(false);
    }

    private void UpdateOnline()
    {
        OpenOutpostPanel.interactable = true;
        icon.color = Color.white;
        Name.gameObject.SetActive(true);
        status.gameObject.SetActive(true);
        RebuldCount.gameObject.SetActive(true);
        RebuldStatus.gameObject.SetActive(true);
        // Codes 1 and 2 are the two spin directions. Each is labelled half or full speed only when
        // the ratio is exactly 0.5 or 1.0, and any other ratio shows the unknown-speed text.
        if (App.Instance.outpostInfo[teamId].status_code == 0)
        {
            status.text = "空闲";
        }
        else if (App.Instance.outpostInfo[teamId].status_code == 1)
        {
            if (App.Instance.outpostInfo[teamId].spin_speed_ratio == 0.5f)
            {
                status.text = "顺时针半速";
            }
            else if (App.Instance.outpostInfo[teamId].spin_speed_ratio == 1.0f)
            {
                status.text = "顺时针满速";
            }
            else
            {
                status.text = "转速未知";
            }
        }
        else if (App.Instance.outpostInfo[teamId].status_code == 2)
        {
            if (App.Instance.outpostInfo[teamId].spin_speed_ratio == 0.5f)
            {
                status.text = "逆时针半速";
            }
            else if (App.Instance.outpostInfo[teamId].spin_speed_ratio == 1.0f)
            {
                status.text = "逆时针满速";
            }
            else
            {
                status.text = "转速未知";
            }
        }
        else if (App.Instance.outpostInfo[teamId].status_code == 3)
        {
            status.text = "复位中";
        }
        else if (App.Instance.outpostInfo[teamId].status_code == 4)
        {
            status.text = "已复位";
        }
        else
        {
            status.text = "状态未知";
        }

        // Sends the login order once for each change from offline to online.
        if (!online)
        {
            online = true;
            RobotLoginHandle();
        }

        online = true;


        // Shows used chances over total: a sum of 3 with 1 left reads 2/3.
        RebuldCount.text = string.Format("重建：{0}/{1}", App.Instance.Team[teamId].teamRebuildOutpostChanceSum - App.Instance.Team[teamId].teamRebuildOutpostChanceLeft,
            App.Instance.Team[teamId].teamRebuildOutpostChanceSum);

        // Any positive rebuild progress in the team marks the outpost as rebuilding; otherwise the
        // label is cleared.
        if (App.Instance.Team[teamId].rebuildProgressMaxInTeam > 0)
        {
            RebuldStatus.text = "重建中";
        }
        else
        {
            RebuldStatus.text = "";
        }
    }

    private void RobotLoginHandle()
    {
        if (teamId == -1) return;
        // Sends the order with this outpost's robot ID, and the guard above means nothing is sent
        // before Init.
        Utility.JudgeSendGMOrder("-amorlife {0}", robotid);
    }

    private void OnOpenOutpostPanel()
    {
        // Ignored while offline or while the right-click panel is open.
        if (App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1 || RightClickPanel.activeSelf) return;
        envDeviceControl.CloseAllPanel();
        if (teamId == 0)
        {
            envDeviceControl.RedOutpostPanel.SetActive(true);
            // The panel is activated first, and then QueryBaseArmor is called on the
            // EnvOutpostPanel of that same panel.
            envDeviceControl.RedOutpostPanel.GetComponent<EnvOutpostPanel>().QueryBaseArmor();
        }
        else
        {
            envDeviceControl.BlueOutpostPanel.SetActive(true);
            envDeviceControl.BlueOutpostPanel.GetComponent<EnvOutpostPanel>().QueryBaseArmor();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            Debuger.Log(DebugLogEnum.JUDGE, $"右键前哨站面板按钮点击");
            rightClick.Invoke();
        }
    }

    private void ButtonRightClick()
    {
        // Toggles the right-click panel, but only while logged in and online.
        if (App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1) return;
        if (RightClickPanel.activeSelf)
        {
            RightClickPanel.SetActive(false);
            return;
        }

        RightClickPanel.SetActive(true);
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
        if (App.Instance.app_login_time <= 0 || App.Instance.outpostInfo[teamId].online != 1) return;
        // Sends device command 4 for this robot ID and hides the right-click panel; clicks while
        // offline send nothing.
        Utility.JudgeSendGMOrder("-outpostdev {0} {1}", robotid, 4);
        RightClickPanel.SetActive(false);
    }
}
