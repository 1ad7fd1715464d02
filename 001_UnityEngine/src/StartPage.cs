/*
 * Start screen that shows the version and the saved user, polls internet reachability and launches
 * the server side. Start, and then Update every five seconds, begin a background HTTP check that
 * writes isConnectedInternet. Update reads that flag each frame to switch the network sprites,
 * label and color. The start button tries to run a batch file from streaming assets. Whatever the
 * outcome, it then sets up App for a game type chosen from MatchConfig and enters the Room state.
 * The help buttons open a bundled PDF or a QR popup on the shared MaskBg.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using System.Diagnostics;
using Networking;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
public class StartPage : MonoBehaviour
{
    private GameObject NetworkStatus;
    private GameObject LoginOutPop;
    private GameObject MaskBg;

    private TextMeshProUGUI Version;
    private TextMeshProUGUI UserName;
    
    private Image networkImage;

    private Button OpenNetFile;

    private Button OpenQLLink;
    private Button LoginOut;

    TMP_Dropdown game_dp;
    TMP_Dropdown match_dp;
    TMP_Dropdown role_dp;

    private Button StartButton;
    // Start is called before the first frame update
    void Start()
    {
        InitGameObject();
        Version.text = App.Instance.ServerUIVersion;
        // The first reachability check runs at once on a thread-pool task, so the HTTP request
        // does not block the frame. Its result arrives later through isConnectedInternet.
        Task.Run(() => CheckInternetConnectionAsync());
    }

    void InitGameObject()
    {
        NetworkStatus = transform.Find("NetworkStatus").gameObject;
        MaskBg = transform.Find("MaskBg").gameObject;
        LoginOutPop = transform.Find("LoginOutPop").gameObject;
        Version = transform.Find("Version").GetComponent<TextMeshProUGUI>();
        UserName = transform.Find("LoginStatus/UserName").GetComponent<TextMeshProUGUI>();
        networkImage = transform.Find("networkImage").GetComponent<Image>();
        LoginOut = transform.Find("LoginStatus/LoginOut").GetComponent<Button>();
        OpenNetFile = transform.Find("OpenNetFile").GetComponent<Button>();
        OpenQLLink = transform.Find("OpenQLLink").GetComponent<Button>();
        LoginOut.onClick.AddListener(OnLoginOut);
        OpenNetFile.onClick.AddListener(OnNetworkOperationOpen);
        OpenQLLink.onClick.AddListener(OnOpenQLLink);
        StartButton = transform.Find("StartButton").GetComponent<Button>();
        StartButton.onClick.AddListener(OnStartButton);

        game_dp = gameObject.transform.Find("GameSelect/Game").GetComponent<TMP_Dropdown>();
        match_dp = gameObject.transform.Find("GameSelect/Match").GetComponent<TMP_Dropdown>();
        role_dp = gameObject.transform.Find("GameSelect/Role").GetComponent<TMP_Dropdown>();
        
        // This runs last because it writes to UserName, which must already be assigned above.
        InitUserName();
    }

    void InitUserName()
    {
        // Names longer than max_ch are cut to max_ch-1 characters plus two dots. A 20-character
        // email becomes its first 16 characters followed by "..", 18 characters in all. A name of
        // exactly 17 characters is shown whole.
        int max_ch = 17; 
        string email =PlayerPrefs.GetString("userEmail", "");
        string phone = PlayerPrefs.GetString("userPhone", "");
        // A stored phone number takes priority over the email. If both are empty, the placeholder
        // text is shown and the method returns.
        string user_name = string.IsNullOrEmpty(phone)?email:phone;
        if (string.IsNullOrEmpty(user_name))
        {
            UserName.text = "无用户信息";
            return;
        }
        string result = user_name.Length > max_ch ?$"{user_name.Substring(0, max_ch-1)}..":user_name;
        UserName.text = result;
    }

    /// <summary>
    /// Seconds since the last reachability check was started. It is reset to 0 each time it reaches
    /// 5.
    /// </summary>
    float netTestSpanTime= 0;
    /// <summary>
    /// The background check writes this flag and UpdateNetWorkStatus reads it. It stays false until
    /// a check succeeds, so the page starts with the disconnected look.
    /// </summary>
    private bool isConnectedInternet=false;
    // Update is called once per frame
    void Update()
    {
        UpdateNetWorkStatus();  
        netTestSpanTime += Time.deltaTime;
        // The client timeout is 3 seconds, so each check normally ends before the next one starts
        // five seconds later.
        if (netTestSpanTime >= 5)
        {
            netTestSpanTime = 0;
            Task.Run(() => CheckInternetConnectionAsync());
        }
    }

  
    /// <summary>
    /// Sprites, label and color are set again every frame from the current flag, so a change made
    /// by the background task shows on the next frame.
    /// </summary>
    void UpdateNetWorkStatus()
    {
        if (isConnectedInternet)
        {
            networkImage.sprite = SpriteManager.Get("ServerUI_NetWorkGreenImage");
            NetworkStatus.GetComponentInChildren<Image>().sprite =SpriteManager.Get("ServerUI_RobotPanelGreen");
            NetworkStatus.GetComponentInChildren<TextMeshProUGUI>().text="外网良好";
            NetworkStatus.GetComponentInChildren<TextMeshProUGUI>().color=new Color(0.2745098f,0.7921569f,0.4823529f);
        }
        else
        {
            networkImage.sprite = SpriteManager.Get("ServerUI_NetWorkRedImage");
            NetworkStatus.GetComponentInChildren<Image>().sprite =SpriteManager.Get("ServerUI_RobotPanelRed");
            NetworkStatus.GetComponentInChildren<TextMeshProUGUI>().text="外网断开";
            NetworkStatus.GetComponentInChildren<TextMeshProUGUI>().color=new Color(0.8941177f,0.12156863f,0.16078432f);
        }
    }

    void OnLoginOut()
    {
        // Only the LoginOutPop object is shown here, and no login state is changed in this method.
        LoginOutPop.gameObject.SetActive(true);
    }
    
    void OnNetworkOperationOpen()
    {
        string pdfFilePath = Path.Combine(Application.streamingAssetsPath, "Config/PelsaNo赛事引擎联网操作手册.pdf");
        OpenPDF(pdfFilePath);
    }

    void OnOpenQLLink()
    {
        // The shared mask is activated first, and then its LoginPopMask is asked to show a QR
        // view.
        MaskBg.gameObject.SetActive(true);
        MaskBg.GetComponent<LoginPopMask>().InitQR("技术支持");
    }

    void OnStartButton()
    {
        try
        {
            // A missing batch file and a launch exception are both logged, and both still lead to
            // EnterServerui. The page therefore moves on to the Room state in every case.
            string bat_path = Path.Combine(Application.streamingAssetsPath, "RMServer/start.bat");
            if (File.Exists(bat_path) == false)
            {
                Debuger.Error(DebugLogEnum.JUDGE, "服务器bat路径不存在:{0}",bat_path);
                EnterServerui();
                return;
            }
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName=bat_path;
            // Disposing the Process object only releases its handle, and the started batch process
            // keeps running.
            using (Process process = new Process
            {
                StartInfo = psi
            })
            {
                process.Start();
            }
        }
        catch (Exception e)
        {
            Debuger.Error(DebugLogEnum.JUDGE, "打开服务器bat进程异常{0}", e);
            EnterServerui();
            return;
        }

        EnterServerui();
    }

    private void EnterServerui()
    {
        // RMUC and the robot ID lists below are the defaults. They stay in place unless game model
        // 1, with subtype 0 to 3, overrides them.
        App.Instance.GameType = GameTypeEnum.RMUC;
        App.Instance.GameTypeStr = "RMUC";
        // 所有机器人原有ID 
        App.Instance.RobotWithBaseIDList = new List<int>
            { 1,2,3,4,6,7,8,9,10,11,101,102,103,104,106,107,108,109,110,111 };

        // 所有机器人补弹ID 
        App.Instance.RobotIDList = new List<int> 
            { 1,2,3,4,6,7,8,9,101,102,103,104,106,107,108,109 };
        App.Instance.RobotWithClientIDList = new List<int> 
            { 1,2,3,4,6,7,101,102,103,104,106,107 };
        if (MatchConfig.Instance.GameModel == 1)
        {
            // Subtype 0 keeps the default ID lists but changes GameType and its string. Subtypes 1
            // to 3 also shrink the lists, so subtype 2 leaves only 3 and 103. Any other subtype
            // keeps the RMUC defaults and does not set GameTypeVersion.
            if (MatchConfig.Instance.GameSubType == 0)
            {
                App.Instance.GameType = GameTypeEnum.RMUCSTUDENT;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "RMUCStudent";
                // Each model 1 subtype saves its game type name in PlayerPrefs under "GameType",
                // while the default RMUC path does not write it.
                PlayerPrefs.SetString("GameType", "RMUCStudent");
                App.Instance.RobotWithBaseIDList = new List<int>
                    { 1,2,3,4,6,7,8,9,10,11,101,102,103,104,106,107,108,109,110,111 };

                // 所有机器人补弹ID 
                App.Instance.RobotIDList = new List<int> 
                    { 1,2,3,4,6,7,8,9,101,102,103,104,106,107,108,109 };
                App.Instance.RobotWithClientIDList = new List<int> 
                    { 1,2,3,4,6,7,101,102,103,104,106,107 };
            }
            if (MatchConfig.Instance.GameSubType == 1)
            {
                App.Instance.GameType = GameTypeEnum.MELMETOR3V3STUDENT;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "MELMETOR3V3Student";
                PlayerPrefs.SetString("GameType", "MELMETOR3V3Student");
                App.Instance.RobotWithBaseIDList = new List<int>{ 1,3,7,101,103,107 };
                App.Instance.RobotIDList = new List<int> { 1,3,7,101,103,107 };
                App.Instance.RobotWithClientIDList = new List<int> { 1,3,7,101,103,107 };
            }
            else if (MatchConfig.Instance.GameSubType == 2)
            {
                App.Instance.GameType = GameTypeEnum.MELMETOR1V1STUDENT;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "MELMETOR1V1Student";
                PlayerPrefs.SetString("GameType", "MELMETOR1V1Student");
                App.Instance.RobotWithBaseIDList = new List<int>{3,103};
                App.Instance.RobotIDList = new List<int> { 3,103 };
                App.Instance.RobotWithClientIDList = new List<int> { 3,103 };
            }
            else if (MatchConfig.Instance.GameSubType == 3)
            {
                App.Instance.GameType = GameTypeEnum.MELMETOR1V1SAPPERSTUDENT;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "MELMETOR1V1SAPPERStudent";
                PlayerPrefs.SetString("GameType", "MELMETOR1V1SAPPERStudent");
                App.Instance.RobotWithBaseIDList = new List<int>{2};
                App.Instance.RobotIDList = new List<int> { 2 };
                App.Instance.RobotWithClientIDList = new List<int> { 2 };
            }
        }
        // The client identity fields are filled before SetState(Room), so they are already set
        // when the state changes.
        App.Instance.ClientId = App.Instance.ServeruiID;
        App.Instance.ClientTid = 10006u;
        App.Instance.ClientTeamId = 2u;
        App.Instance.SetState(eAppState.Room);
    }

    /// <summary>
    /// Only a success status code sets the flag true. A non-success status, a timeout or any
    /// exception leaves it false.
    /// </summary>
    async Task CheckInternetConnectionAsync()
    {
        try
        {
            using (HttpClient client = new HttpClient())
            {
                // A timeout throws, and the catch block then sets the flag false.
                client.Timeout = TimeSpan.FromSeconds(3);
                HttpResponseMessage response = await client.GetAsync("http://www.baidu.com");
                isConnectedInternet= response.IsSuccessStatusCode;
            }
            Debuger.Log(DebugLogEnum.JUDGE, "Http连接百度状态{0}", isConnectedInternet);
        }
        catch (Exception e)
        {
            Debuger.Error(DebugLogEnum.JUDGE, "Http连接百度异常{0}", e.Message);
            isConnectedInternet = false;
        }
    }
    
    /// <summary>
    /// Opens the file with the operating system's default handler. On a missing file or an
    /// exception it logs the problem and shows the mask popup with a path to open by hand.
    /// </summary>
    private void OpenPDF(string pdfFilePath)
    {
        try
        {
            if (File.Exists(pdfFilePath))
            {
                var psi = new ProcessStartInfo(pdfFilePath)
                {
                    UseShellExecute = true
                };
                // Start can return null when no new process is created, so the result is disposed
                // only if it is present.
                Process.Start(psi)?.Dispose();
            }
            else
            {
                Debuger.Error(DebugLogEnum.JUDGE, "PDF文件未找到:{0}",pdfFilePath);
                string tip = "…\\PDF\\RoboMaster赛事引擎联网操作手册.pdf";
                // The hint path is chosen by comparing against the two known PDF paths. Any other
                // path keeps the networking-manual hint set just above.
                if (pdfFilePath == Path.Combine(Application.streamingAssetsPath, "Config/PelsaNo赛事引擎联网操作手册.pdf"))
                {
                    tip = "…\\PDF\\RoboMaster赛事引擎联网操作手册.pdf";
                }
                else if (pdfFilePath == Path.Combine(Application.streamingAssetsPath, "Config/PelsaNo赛事引擎用户隐私协议.pdf"))
                {
                    tip = "…\\PDF\\RoboMaster赛事引擎用户隐私协议.pdf";
                }
                ShowOpenFailPopup("文件无法打开",
                    "文件可能被损坏或权限不足，请从当前软件安装目\n" +
                    "录下以下位置手动打开：",
                    tip
                    );
            }
        }
        catch (Exception e)
        {
            Debuger.Error(DebugLogEnum.JUDGE, "打开{0}PDF文件异常:{1}",pdfFilePath,e.Message);
            // This uses the same hint selection as the missing-file branch, applied here when
            // opening the file throws.
            string tip = "…\\PDF\\RoboMaster赛事引擎联网操作手册.pdf";
            if (pdfFilePath == Path.Combine(Application.streamingAssetsPath, "Config/PelsaNo赛事引擎联网操作手册.pdf"))
            {
                tip = "…\\PDF\\RoboMaster赛事引擎联网操作手册.pdf";
            }
            else if (pdfFilePath == Path.Combine(Application.streamingAssetsPath, "Config/PelsaNo赛事引擎用户隐私协议.pdf"))
            {
                tip = "…\\PDF\\RoboMaster赛事引擎用户隐私协议.pdf";
            }
            ShowOpenFailPopup("文件无法打开",
                "文件可能被损坏或权限不足，请从当前软件安装目\n" +
                "录下以下位置手动打开：",
                tip
            );
        }
        
        
    }

    /// <summary>
    /// The shared mask is activated before it is filled, as the QR and PDF paths also do.
    /// </summary>
    void ShowOpenFailPopup(string title, string content,string pathstr)
    {
        MaskBg.gameObject.SetActive(true);
        MaskBg.GetComponent<LoginPopMask>().Init(title,content,pathstr, false);
    }
    void ShowPopup(string title, string content)
    {
        MaskBg.gameObject.SetActive(true);
        MaskBg.GetComponent<LoginPopMask>().Init(title,content, false);
    }
}
