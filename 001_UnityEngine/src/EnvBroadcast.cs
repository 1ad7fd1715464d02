/*
 * Shows one team's broadcast device as a clickable tile inside an EnvDeviceControlPanel. Init
 * finds the labels, the parent panel and the tile's own Button, then sets the icon and name by
 * team. Each frame Update reads App.Instance.radarRadioState[teamId]. Offline or logged out, it
 * hides the labels, disables the tile, dims the icon and closes that team's broadcast panel;
 * online, it shows the info-wave and interference state. Clicking closes every device panel and
 * opens this team's one.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EnvBroadcast : MonoBehaviour
{
    private Image icon;
    private TextMeshProUGUI  EnvName;
    private TextMeshProUGUI InformationWaveStatus;
    private TextMeshProUGUI InterferingStatus;
    /// <summary>
    /// Defaults to 0, and Init overwrites it. Any value other than 0 selects the blue sprite, name
    /// and panel.
    /// </summary>
    private int teamId = 0;
    private EnvDeviceControlPanel envDeviceControl;
    private Button OpenPanel;
    private void Start()
    {
        EnvName = transform.Find("name").GetComponent<TextMeshProUGUI>();
        InformationWaveStatus = transform.Find("informationWave").GetComponent<TextMeshProUGUI>();
        InterferingStatus = transform.Find("status").GetComponent<TextMeshProUGUI>();
    }
    /// <summary>
    /// Must run before the first Update, because icon, OpenPanel and envDeviceControl are assigned
    /// only here. The parent object must carry an EnvDeviceControlPanel.
    /// </summary>
    public void Init(int team_id)
    {
        icon = transform.Find("icon").GetComponent<Image>();
        EnvName = transform.Find("name").GetComponent<TextMeshProUGUI>();
        InformationWaveStatus = transform.Find("informationWave").GetComponent<TextMeshProUGUI>();
        InterferingStatus = transform.Find("status").GetComponent<TextMeshProUGUI>();
        envDeviceControl = transform.parent.GetComponent<EnvDeviceControlPanel>();
        OpenPanel = transform.GetComponent<Button>();
        OpenPanel.onClick.AddListener(OnOpenPanel);
        teamId = team_id;
        icon.sprite = teamId == 0 ? SpriteManager.Get("ServerUI_RedBroadcast") : SpriteManager.Get("ServerUI_BlueBroadcast");
        EnvName.text = teamId == 0 ? "红广播" : "蓝广播";
    }
    void Update()
    {
        if (teamId == -1) return;
        if (App.Instance.app_login_time <= 0 || App.Instance.radarRadioState[teamId].is_online != 1)
        {
            UpdateOffline();
            return;
        }
        UpdateOnline();
    }
    void UpdateOffline()
    {
        Utility.SetActive(EnvName.gameObject, false);
        Utility.SetActive(InformationWaveStatus.gameObject, false);
        Utility.SetActive(InterferingStatus.gameObject, false);
        OpenPanel.interactable = false;
        if (teamId == 0)
            envDeviceControl.RedBroadcastPanel.SetActive(false); 
        else
            envDeviceControl.BlueBroadcastPanel.SetActive(false); 
        // Offline tiles keep their icon at 30% opacity; UpdateOnline restores full white.
        icon.color = new UnityEngine.Color(1,1,1,0.3f);
            
    }
    void UpdateOnline()
    {
        Utility.SetActive(EnvName.gameObject, true);
        Utility.SetActive(InformationWaveStatus.gameObject, true);   
        Utility.SetActive(InterferingStatus.gameObject, true);
        OpenPanel.interactable = true;
        icon.color = UnityEngine.Color.white;
        if (App.Instance.radarRadioState[teamId].push_on_off == 1)
        {
            InformationWaveStatus.text = "信息波：开启";
        }
        else
        {
            InformationWaveStatus.text = "信息波：关闭";
        }

        // Level 0 shows interference as off; any other level is printed as a number, so level 2
        // gives "2级干扰".
        if (App.Instance.radarRadioState[teamId].interference_level == 0)
        {
            InterferingStatus.text = "干扰关闭";
        }
        else
        {
            InterferingStatus.text = string.Format("{0}级干扰", App.Instance.radarRadioState[teamId].interference_level);
        }
    }
    void OnOpenPanel()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.radarRadioState[teamId].is_online != 1)
            return;
        // Closing all panels first leaves exactly this team's broadcast panel open.
        envDeviceControl.CloseAllPanel();
        if (teamId == 0)
            envDeviceControl.RedBroadcastPanel.SetActive(true);

        else
            envDeviceControl.BlueBroadcastPanel.SetActive(true);
    }
}
