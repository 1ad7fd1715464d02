/*
 * Shows one team's supply station as a clickable tile and opens that team's detail panel on the
 * parent EnvDeviceControlPanel when clicked. Init sets the team, and Start then picks the red or
 * blue icon and label from it. Each frame Update reads the login time and
 * App.Instance.supplies[teamId]. When the station is offline it greys out the tile; when connected
 * it shows a status label.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EnvSupply : MonoBehaviour
{
    private Image icon;
    private TextMeshProUGUI Name;
    private TextMeshProUGUI supply_status;

    private Button OpenPanel;
    private EnvDeviceControlPanel envDeviceControl;

    /// <summary>
    /// Team index: 0 is red and any other value is blue. It also indexes App.Instance.supplies.
    /// </summary>
    private int teamId;

    void Start()
    {
        Name = transform.Find("name").GetComponent<TextMeshProUGUI>();
        supply_status = transform.Find("state").GetComponent<TextMeshProUGUI>();
        icon = transform.Find("icon").GetComponent<Image>();
        // Reads teamId, so Init has to run before Start, or the tile shows the red station.
        icon.sprite = teamId == 0 ? SpriteManager.Get("ServerUI_RedSupply") : SpriteManager.Get("ServerUI_BlueSupply");
        Name.text = teamId == 0 ? "红补给站" : "蓝补给站";

        OpenPanel = transform.GetComponent<Button>();
        OpenPanel.onClick.AddListener(OnOpenPanel);
        // Looked up on the parent, so this tile must sit directly under the object holding
        // EnvDeviceControlPanel.
        envDeviceControl = transform.parent.GetComponent<EnvDeviceControlPanel>();
    }

    // Update is called once per frame
    void Update()
    {
        // The station counts as offline when the login time is zero or less, or when its Connect
        // flag isn't 1.
        if(App.Instance.app_login_time <= 0 || App.Instance.supplies[teamId].Connect != 1)
        {
            UpdateOffline();
            return;
        }

        UpdateOnline();
    }

    private void UpdateOffline()
    {
        supply_status.text = "";
        OpenPanel.interactable = false;
        icon.color = new Color(1f, 1f, 1f, 0.3f);
        Name.gameObject.SetActive(false);
        if (teamId == 0)
        {
            // Runs on every offline frame, so an open detail panel closes as soon as the station
            // drops.
            envDeviceControl.RedSupplyPanel.gameObject.SetActive(false);
        }
        else
        {
            envDeviceControl.BlueSupplyPanel.gameObject.SetActive(false);
        }
    }

    private void UpdateOnline()
    {
        OpenPanel.interactable = true;
        icon.color = Color.white;
        Name.gameObject.SetActive(true);
        if (App.Instance.supplies[teamId].State == 0)
        {
            supply_status.text = "空闲";
        }
        else if (App.Instance.supplies[teamId].State == 1)
        {
            supply_status.text = "释放中";
        }
        else if (App.Instance.supplies[teamId].State == 2)
        {
            // In state 2 the label depends on the box count: 36 or more shows the finished text,
            // and 20, for example, shows the loading text.
            if (App.Instance.supplies[teamId].ReadyBox >= 36)
            {
                supply_status.text = "装填完毕";
            }
            else
            {
                supply_status.text = "装填中";
            }
        }
        else if (App.Instance.supplies[teamId].State == 3)
        {
            supply_status.text = "未初始化";
        }
    }

    private void OnOpenPanel()
    {
        // Repeats the Update test, so a click opens nothing for an offline station.
        if (App.Instance.app_login_time <= 0 || App.Instance.supplies[teamId].Connect != 1)
        {
            return;
        }

        envDeviceControl.CloseAllPanel();
        if (teamId == 0)
        {
            envDeviceControl.RedSupplyPanel.gameObject.SetActive(true);
        }
        else
        {
            envDeviceControl.BlueSupplyPanel.gameObject.SetActive(true);
        }
    }      

    public void Init(int team_id)
    {
        teamId = team_id;
    }
}
