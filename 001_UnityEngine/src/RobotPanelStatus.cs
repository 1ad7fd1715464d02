/*
 * Control panel for one robot whose reset, find, kick and server-kill buttons send GM orders
 * carrying the robot ID. Init looks up the robot, the child objects and the listeners. Until Init
 * has run, m_connState is false and Update does nothing. After that, Update refreshes the
 * connection state and button availability every frame while logged in and connected. Robots with
 * m_tid 6 or 7 show only the kick and server-kill buttons, moved to the left.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RobotPanelStatus : MonoBehaviour
{
    private Button ResetRobot;
    private Button FindRobot;
    private Button KickRobot;
    private Button ServerKillRobot;

    private TextMeshProUGUI ResetText;
    private TextMeshProUGUI FindText;
    private TextMeshProUGUI KickText;
    private TextMeshProUGUI ServerKillText;

    private Color green_color ;
    private Color red_color ;
    private bool m_connState;
    private int robotID;
    private User robot;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        DoUpdate();
    }

    public void Init(int robotid)
    {
        robotID = robotid;
        robot = App.Instance.FindUser_ByUID((ulong)robotID);
        // DoUpdate refreshes this only while it is true, so once it reads false neither the
        // refresh nor the click handlers act again.
        m_connState = robot.m_data.m_status.connState;
        InitGameObject();
        if (robot.m_data.m_tid == 6 || robot.m_data.m_tid == 7)
        {
            // 隐藏复活 重置 按钮和文字
            ResetRobot.gameObject.SetActive(false);
            ResetText.gameObject.SetActive(false);

            // 隐藏寻找按钮和文字
            FindRobot.gameObject.SetActive(false);
            FindText.gameObject.SetActive(false);

            // 只保留踢下线和服杀两个按钮 按钮和文字需要移动位置
            KickRobot.GetComponent<RectTransform>().anchoredPosition = new Vector2(20, -63);
            KickText.GetComponent<RectTransform>().anchoredPosition = new Vector2(20, -111);

            ServerKillRobot.GetComponent<RectTransform>().anchoredPosition = new Vector2(232, -63);
            ServerKillText.GetComponent<RectTransform>().anchoredPosition = new Vector2(232, -111);
        }
        green_color = new Color(70 / 255f, 202 / 255f, 123 / 255f);
        red_color = new Color32(240, 58, 48, 255);
    }

    private void InitGameObject()
    {
        ResetRobot = transform.Find("ResetRobot").GetComponent<Button>();
        FindRobot = transform.Find("FindRobot").GetComponent<Button>();
        KickRobot = transform.Find("KickRobot").GetComponent<Button>();
        ServerKillRobot = transform.Find("ServerKillRobot").GetComponent<Button>();
        ResetText = transform.Find("ResetText").GetComponent<TextMeshProUGUI>();
        FindText = transform.Find("FindText").GetComponent<TextMeshProUGUI>();
        KickText = transform.Find("KickText").GetComponent<TextMeshProUGUI>();
        ServerKillText = transform.Find("ServerKillText").GetComponent<TextMeshProUGUI>();

        ResetRobot.onClick.AddListener(OnResetRobot);
        FindRobot.onClick.AddListener(OnFindRobot);
        KickRobot.onClick.AddListener(OnKickRobot);
        ServerKillRobot.onClick.AddListener(OnServerKillRobot);
    }

    private void DoUpdate()
    {
        if (App.Instance.app_login_time > 0 && m_connState)
        {
           UpdateDate();
           UpdateButtonStatus();
        }
    }

    // 刷新连接状态
    private void UpdateDate()
    {
        m_connState = robot.m_data.m_status.connState;
    }

    // 控制按钮状态
    private void UpdateButtonStatus()
    {
        // While progress is not 5 every button is usable and the server-kill text is fully opaque.
        if (App.Instance.progress != 5)
        {
            ServerKillRobot.interactable = true;
            ServerKillRobot.GetComponentInChildren<TMP_Text>().color = Color.white;
            ResetRobot.interactable = true;
            KickRobot.interactable = true;
            return ;
        }

        // 复活按钮
        ResetRobot.interactable = false;

        // 踢下线按钮
        KickRobot.interactable = false;

        RobotStatus status = robot.m_data.m_status;

        // 官方禁止服杀按钮需要的前提条件：机器人已死亡且机器人死亡子状态是 homeDying = 10
        if (!status.survivalState && status.deathSubState == 10)
        {
            ServerKillRobot.interactable = false;
            // Half-alpha text marks the server-kill button as blocked.
            ServerKillRobot.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5f);
            return ;
        }
        ServerKillRobot.interactable = true;
        ServerKillRobot.GetComponentInChildren<TMP_Text>().color = Color.white;
    }

    private void OnResetRobot()  
    {
        // Each handler repeats the login and connection check, so clicks do nothing while offline
        // even if the button is interactable.
        if (App.Instance.app_login_time <= 0 || !m_connState) return; 
        // Here the format string and robot ID are passed separately, unlike the preformatted
        // orders in the other widgets.
        Utility.JudgeSendGMOrder("-reset {0}" , robotID);
    }

    private void OnFindRobot()   
    {
        if (App.Instance.app_login_time <= 0 || !m_connState) return;  
        Utility.JudgeSendGMOrder("-find {0}" , robotID);
    }

    private void OnKickRobot() 
    {
        if (App.Instance.app_login_time <= 0 || !m_connState) return;  
        Utility.JudgeSendGMOrder("-kick {0}" , robotID);
    }

    private void OnServerKillRobot()
    {
        if (App.Instance.app_login_time <= 0 || !m_connState) return;  
        if (App.Instance.progress == 5)
        {
            // The same condition that disables the button in UpdateButtonStatus is checked again
            // at click time.
            if(!robot.m_data.m_status.survivalState && robot.m_data.m_status.deathSubState == 10)
                return;
        }
        Utility.JudgeSendGMOrder("-kill {0}" , robotID);
    }
}
