/*
 * Drives the device tile for one team's exchange station on the environment control screen. Init
 * must run first: it finds the child widgets, uses the red icon and name for team 0 and the blue
 * ones for any other id, fixes the robot ID for commands, and wires left click, right click, stop
 * and close. Each frame Update reads App.Instance.exchangeInfo[teamId] and shows either a dimmed
 * offline tile or the live state, infrared and RFID indicators. A left click opens this team's
 * detail panel on the parent EnvDeviceControlPanel. A right click toggles a small panel whose stop
 * button sends an emergency-stop order.
 */
using Game.Asset;
using Game.Web;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;

public class EnvExchange : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Stays -1 until Init runs, and Update checks it so no widget field is used before the lookups
    /// fill it.
    /// </summary>
    private int teamId = -1;
    /// <summary>
    /// Target ID in every GM order from this tile: 13 for team 0 and 113 for any other team.
    /// </summary>
    private int ExchangeRobotID = -1;
    private GameObject RightClickPanel;
    private Image icon;
    private TextMeshProUGUI Name;
    private TextMeshProUGUI EnvName;
    private TextMeshProUGUI state;
    private TextMeshProUGUI RFID;
    private TextMeshProUGUI RFIDtitle;
    private Button OpenPanel;
    private Button StopBtn;
    private Button Close;

    /// <summary>
    /// Parent panel that owns the red and blue detail panels and can close all of them before one
    /// opens.
    /// </summary>
    private EnvDeviceControlPanel envDeviceControl;

    /// <summary>
    /// Raised by OnPointerClick on a right mouse click and created in Init, so listeners can only
    /// be added after Init.
    /// </summary>
    [HideInInspector] public UnityEvent rightClick;


    public void Init(int team_id)
    {
        teamId = team_id;
        // Created here, before ButtonRightClick is added to it further down.
        rightClick = new UnityEvent();
        RightClickPanel = transform.Find("RightClickPanel").gameObject;
        state = transform.Find("state").GetComponent<TextMeshProUGUI>();
        RFID = transform.Find("RFID").GetComponent<TextMeshProUGUI>();
        RFIDtitle = transform.Find("RFIDtitle").GetComponent<TextMeshProUGUI>();
        Name = transform.Find("name").GetComponent<TextMeshProUGUI>();
        EnvName = RightClickPanel.transform.Find("EnvName").GetComponent<TextMeshProUGUI>();
        icon = transform.Find("icon").GetComponent<Image>();
        // The tile's own Button receives left clicks, while right clicks arrive through
        // IPointerClickHandler.
        OpenPanel = transform.GetComponent<Button>();
        StopBtn = RightClickPanel.transform.Find("StopBtn").GetComponent<Button>();
        Close = RightClickPanel.transform.Find("Close").GetComponent<Button>();

        icon.sprite = teamId == 0 ? SpriteManager.Get("ServerUI_RedExchangeStation") : SpriteManager.Get("ServerUI_BlueExchangeStation");
        Name.text = teamId == 0 ? "红兑换站" : "蓝兑换站";
        EnvName.text = teamId == 0 ? "红兑换站" : "蓝兑换站";

        ExchangeRobotID = teamId == 0 ? 13 : 113;
        OpenPanel.onClick.AddListener(OnOpenPanel);
        rightClick.AddListener(ButtonRightClick);
        StopBtn.onClick.AddListener(OnStop);
        Close.onClick.AddListener(OnCloseRightPanel);

        // Requires the tile to be a direct child of the object that carries EnvDeviceControlPanel.
        envDeviceControl = transform.parent.GetComponent<EnvDeviceControlPanel>();
    }

    private void Update()
    {
        if (teamId == -1) return;
        // The station counts as offline when no login time is set or when is_online is anything
        // other than 1.
        if (App.Instance.app_login_time <= 0 || App.Instance.exchangeInfo[teamId].is_online != 1)
        {
            UpdateOffline();
        }
        else
        {
            UpdateOnline();
        }
    }

    /// <summary>
    /// Runs every offline frame, so this team's detail panel and the right-click panel stay closed
    /// even if something else opened them.
    /// </summary>
    private void UpdateOffline()
    {
        state.gameObject.SetActive(false);
        RFID.gameObject.SetActive(false);
        RFIDtitle.gameObject.SetActive(false);
        OpenPanel.interactable = false;
        // Alpha 0.3 dims the icon, and UpdateOnline sets it back to full white.
        icon.color = new Color(1f, 1f, 1f, 0.3f);
        Name.gameObject.SetActive(false);
        RightClickPanel.SetActive(false);

        if (teamId == 0)
        {
            envDeviceControl.RedExchangePanel.SetActive(false);
        }
        else
        {
            envDeviceControl.BlueExchangePanel.SetActive(false);
        }
    }

    private void UpdateOnline()
    {
        state.gameObject.SetActive(true);
        Name.gameObject.SetActive(true);
        OpenPanel.interactable = true;
        icon.color = Color.white;
        // Each listed server state maps to one label, and any value not listed falls through to
        // the unknown-state text.
        if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.Init)
        {
            state.text = "初始态需复位";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.ClearPoint)
        {
            state.text = "已到清矿点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.GoClear)
        {
            state.text = "去清矿点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.ExchangePoint)
        {
            state.text = "已到兑矿点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.GoExchangePoint)
        {
            state.text = "去兑矿点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.ResetPoint)
        {
            state.text = "已到复位点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.Resetting)
        {
            state.text = "去复位点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.Stop)
        {
            state.text = "急停中";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.ResetedToOtherSide)
        {
            state.text = "已到对面复位点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.ResetingToOtherSide)
        {
            state.text = "去对面复位点";
        }
        else if (App.Instance.exchangeInfo[teamId].state == Exchange2023StatusFromServer.Initing)
        {
            state.text = "初始化中";
        }
        else
        {
            state.text = "状态未知";
        }
        // 矿物识别RFID状态
        string infraredStateValue = "";
        if (App.Instance.exchangeInfo[teamId].Ir1State == 0)
        {
            infraredStateValue += $" {1}";
        }

        if (App.Instance.exchangeInfo[teamId].Ir2State == 0)
        {
            infraredStateValue += $" {2}";
        }

        if (App.Instance.exchangeInfo[teamId].Ir3State == 0)
        {
            infraredStateValue += $" {3}";
        }

        // When no sensor reads 0 the string stays empty and the label is hidden.
        if (infraredStateValue != "")
        {
            RFID.text = $"红外{infraredStateValue}";
            RFID.gameObject.SetActive(true);
        }
        else
        {
            RFID.text = "";
            RFID.gameObject.SetActive(false);
        }


        // The RFID title is shown only while mineral_rfid_state is nonzero.
        if (App.Instance.exchangeInfo[teamId].mineral_rfid_state == 0)
        {
            RFIDtitle.gameObject.SetActive(false);
        }
        else
        {
            RFIDtitle.gameObject.SetActive(true);
        }
    }

    private void OnOpenPanel()
    {
        // Does nothing while offline or while the right-click panel is open, so the two panels are
        // never opened together from here.
        if (App.Instance.app_login_time <= 0 || App.Instance.exchangeInfo[teamId].is_online != 1 || RightClickPanel.activeSelf) return;
        // Closes every device panel first so that only this team's detail panel is visible.
        envDeviceControl.CloseAllPanel();
        if (teamId == 0)
        {
            envDeviceControl.RedExchangePanel.SetActive(true);
        }
        else
        {
            envDeviceControl.BlueExchangePanel.SetActive(true);
        }
    }

    /// <summary>
    /// Only right clicks are handled here; left clicks go to the Button listener.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            Debuger.Log(DebugLogEnum.JUDGE, $"右键兑换站面板按钮点击");
            rightClick.Invoke();
        }
    }

    /// <summary>
    /// Toggles the right-click panel and ignores the click while not logged in or offline.
    /// </summary>
    private void ButtonRightClick()
    {
        if (App.Instance.app_login_time <= 0 || App.Instance.exchangeInfo[teamId].is_online != 1) return;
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
        if (App.Instance.app_login_time <= 0 || App.Instance.exchangeInfo[teamId].is_online != 1) return;
        // Sends the emergency-stop action with parameter 0 to this station's robot ID, then hides
        // the right-click panel.
        Utility.JudgeSendGMOrder("-exchangeproactionadmin {0} {1} {2}", ExchangeRobotID, ExchangeCommand.EmergencyStop, 0);
        RightClickPanel.SetActive(false);
    }
}
