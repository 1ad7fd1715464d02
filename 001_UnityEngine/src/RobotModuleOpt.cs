/*
 * Builds the per-robot module panel with three sections: shooter, UWB and laser detector.
 * Init(robotid) must run first; until then m_connState is false, so DoUpdate returns early and
 * never touches robot. After that, each frame is gated on login and connection, and
 * UpdateKickoffModule rebuilds each section from robot.m_data: whether it shows, a green or yellow
 * status, and whether its kick-off button can be pressed. Kick-off is a two-step action. The first
 * click swaps the button for Cancel and Confirm, and Confirm sends a "-modulewarning" GM order for
 * that module.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RobotModuleOpt : MonoBehaviour
{
    /// <summary>
    /// All of these are resolved by hierarchy path in InitGameObject. Each *OnlineStatus Image and
    /// the matching *OnlineIncorrect GameObject refer to the same node.
    /// </summary>
    private GameObject ShootObj;
    private GameObject UWBObj;
    private GameObject LDObj;
    private Button ShootKickOff;
    private Button UWBKickOff;
    private Button LDKickOff;
    private Image ShootOnlineStatus;
    private Image UWBOnlineStatus;
    private Image LDOnlineStatus;
    private TextMeshProUGUI ShootOnlineStatusText;
    private TextMeshProUGUI UWBOnlineStatusText;
    private TextMeshProUGUI LDOnlineStatusText;
    private GameObject ShootOnlineIncorrect;
    private GameObject UWBOnlineIncorrect;
    private GameObject LDOnlineIncorrect;
    private Button ShootCancel;
    private Button ShootConfirm;
    private Button UWBCancel;
    private Button UWBConfirm;
    private Button LDCancel;
    private Button LDConfirm;

    /// <summary>
    /// These are assigned in Init. Before that they hold the default Color, which is fully
    /// transparent black.
    /// </summary>
    private Color green_color;
    private Color red_color;
    private Color yellow_color;

    /// <summary>
    /// This is a cached connection flag, refreshed only inside DoUpdate. It gates both the
    /// per-frame refresh and the three Confirm handlers.
    /// </summary>
    private bool m_connState;
    private int robotID;
    User robot;

    void Start()
	{

	}

    void Update()
    {
        DoUpdate();
    }

    /// <summary>
    /// The robot id is cast to ulong for the user lookup. The result is dereferenced on the next
    /// line, so the id must resolve to an existing user.
    /// </summary>
    public void Init(int robotid)
    {
        robotID = robotid;
        robot = App.Instance.FindUser_ByUID((ulong)robotID);

        m_connState = robot.m_data.m_status.connState;

        InitGameObject();

        // The green is built from 0–1 floats. Red and yellow are Color32 byte values, which
        // convert implicitly to Color when assigned.
        green_color = new Color(70f / 255f, 202f / 255f, 123f / 255f);
        red_color = new Color32(240, 58, 48, 255);
        yellow_color = new Color32(255, 159, 11, 255);
	}

	/// <summary>
	/// Every path must exist under this transform. Transform.Find returns null for a missing child,
	/// and the chained .gameObject or GetComponent call would then throw.
	/// </summary>
	private void InitGameObject()
	{
        ShootObj = transform.Find("Shoot").gameObject;
        UWBObj = transform.Find("UWB").gameObject;
        LDObj = transform.Find("LD").gameObject;
        ShootKickOff = transform.Find("Shoot/ShootKickOff").GetComponent<Button>();
        UWBKickOff = transform.Find("UWB/UWBKickOff").GetComponent<Button>();
        LDKickOff = transform.Find("LD/LDKickOff").GetComponent<Button>();
        ShootOnlineStatus = transform.Find("Shoot/ShootOnlineIncorrect").GetComponent<Image>();
        ShootOnlineStatusText = transform.Find("Shoot/ShootOnlineIncorrect/ShootOnlineStatusText").GetComponent<TextMeshProUGUI>();
        UWBOnlineStatus = transform.Find("UWB/UWBOnlineIncorrect").GetComponent<Image>();
        // The UWB label, like the LD label below, is looked up by the child name
        // ShootOnlineStatusText under its own module node.
        UWBOnlineStatusText = transform.Find("UWB/UWBOnlineIncorrect/ShootOnlineStatusText").GetComponent<TextMeshProUGUI>();
        LDOnlineStatus = transform.Find("LD/LDOnlineIncorrect").GetComponent<Image>();
        LDOnlineStatusText = transform.Find("LD/LDOnlineIncorrect/ShootOnlineStatusText").GetComponent<TextMeshProUGUI>();
        ShootOnlineIncorrect = transform.Find("Shoot/ShootOnlineIncorrect").gameObject;
        UWBOnlineIncorrect = transform.Find("UWB/UWBOnlineIncorrect").gameObject;
        LDOnlineIncorrect = transform.Find("LD/LDOnlineIncorrect").gameObject;

        ShootKickOff.onClick.AddListener(OnShootKickOff);
        UWBKickOff.onClick.AddListener(OnUWBKickOff);
        LDKickOff.onClick.AddListener(OnLDKickOff);

        ShootCancel = transform.Find("Shoot/ShootCancel").GetComponent<Button>();
        ShootConfirm = transform.Find("Shoot/ShootConfirm").GetComponent<Button>();
        ShootCancel.onClick.AddListener(OnShootKickOffCancel);
        ShootConfirm.onClick.AddListener(OnShootKickOffConfirm);

        UWBCancel = transform.Find("UWB/UWBCancel").GetComponent<Button>();
        UWBConfirm = transform.Find("UWB/UWBConfirm").GetComponent<Button>();
        UWBCancel.onClick.AddListener(OnUWBKickOffCancel);
        UWBConfirm.onClick.AddListener(OnUWBKickOffConfirm);

        LDCancel = transform.Find("LD/LDCancel").GetComponent<Button>();
        LDConfirm = transform.Find("LD/LDConfirm").GetComponent<Button>();
        LDCancel.onClick.AddListener(OnLDKickOffCancel);
        LDConfirm.onClick.AddListener(OnLDKickOffConfirm);
    }

	/// <summary>
	/// Login and connection are checked before anything reads robot, so a logged-out or
	/// disconnected panel is left as it was last drawn.
	/// </summary>
	private void DoUpdate()
    {
        if (App.Instance.app_login_time <= 0)
            return;
        if (!m_connState)
            return;

        UpdateDate();
        UpdateKickoffModule();
    }

    private void UpdateDate()
    {
        m_connState = robot.m_data.m_status.connState;
    }

    /// <summary>
    /// Each module follows the same rule. A status of 2 or 3 gives yellow and disables kick-off,
    /// and it also forces the kick-off button visible and hides Cancel and Confirm, so an open
    /// confirmation is dropped. Any other value gives green and re-enables kick-off. For example,
    /// if uwbStatus becomes 3 while the UWB Confirm button is showing, the next frame hides Confirm
    /// and shows a greyed-out kick-off.
    /// </summary>
    private void UpdateKickoffModule()
    {
        // The UWB status is applied whether or not the section is visible. Whether it shows is
        // decided separately from uwbNum below.
        if (robot.m_data.m_module.uwbStatus == 2 || robot.m_data.m_module.uwbStatus == 3)
        {
            UWBOnlineStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelYellow");
            UWBOnlineStatusText.text = "安装不规范";
            UWBOnlineStatusText.color = yellow_color;
            UWBKickOff.interactable = false;
            UWBKickOff.gameObject.SetActive(true);
            if(UWBCancel.gameObject.activeSelf)
            {
                UWBCancel.gameObject.SetActive(false);
            }
            if (UWBConfirm.gameObject.activeSelf)
            {
                UWBConfirm.gameObject.SetActive(false);
            }
        }
        else
        {
            UWBKickOff.interactable = true;
            UWBOnlineStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
            UWBOnlineStatusText.text = "安装规范";
            UWBOnlineStatusText.color = green_color;

        }

        // Only tids 1, 2, 4 and 5 show the shooter section. Every other tid hides it.
        if (robot.m_data.m_tid == 2 || robot.m_data.m_tid == 1 || robot.m_data.m_tid == 4 || robot.m_data.m_tid == 5)
        {
            if (!ShootObj.activeSelf)
            {
                ShootObj.SetActive(true);
            }
        }
        else
        {
            if (ShootObj.activeSelf)
            {
                ShootObj.SetActive(false);
            }
        }

        // A zero module count hides the UWB section. Any non-zero count shows it.
        if (robot.m_data.m_module.uwbNum != 0)
        {
            if (!UWBObj.activeSelf)
            {
                UWBObj.SetActive(true);
            }
        }
        else
        {
            if (UWBObj.activeSelf)
            {
                UWBObj.SetActive(false);
            }
        }

        // The laser detector status is only evaluated while at least one detector is reported.
        // When there are none, the section is hidden and its widgets are left untouched.
        if (robot.m_data.m_module.laserDetNum != 0)
        {
            if (!LDObj.activeSelf)
            {
                LDObj.SetActive(true);
            }
            if (robot.m_data.m_module.laserDetStatus == 2 || robot.m_data.m_module.laserDetStatus == 3)
            {
                LDOnlineStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelYellow");
                LDOnlineStatusText.text = "安装不规范";
                LDOnlineStatusText.color = yellow_color;
                LDKickOff.interactable = false;
                LDKickOff.gameObject.SetActive(true);

                if (LDCancel.gameObject.activeSelf)
                {
                    LDCancel.gameObject.SetActive(false);
                }
                if (LDConfirm.gameObject.activeSelf)
                {
                    LDConfirm.gameObject.SetActive(false);
                }
            }
            else
            {
                LDOnlineStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
                LDOnlineStatusText.text = "安装规范";
                LDOnlineStatusText.color = green_color;
                LDKickOff.interactable = true;
            }

        }
        else
        {
            if (LDObj.activeSelf)
            {
                LDObj.SetActive(false);
            }
        }

        // Tid 2 reads bigshooterDetectStatus, while tids 1, 4 and 5 read
        // smallshooterDetect0Status. Other tids skip this block, and the section is already hidden
        // for them above.
        if (robot.m_data.m_tid == 2)
        {
            if (robot.m_data.m_module.bigshooterDetectStatus == 2 || robot.m_data.m_module.bigshooterDetectStatus == 3)
            {
                ShootOnlineStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelYellow");
                ShootOnlineStatusText.text = "安装不规范";
                ShootOnlineStatusText.color = yellow_color;
                ShootKickOff.interactable = false;
                ShootKickOff.gameObject.SetActive(true);

                if (ShootCancel.gameObject.activeSelf)
                {
                    ShootCancel.gameObject.SetActive(false);
                }
                if (ShootConfirm.gameObject.activeSelf)
                {
                    ShootConfirm.gameObject.SetActive(false);
                }
            }
            else
            {
                ShootOnlineStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
                ShootOnlineStatusText.text = "安装规范";
                ShootOnlineStatusText.color = green_color;
                ShootKickOff.interactable = true;
            }
        }
        else if (robot.m_data.m_tid == 1 || robot.m_data.m_tid == 4 || robot.m_data.m_tid == 5)
        {
            if (robot.m_data.m_module.smallshooterDetect0Status == 2 || robot.m_data.m_module.smallshooterDetect0Status == 3)
            {
                ShootOnlineStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelYellow");
                ShootOnlineStatusText.text = "安装不规范";
                ShootOnlineStatusText.color = yellow_color;
                ShootKickOff.interactable = false;
                ShootKickOff.gameObject.SetActive(true);

                if (ShootCancel.gameObject.activeSelf)
                {
                    ShootCancel.gameObject.SetActive(false);
                }
                if (ShootConfirm.gameObject.activeSelf)
                {
                    ShootConfirm.gameObject.SetActive(false);
                }
            }
            else
            {
                ShootOnlineStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
                ShootOnlineStatusText.text = "安装规范";
                ShootOnlineStatusText.color = green_color;
                ShootKickOff.interactable = true;
            }
        }
    }

    /// <summary>
    /// First step of the two-step kick-off: the button hides and Cancel and Confirm take its place
    /// until one of them is clicked.
    /// </summary>
    private void OnShootKickOff()
    {
        ShootKickOff.gameObject.SetActive(false);
        ShootCancel.gameObject.SetActive(true);
        ShootConfirm.gameObject.SetActive(true);
    }
    private void OnUWBKickOff()
    {
        UWBKickOff.gameObject.SetActive(false);
        UWBCancel.gameObject.SetActive(true);
        UWBConfirm.gameObject.SetActive(true);
    }

    private void OnShootKickOffCancel()
    {
        ShootKickOff.gameObject.SetActive(true);
        ShootCancel.gameObject.SetActive(false);
        ShootConfirm.gameObject.SetActive(false);
    }

    /// <summary>
    /// The guards are repeated here because a click can arrive between frames. If either guard
    /// fails, the handler returns and Cancel and Confirm stay on screen. The robot id fills {0},
    /// and 3 is the fixed argument for the shooter module.
    /// </summary>
    private void OnShootKickOffConfirm()
    {
        if (App.Instance.app_login_time <= 0)
            return;
        if (!m_connState)
            return;

        Utility.JudgeSendGMOrder("-modulewarning {0} 3", robotID);
        ShootKickOff.gameObject.SetActive(true);
        ShootCancel.gameObject.SetActive(false);
        ShootConfirm.gameObject.SetActive(false);
    }

    private void OnUWBKickOffCancel()
    {
        UWBKickOff.gameObject.SetActive(true);
        UWBCancel.gameObject.SetActive(false);
        UWBConfirm.gameObject.SetActive(false);
    }

    private void OnUWBKickOffConfirm()
    {
        if (App.Instance.app_login_time <= 0)
            return;
        if (!m_connState)
            return;

        // Same flow as the shooter confirm, with 14 as the fixed argument for UWB.
        Utility.JudgeSendGMOrder("-modulewarning {0} 14", robotID);
        UWBKickOff.gameObject.SetActive(true);
        UWBCancel.gameObject.SetActive(false);
        UWBConfirm.gameObject.SetActive(false);
    }
    private void OnLDKickOff()
    {
        LDKickOff.gameObject.SetActive(false);
        LDCancel.gameObject.SetActive(true);
        LDConfirm.gameObject.SetActive(true);
    }

    private void OnLDKickOffCancel()
    {
        LDKickOff.gameObject.SetActive(true);
        LDCancel.gameObject.SetActive(false);
        LDConfirm.gameObject.SetActive(false);
    }

    private void OnLDKickOffConfirm()
    {
        if (App.Instance.app_login_time <= 0)
            return;
        if (!m_connState)
            return;

        // Same flow again, with 17 as the fixed argument for the laser detector.
        Utility.JudgeSendGMOrder("-modulewarning {0} 17", robotID);
        LDKickOff.gameObject.SetActive(true);
        LDCancel.gameObject.SetActive(false);
        LDConfirm.gameObject.SetActive(false);
    }
}
