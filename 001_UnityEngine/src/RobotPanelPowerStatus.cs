/*
 * Judge-side panel for one robot that shows the power state of its shooter, chassis and gimbal,
 * shows whether referee power control is in effect, and offers buttons that send power and
 * activation commands for that robot. Init looks up the robot, binds the child widgets by name,
 * then hides or moves rows by robot type. Each frame, once logged in and while the stored
 * connection flag is true, Update re-reads that flag and repaints the three power badges and the
 * referee badge from the robot's data. Every button handler repeats the same login and connection
 * guard before sending its command with the robot ID.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RobotPanelPowerStatus : MonoBehaviour
{
    //界面元素
    Button RecoverRuleCtrl;                 // 重启规则控制
    Button TemporaryActivation;             // 紧急激活
    Button ShooterPowerOn;                  // 射击上电  
    Button ShooterPowerOff;                 // 射击掉电
    Button ChassisPowerOn;                  // 底盘上电
    Button ChassisPowerOff;                 // 底盘掉电
    Button PanPowerOn;                      // 云台上电
    Button PanPowerOff;                     // 云台掉电
    Image RefereeAuthorityStatus;           // 裁判权限状态
    Image ShooterPowerStatus;               // 射击上电状态
    Image ChassisPowerStatus;               // 底盘上电状态
    Image PanPowerStatus;                   // 云台上电状态
    TextMeshProUGUI RobotStatusTip;         // 机器人状态提示
    TextMeshProUGUI ShooterText;            // 射击状态
    TextMeshProUGUI ChassisText;            // 底盘状态
    TextMeshProUGUI PanText;                // 云台状态

    // 变量相关
    bool m_connState = false;
    /// <summary>
    /// Robot ID given to Init, used for the user lookup and as the first argument of every command.
    /// </summary>
    int robotID;
    /// <summary>
    /// User record whose m_data supplies the power values, control flags and connection and
    /// survival state read by every update method.
    /// </summary>
    User robot;

    void Start()
    {
        
    }

    void Update()
    {
        if(App.Instance.app_login_time > 0 && m_connState)
        {
            // UpdateDate runs first so the connection flag is current, though the two paint calls
            // below still run in this frame even if the flag has just turned false.
            UpdateDate ();
            UpdateStatus();
            UpdateRefereeAuthorityStatus();
        }
    }

    public void Init(int robotid)
    {
        robotID = robotid;
        // The ID is widened to ulong for the lookup, and Init relies on it returning a user, since
        // that user's data is read on the next line.
        robot = App.Instance.FindUser_ByUID((ulong)robotID);
        m_connState = robot.m_data.m_status.connState;

        // Widgets must be bound before the type switch below, which hides and moves them; until
        // this call every widget field is null.
        InitGameObject();

        // Any type other than 3, 5 or 7 keeps every row at its prefab position.
        switch (robot.m_data.m_tid)
        {
            case 3: // 哨兵, 没有发射机构
                // 隐藏发射机构部分
                ShooterText.gameObject.SetActive(false);
                ShooterPowerStatus.gameObject.SetActive(false);
                ShooterPowerOn.gameObject.SetActive(false);
                ShooterPowerOff.gameObject.SetActive(false);

                // 修改界面布局   
                ChassisText.GetComponent<RectTransform>().anchoredPosition = new Vector2(20, -117);
                ChassisText.text = "底盘";
                ChassisPowerStatus.GetComponent<RectTransform>().anchoredPosition = new Vector2(96, -115);
                ChassisPowerOn.GetComponent<RectTransform>().anchoredPosition = new Vector2(180, -115);
                ChassisPowerOff.GetComponent<RectTransform>().anchoredPosition = new Vector2(292, -115);

                PanText.GetComponent<RectTransform>().anchoredPosition = new Vector2(20, -157);
                PanText.text = "云台";
                PanPowerStatus.GetComponent<RectTransform>().anchoredPosition = new Vector2(96, -155);
                PanPowerOn.GetComponent<RectTransform>().anchoredPosition = new Vector2(180, -155);
                PanPowerOff.GetComponent<RectTransform>().anchoredPosition = new Vector2(292, -155);
                break;
            case 5: // 机甲大师
                // 隐藏底盘部分
                ChassisText.gameObject.SetActive(false);
                ChassisPowerStatus.gameObject.SetActive(false);
                ChassisPowerOn.gameObject.SetActive(false);
                ChassisPowerOff.gameObject.SetActive(false);

                // 关闭激活按钮
                TemporaryActivation.gameObject.SetActive(false);

                // 更改名称
                PanText.text = "云台";
                break;
            case 7: // 雷达
                // 隐藏底盘部分
                ChassisText.gameObject.SetActive(false);
                ChassisPowerStatus.gameObject.SetActive(false);
                ChassisPowerOn.gameObject.SetActive(false);
                ChassisPowerOff.gameObject.SetActive(false);

                // 隐藏发射机构部分
                ShooterText.gameObject.SetActive(false);
                ShooterPowerStatus.gameObject.SetActive(false);
                ShooterPowerOn.gameObject.SetActive(false);
                ShooterPowerOff.gameObject.SetActive(false);

                // 修改云台部分位置
                PanText.text = "云台(激光)";
                PanText.GetComponent<RectTransform>().anchoredPosition = new Vector2(20, -117);
                PanPowerStatus.GetComponent<RectTransform>().anchoredPosition = new Vector2(96, -115);
                PanPowerOn.GetComponent<RectTransform>().anchoredPosition = new Vector2(180, -115);
                PanPowerOff.GetComponent<RectTransform>().anchoredPosition = new Vector2(292, -115);

                // 关闭激活按钮
                TemporaryActivation.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Each Find takes a direct child name, so the names here must match the prefab: a missing
    /// child makes Find return null and GetComponent then throws. Listeners are added on every
    /// call, so running Init twice would make one click send each command twice.
    /// </summary>
    void InitGameObject()
    {
        // Robot
        RecoverRuleCtrl = this.transform.Find("RecoverRuleCtrl").GetComponent <Button>();
        TemporaryActivation = this.transform.Find("TemporaryActivation").GetComponent <Button>();
        ShooterPowerStatus = this.transform.Find("ShooterPowerStatus").GetComponent <Image>();
        ShooterPowerOn = this.transform.Find("ShooterPowerOn").GetComponent <Button>();
        ShooterPowerOff = this.transform.Find("ShooterPowerOff").GetComponent <Button>();
        ChassisPowerStatus = this.transform.Find("ChassisPowerStatus").GetComponent <Image>();
        ChassisPowerOn = this.transform.Find("ChassisPowerOn").GetComponent <Button>();
        ChassisPowerOff = this.transform.Find("ChassisPowerOff").GetComponent <Button>();
        RefereeAuthorityStatus = this.transform.Find("RefereeAuthorityStatus").GetComponent <Image>();
        PanPowerStatus = this.transform.Find("PanPowerStatus").GetComponent <Image>();
        PanPowerOn = this.transform.Find("PanPowerOn").GetComponent <Button>();
        PanPowerOff = this.transform.Find("PanPowerOff").GetComponent <Button>();
        RobotStatusTip = this.transform.Find("RobotStatusTip").GetComponent <TextMeshProUGUI>();
        ShooterText = this.transform.Find("ShooterText").GetComponent <TextMeshProUGUI>();
        ChassisText = this.transform.Find("ChassisText").GetComponent <TextMeshProUGUI>();
        PanText = this.transform.Find("PanText").GetComponent <TextMeshProUGUI>();
        // 按钮监听
        RecoverRuleCtrl.onClick.AddListener(OnRecoverRuleCtrl);
        TemporaryActivation.onClick.AddListener(OnTemporaryActivation);
        ShooterPowerOn.onClick.AddListener(OnShooterPowerOn);
        ShooterPowerOff.onClick.AddListener(OnShooterPowerOff);
        ChassisPowerOn.onClick.AddListener(OnChassisPowerOn);
        ChassisPowerOff.onClick.AddListener(OnChassisPowerOff);
        PanPowerOn.onClick.AddListener(OnPanPowerOn);
        PanPowerOff.onClick.AddListener(OnPanPowerOff);
    }

    /// <summary>
    /// Only the connection flag is refreshed here; the paint methods read power values directly
    /// from robot.m_data.
    /// </summary>
    void UpdateDate()
    {
        m_connState = robot.m_data.m_status.connState;
    }

    // 更新各部件上电状态
    void UpdateStatus() {
        //Shooter
        if(robot.m_data.shooterPower == 0) {
            // A power value of 0 means powered, the same encoding the handlers below send (0 on, 1
            // off); any non-zero value gets the grey powered-off badge. The chassis and gimbal
            // blocks follow the same rule.
            ShooterPowerStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
            ShooterPowerStatus.GetComponentInChildren<TMP_Text>().text = "已上电";
            // Green text is RGB 70, 202, 123 out of 255; the powered-off text below is white at
            // alpha 0.5019608, which is 128/255.
            ShooterPowerStatus.GetComponentInChildren<TMP_Text>().color = new Color((float)70/255, (float)202/255, (float)123/255);
        }
        else {
            ShooterPowerStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGray");
            ShooterPowerStatus.GetComponentInChildren<TMP_Text>().text = "已断电";
            ShooterPowerStatus.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5019608f);
        }

        //Chassis
        if(robot.m_data.chassisPower == 0) {
            ChassisPowerStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
            ChassisPowerStatus.GetComponentInChildren<TMP_Text>().text = "已上电";
            ChassisPowerStatus.GetComponentInChildren<TMP_Text>().color = new Color((float)70/255, (float)202/255, (float)123/255);
        }
        else {
            ChassisPowerStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGray");
            ChassisPowerStatus.GetComponentInChildren<TMP_Text>().text = "已断电";
            ChassisPowerStatus.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5019608f);
        }

        //Pan
        if(robot.m_data.panPower == 0) {
            PanPowerStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
            PanPowerStatus.GetComponentInChildren<TMP_Text>().text = "已上电";
            PanPowerStatus.GetComponentInChildren<TMP_Text>().color = new Color((float)70/255, (float)202/255, (float)123/255);
        }
        else {
            PanPowerStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGray");
            PanPowerStatus.GetComponentInChildren<TMP_Text>().text = "已断电";
            PanPowerStatus.GetComponentInChildren<TMP_Text>().color = new Color(1, 1, 1, 0.5019608f);
        }
    }

    /// <summary>
    /// Referee authority counts as active when any one of the chassis, gimbal or shooter control
    /// flags equals 1; the restored-rule badge needs all three to be something other than 1.
    /// </summary>
    void UpdateRefereeAuthorityStatus() {
        if(robot.m_data.chassisPowerCtrl == 1 || robot.m_data.gimbalPowerCtrl == 1 || robot.m_data.shooterPowerCtrl == 1) {
            RefereeAuthorityStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelYellow");
            RefereeAuthorityStatus.GetComponentInChildren<TMP_Text>().text = "裁判权限已生效";
            // Yellow-orange text, RGB 255, 159, 10.
            RefereeAuthorityStatus.GetComponentInChildren<TMP_Text>().color = new Color((float)1, (float)159/255, (float)10/255);
        }
        else {
            RefereeAuthorityStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
            RefereeAuthorityStatus.GetComponentInChildren<TMP_Text>().text = "已恢复规则控制";
            RefereeAuthorityStatus.GetComponentInChildren<TMP_Text>().color = new Color((float)70/255, (float)202/255, (float)123/255);
        }

        // The tip is decided from the label text set just above rather than from the flags, so the
        // two literals must stay identical; it shows only while referee authority is active and
        // the robot's survivalState is true.
        if(RefereeAuthorityStatus.GetComponentInChildren<TMP_Text>().text == "裁判权限已生效" && robot.m_data.m_status.survivalState) {
            RobotStatusTip.gameObject.SetActive(true);
        }
        else {
            RobotStatusTip.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Every handler returns silently when there is no login or the cached connection flag is
    /// false, so clicks for a disconnected robot do nothing and give no feedback.
    /// </summary>
    void OnRecoverRuleCtrl() {
        if(App.Instance.app_login_time <= 0 || !m_connState) {
            return;
        }
        // Sends the restore command with only the robot ID; for robot 3 the arguments are "-power
        // {0}" and 3.
        Utility.JudgeSendGMOrder("-power {0}", robotID);
    }

    // 紧急激活
    void OnTemporaryActivation() {
        if(App.Instance.app_login_time <= 0 || !m_connState) {
            return;
        }
        Utility.JudgeSendGMOrder("-tempactivate {0}", robotID);
    }

    //射击上电
    void OnShooterPowerOn() {
        if(App.Instance.app_login_time <= 0 || !m_connState) {
            return;
        }
        // The second argument is the power value, 0 for on and 1 for off, which matches what
        // UpdateStatus reads back from shooterPower.
        Utility.JudgeSendGMOrder("-shooter {0} {1}", robotID, 0);
    }

    //射击掉电
    void OnShooterPowerOff() {
        if(App.Instance.app_login_time <= 0 || !m_connState) {
            return;
        }
        Utility.JudgeSendGMOrder("-shooter {0} {1}", robotID, 1);
    }

    //底盘上电
    void OnChassisPowerOn() {
        if(App.Instance.app_login_time <= 0 || !m_connState) {
            return;
        }
        // Chassis power uses the "-shock" command with the same 0/1 argument as the shooter.
        Utility.JudgeSendGMOrder("-shock {0} {1}", robotID, 0);
    }

    //底盘掉电
    void OnChassisPowerOff() {
        if(App.Instance.app_login_time <= 0 || !m_connState) {
            return;
        }
        Utility.JudgeSendGMOrder("-shock {0} {1}", robotID, 1);
    }

    //云台上电
    void OnPanPowerOn() {
        if(App.Instance.app_login_time <= 0 || !m_connState) {
            return;
        }
        // Gimbal commands use "-gimbal"; the widgets are named Pan, but the state comes from
        // panPower and the control flag from gimbalPowerCtrl.
        Utility.JudgeSendGMOrder("-gimbal {0} {1}", robotID, 0);
    }

    //云台掉电
    void OnPanPowerOff() {
        if(App.Instance.app_login_time <= 0 || !m_connState) {
            return;
        }
        Utility.JudgeSendGMOrder("-gimbal {0} {1}", robotID, 1);
    }
}
