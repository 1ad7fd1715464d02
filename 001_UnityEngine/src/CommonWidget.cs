/*
 * Wires up the server-control panel: Start finds child buttons, two display-mode toggles and a
 * slider by hierarchy path, styles the toggles to match Screen.fullScreen, and then attaches
 * handlers. The close button kills two local processes only on the client whose ServeruiID is 71.
 * The console buttons send a GM order only after login, meaning app_login_time is above zero.
 * Turning a display toggle on applies the last listed screen resolution and records the mode in
 * PlayerPrefs. The slider writes into App.Instance.m_settings.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Debug = Debuger;

public class CommonWidget : MonoBehaviour
{
    Button CloseServer;
    Button ConsoleShow;
    Button ConsoleHide;
    Toggle FullScreen;
    Toggle Windowing;

    bool isFullScreen = false;

    // Start is called before the first frame update
    void Start()
    {
        // The three init steps touch separate children and can run in any order, but each needs
        // its transform.Find path to exist in the hierarchy.
        InitServerStatus();
        InitDisplaySetting();
        InitBGMusicSetting();
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region InitSetting

    float updateTimeSpan = 0;

    void InitServerStatus()
    {
        CloseServer = transform.Find("CloseServer").GetComponent<Button>();
        CloseServer.onClick.AddListener(OnCloseServer);
        ConsoleShow = transform.Find("ConsoleShow").GetComponent<Button>();
        ConsoleShow.onClick.AddListener(OnConsoleShow);
        ConsoleHide = transform.Find("ConsoleHide").GetComponent<Button>();
        ConsoleHide.onClick.AddListener(OnConsoleHide);
    }

    void InitDisplaySetting()
    {
        FullScreen = transform.Find("ResolutionSelect/FullScreen").GetComponent<Toggle>();

        Windowing = transform.Find("ResolutionSelect/Windowing").GetComponent<Toggle>();

        // The selected toggle gets the bright border sprite and a white label, and the other gets
        // the dark sprite and a label at 0.7 alpha; OnFullScreen and OnWindowing repeat this
        // styling, so the sprite names must stay in step.
        if (Screen.fullScreen)
        {
            FullScreen.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            FullScreen.GetComponentInChildren<TMP_Text>().color = Color.white;
            FullScreen.isOn = true;

            Windowing.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            Windowing.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.7f);
            Windowing.isOn = false;
        }
        else
        {
            FullScreen.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            FullScreen.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.7f);
            FullScreen.isOn = false;

            Windowing.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            Windowing.GetComponentInChildren<TMP_Text>().color = Color.white;
            Windowing.isOn = true;
        }
        // Listeners are attached only after isOn is set above, so the initial state does not call
        // SetResolution or write PlayerPrefs.
        FullScreen.onValueChanged.AddListener(OnFullScreen);
        Windowing.onValueChanged.AddListener(OnWindowing);
    }

    void InitBGMusicSetting()
    {
        bgSoundSlider = transform.Find("BGVolumeSettingSlider").GetComponent<RMSlider>();
        bgSoundSlider.AddListener(OnBgSoundSliderCHanged);
    }

    void OnCloseServer()
    {
        if (App.Instance.ServeruiID != 71) // 71是主裁判
        {
            Debug.Log(DebugLogEnum.JUDGE, "非主裁判端禁止关闭服务器");
            return;
        }

        // Both processes are killed by name, RMServer first.
        Utility.KillProcess("RMServer");

        Utility.KillProcess("AdapterSvrS0"); //调用关闭通过命令调用应用程序进程的方法

        Debug.Log(DebugLogEnum.JUDGE, "关闭服务器");
    }
    void OnConsoleShow()
    {
        // Before login the click does nothing; OnConsoleHide sends the same order string, and only
        // the argument differs, 1 here and 0 there.
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        Debug.Log(DebugLogEnum.JUDGE, "显示服务器console");
        Utility.JudgeSendGMOrder("-console {0}", 1);
    }

    void OnConsoleHide()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }
        Debug.Log(DebugLogEnum.JUDGE, "隐藏服务器console");
        Utility.JudgeSendGMOrder("-console {0}", 0);
    }

    void OnFullScreen(bool value)
    {
        // A false value only dims this toggle; the resolution and PlayerPrefs change only when a
        // toggle turns on.
        if (value)
        {
            FullScreen.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            FullScreen.GetComponentInChildren<TMP_Text>().color = Color.white;
            // Takes the last entry of Screen.resolutions, which Unity lists from lowest to
            // highest, so the display gets its largest listed size.
            UnityEngine.Resolution resolution = UnityEngine.Screen.resolutions[UnityEngine.Screen.resolutions.Length - 1];
            Screen.SetResolution(resolution.width, resolution.height, true);
            string fullScreen = "true";
            // The mode is stored as the string "true" or "false" under isFullScreen, so any reader
            // must compare strings.
            PlayerPrefs.SetString("isFullScreen", fullScreen);
        }
        else
        {
            FullScreen.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            FullScreen.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.7f);
        }
    }


    void OnWindowing(bool value)
    {
        if (value)
        {
            Windowing.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorder");
            Windowing.GetComponentInChildren<TMP_Text>().color = Color.white;
            UnityEngine.Resolution resolution = UnityEngine.Screen.resolutions[UnityEngine.Screen.resolutions.Length - 1];
            // This uses the same resolution choice as OnFullScreen, with fullscreen false, so the
            // window mode is the only difference between the two handlers.
            Screen.SetResolution(resolution.width, resolution.height, false);
            string fullScreen = "false";
            PlayerPrefs.SetString("isFullScreen", fullScreen);
        }
        else
        {
            Windowing.transform.Find("Background").GetComponent<Image>().sprite = SpriteManager.Get("ServerUI_RobotPanelSelectBorderDark");
            Windowing.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.7f);
        }
    }

    private RMSlider bgSoundSlider;

    private void OnBgSoundSliderCHanged(float value)
    {
        // The slider value is truncated toward zero, so 3.7 becomes 3, and it is stored in
        // exceptionTipSound.
        App.Instance.m_settings.exceptionTipSound = (int)value;
    }
    #endregion
}
