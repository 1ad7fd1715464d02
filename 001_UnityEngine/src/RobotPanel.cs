/*
 * Shows the detail panel for one robot. Init(robotid) resolves the user, passes the same id to
 * each child component, hides sections and repositions the temperature label by robot tid, then
 * runs a first refresh. Each frame, DoUpdate pulls the connection flag, balance flag, check-in
 * time, level, experience and temperature from robot, and it destroys the panel once the app is
 * logged out or the robot is disconnected. The experience button sends a GM "-upgrade" order.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RobotPanel : MonoBehaviour
{
    protected GameObject RobotStatusObj;
    protected GameObject RobotModuleOptObj;
    protected GameObject PowerStatusObj;
    protected GameObject ModuleVersionObj;
    protected GameObject SNCheckObj;
    protected GameObject PerformanceSetObj;
    protected GameObject ArmorLifeObj;
    protected GameObject ChassisPowerCurveObj;
    protected GameObject CapEnergyCurveObj;
    protected GameObject ShootHeatCurveObj;
    /// <summary>
    /// This is public so other code can reach it, but it is hidden from the Inspector. It is still
    /// found by path in InitGameObject.
    /// </summary>
    [HideInInspector]
    public GameObject CheckinTimestampObj;

    TMP_Text RobotName;
    TMP_Text CheckInText;
    TMP_Text LevelTitle;
    TMP_Text RobotLevelText;
    TMP_Text ExperienceTitle;
    TMP_Text ExperienceNum;
    TMP_Text TcTemperature;
    TMP_InputField AddExperienceInput;
    Button AddExperience;
    Button MaskCloseButton;
    Button Close;

    public User robot;
    [HideInInspector]
    public int robotID;
    private uint robotTid;

    /// <summary>
    /// These cache the latest robot values. UpdateDate fills them each frame, and the Update*
    /// methods read them to render.
    /// </summary>
    private bool m_connState;
    private int m_level;
    private float m_curExp;
    private float m_expLevelUp;
    private byte m_isBalance;
    private uint m_checkInTimeStamp;
    /// <summary>
    /// This starts at 0, so the label is first written when a non-zero reading arrives. A reading
    /// of 0 never overwrites the prefab text.
    /// </summary>
    int txTemperatureValue;

    void Start()
    {
        Debuger.Log(DebugLogEnum.JUDGE, "robot panel created");
    }

    void Update()
    {
        DoUpdate();
    }

    /// <summary>
    /// InitGameObject must run first, because every later step uses the objects it finds. The child
    /// components are initialized before any section is deactivated, so hidden sections still
    /// receive their robot id.
    /// </summary>
    public virtual void Init(int robotid)
    {
        InitGameObject();
        robotID = robotid;
        robot = App.Instance.FindUser_ByUID((ulong)robotID);
        robotTid = robot.m_data.m_tid;
        m_connState = robot.m_data.m_status.connState;

        RobotStatusObj.GetComponent<RobotPanelStatus>().Init(robotID);
        PowerStatusObj.GetComponent<RobotPanelPowerStatus>().Init(robotID);
        ModuleVersionObj.GetComponent<RobotPanelModuleVerision>().Init(robotID);
        SNCheckObj.GetComponent<RobotPanelSNCheck>().Init(robotID);
        RobotModuleOptObj.GetComponent<RobotModuleOpt>().Init(robotID);
        ChassisPowerCurveObj.GetComponent<ChassisPowerCurve>().Init(robotID);
        CapEnergyCurveObj.GetComponent<CapEnergyCurve>().Init(robotID);
        CheckinTimestampObj.GetComponent<CheckinTimestamp>().Init(robotID);

        // Tid 6 hides power status, performance, armor, the three curves and module options. Tid 7
        // hides the same set except power status. Tid 5 hides only the three curves.
        if (robotTid == 6 )
        {
            PowerStatusObj.SetActive(false);
            PerformanceSetObj.SetActive(false);
            ArmorLifeObj.SetActive(false);
            ChassisPowerCurveObj.SetActive(false);
            CapEnergyCurveObj.SetActive(false);
            ShootHeatCurveObj.SetActive(false);
            RobotModuleOptObj.SetActive(false);
        }else if( robotTid == 7)
        {
            PerformanceSetObj.SetActive(false);
            ArmorLifeObj.SetActive(false);
            ChassisPowerCurveObj.SetActive(false);
            CapEnergyCurveObj.SetActive(false);
            ShootHeatCurveObj.SetActive(false);
            RobotModuleOptObj.SetActive(false);
        }else if( robotTid == 5)
        {
            ChassisPowerCurveObj.SetActive(false);
            CapEnergyCurveObj.SetActive(false);
            ShootHeatCurveObj.SetActive(false);
        }

        // Tids 3 and 4 lose the experience controls. Tids 6 and 7 also lose the level display.
        if (robotTid == 4 || robotTid == 3)
        {
            AddExperienceInput.gameObject.SetActive(false);
            AddExperience.gameObject.SetActive(false);

            ExperienceTitle.gameObject.SetActive(false);
            ExperienceNum.gameObject.SetActive(false);
        }
        else if(robotTid == 6 || robotTid == 7)
        {
            LevelTitle.gameObject.SetActive(false);
            RobotLevelText.gameObject.SetActive(false);

            AddExperienceInput.gameObject.SetActive(false);
            AddExperience.gameObject.SetActive(false);

            ExperienceTitle.gameObject.SetActive(false);
            ExperienceNum.gameObject.SetActive(false);
        }

        // This moves the parent of the temperature label, not the label itself. The Vector3 case
        // drops z when it converts to anchoredPosition. Tids 6 and 7 hide it, and any other tid
        // keeps the prefab position.
        switch(robotTid)
        {
            case 2:
                TcTemperature.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector3(999, -28, 0);
                break;
            case 1:
                TcTemperature.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(1247, -28);
                break;
            case 3:
            case 4:
                TcTemperature.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(619, -28);
                break;
            case 5:
                TcTemperature.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(999, -28);
                break;
            case 6:
            case 7:
                TcTemperature.transform.parent.gameObject.SetActive(false);
                break;
        }

        // m_isBalance is still 0 here, so the name first renders as non-balance. The DoUpdate that
        // follows reads the real flag and calls UpdateName again if it differs.
        UpdateName();
        DoUpdate();
    }

    public virtual void InitGameObject()
    {
        RobotStatusObj = transform.Find("RobotStatus").gameObject;
        RobotModuleOptObj = transform.Find("RobotModuleOpt").gameObject;
        PowerStatusObj = transform.Find("PowerStatus").gameObject;
        ModuleVersionObj = transform.Find("ModuleVersion").gameObject;
        SNCheckObj = transform.Find("SNCheck").gameObject;
        PerformanceSetObj = transform.Find("PerformanceSet").gameObject;
        ArmorLifeObj = transform.Find("ArmorLife").gameObject;
        ChassisPowerCurveObj = transform.Find("ChassisPowerCurve").gameObject;
        CapEnergyCurveObj = transform.Find("CapEnergyCurve").gameObject;
        ShootHeatCurveObj = transform.Find("ShootHeatCurve").gameObject;
        CheckinTimestampObj = transform.Find("CheckinTimestamp").gameObject;

        RobotName = transform.Find("RobotName").GetComponent<TMP_Text>();
        CheckInText = transform.Find("CheckInText").GetComponent<TMP_Text>();
        LevelTitle = transform.Find("LevelTitle").GetComponent<TMP_Text>();
        RobotLevelText = transform.Find("RobotLevelText").GetComponent<TMP_Text>();
        ExperienceTitle = transform.Find("ExperienceTitle").GetComponent<TMP_Text>();
        ExperienceNum = transform.Find("ExperienceNum").GetComponent<TMP_Text>();
        TcTemperature = transform.Find("TemperatureText/TcTemperature").GetComponent<TMP_Text>();
        AddExperienceInput = transform.Find("AddExperienceInput").GetComponent<TMP_InputField>();
        AddExperience = transform.Find("AddExperience").GetComponent<Button>();
        MaskCloseButton = transform.Find("Mask").GetComponent<Button>();
        Close = transform.Find("Close").GetComponent<Button>();
		
        AddExperienceInput.contentType = TMP_InputField.ContentType.DecimalNumber;

        AddExperience.onClick.AddListener(OnAddExperience);
        MaskCloseButton.onClick.AddListener(OnClose);
        Close.onClick.AddListener(OnClose);
    }

    /// <summary>
    /// Both exit paths destroy the panel. m_connState is refreshed inside UpdateDate, so a
    /// disconnect seen in one frame still renders that frame and closes on the next.
    /// </summary>
    public virtual void DoUpdate()
    {
        if (App.Instance.app_login_time <= 0)
        {
            OnClose();
            return;
        }
        if (m_connState)
        {
            UpdateDate();
            UpdataCheckInStats();
            UpdateExp();
            UpdateTcTemperature();
        }
        else
        {
            OnClose();
        }
    }

    private void UpdateDate()
    {
        m_connState = robot.m_data.m_status.connState;
        // The name is rebuilt only when the balance flag changes, not every frame.
        if (m_isBalance != robot.m_data.m_performance.isBalance)
        {
            m_isBalance = robot.m_data.m_performance.isBalance;
            UpdateName();
        }
        m_checkInTimeStamp = robot.m_data.checkInTimeStamp;
        // Each attribute is cast to int before it is stored, so an experience of 12.7 is stored
        // and shown as 12.
        m_level = (int)robot.GetVal(enumAttr.attr_Player_Level);
        m_curExp = (int)robot.GetVal(enumAttr.attr_Player_Exp);
        m_expLevelUp = (int)robot.GetVal(enumAttr.attr_Player_ExpLevelUp);
    }

    /// <summary>
    /// Ids 1–9 map to side "R" with the same number. Ids 101–109 map to "B" and subtract 100, so
    /// 103 becomes "B3" with the infantry label, or the balance variant when m_isBalance is
    /// non-zero. Any other id leaves the number at 0 and the side and identity empty, giving "0 ".
    /// </summary>
    private void UpdateName()
    {
        int robotNumber = 0;
        string robotIdentity = "";
        string robotSide = "";

        if (robotID >= 1 && robotID <= 9)
        {
            robotNumber = robotID;
            robotSide = "R";
        }
        if (robotID >= 101 && robotID <= 109)
        {
            robotNumber = robotID - 100;
            robotSide = "B";
        }

        switch (robotNumber)
        {
            case 1:
                robotIdentity = "英雄";
                break;
            case 2:
                robotIdentity = "工程";
                break;
            case 3:
            case 4:
            case 5:
                if (m_isBalance != 0)
                {
                    robotIdentity = "平衡步兵";
                }
                else
                {
                    robotIdentity = "步兵";
                }
                break;
            case 6:
                robotIdentity = "空中";
                break;
            case 7:
                robotIdentity = "哨兵";
                break;
            case 8:
                robotIdentity = "飞镖";
                break;
            case 9:
                robotIdentity = "雷达";
                break;
        }
        RobotName.text = robotSide + robotNumber + " " + robotIdentity;
    }

    private void UpdataCheckInStats()
    {
        // The stored value is treated as seconds since the Unix epoch in UTC, so the formatted
        // time shows UTC clock time. A timestamp of 0 falls far outside the window and reads as
        // not checked in.
        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(m_checkInTimeStamp);
        TimeSpan ts = DateTime.Now - dt;

        // The check-in only counts within a window that is strictly positive and under 10800 s,
        // which is three hours.
        if (ts.TotalSeconds < 3 * 3600 && ts.TotalSeconds > 0)
        {
            string timeString = dt.ToString("yyyy/MM/dd HH:mm:ss");
            CheckInText.text = timeString + " 通过检录";
        }
        else
        {
            CheckInText.text = "未通过检录";
        }
    }

    private void UpdateExp()
    {
        RobotLevelText.text = m_level.ToString();
        // Tid 4 skips the experience text, which is already hidden for it in Init.
        if (robotTid != 4)
        {
            ExperienceNum.text = m_curExp + "/" + m_expLevelUp;
        }
    }

    void UpdateTcTemperature()
    {
        if (txTemperatureValue != robot.m_data.vtmData.current_tx_temperature)
        {
            txTemperatureValue = robot.m_data.vtmData.current_tx_temperature;
            TcTemperature.text = txTemperatureValue + "°C";
        }
    }

    /// <summary>
    /// No order is sent if the app is logged out, the text is empty, parsing fails or the value is
    /// negative. A value of 0 passes. The DecimalNumber content type set in InitGameObject
    /// restricts what can be typed, but the text is still parsed and checked here.
    /// </summary>
    private void OnAddExperience()
    {
        if (App.Instance.app_login_time <= 0)
        {
            return;
        }

        if (string.IsNullOrEmpty(AddExperienceInput.text))
        {
            return;
        }

        bool convertSuccess = float.TryParse(AddExperienceInput.text, out var value);
        if (!convertSuccess)
        {
            Debuger.Warning(DebugLogEnum.JUDGE, "经验增加文本转成float失败,文本为:{0}", AddExperienceInput.text);
            return;
        }

        if (value < 0)
        {
            Debuger.Warning(DebugLogEnum.JUDGE, "经验增加为负值不执行,数值为:{0}", value);
            return;
        }

        Utility.JudgeSendGMOrder("-upgrade {0} {1}", robotID, value);
    }

    /// <summary>
    /// The Mask button, the Close button and DoUpdate all end here, and each destroys the whole
    /// panel GameObject.
    /// </summary>
    private void OnClose()
    {
        Debuger.Warning(DebugLogEnum.JUDGE, "Close Robot Panel1111 ********************************************************************************************");
        Destroy(this.gameObject);
    }
}
