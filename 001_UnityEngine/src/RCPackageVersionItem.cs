/*
 * A single robot's row in the RC version panel. Each frame it shows the robot's name and label and
 * chooses a background sprite, text and colour from that robot's rcVersion.versionState. Start
 * finds the child widgets, and Init binds the user found by id. Update does nothing until Init has
 * run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;
using TMPro;

public class RCPackageVersionItem : MonoBehaviour { 

    TextMeshProUGUI robot_name;
    TextMeshProUGUI robot_type;

    Image ModuleVersion;
    TextMeshProUGUI ModuleVersionText;

    private int robotID;
    private User robot;
    private bool isinit;

    void Start()
    {
        robot_name = transform.Find("RobotName").GetComponent<TextMeshProUGUI>();
        robot_type = transform.Find("RobotID").GetComponent<TextMeshProUGUI>();

        ModuleVersion = transform.Find("ModuleVersionStatus/ModuleVersion").GetComponent<Image>();
        ModuleVersionText = transform.Find("ModuleVersionStatus/ModuleVersion/ModuleVersionText").GetComponent<TextMeshProUGUI>();

    }   

    void Update()
    {
        if (!isinit)
            return;

        int temptate = 0;

        // The name comes from Utility.GetRobotName here, not from a local helper.
        robot_name.text = Utility.GetRobotName(robotID);
        robot_type.text = Utility.GetRobotNameLabelByRobotId(robotID);

        temptate = robot.m_data.rcVersion.versionState;
        // State 0 shows grey "不适用" at half alpha, and state 1 shows the version in green. Any
        // other value, including negative ones, shows the version in yellow.
        switch (temptate)
        {
            case 0: ModuleVersion.sprite = SpriteManager.Get("ServerUI_RobotPanelGrayBg"); ModuleVersionText.text = "不适用"; ModuleVersionText.color = new Color(1, 1, 1, 0.5f); break;
            case 1: ModuleVersion.sprite = SpriteManager.Get("ServerUI_RobotPanelGreenBg"); ModuleVersionText.text = robot.m_data.rcVersion.curMoudleVersion; ModuleVersionText.color = new Color(70.0f / 255.0f, 202.0f / 255.0f, 123.0f / 255.0f); break;
            default: ModuleVersion.sprite = SpriteManager.Get("ServerUI_RobotPanelYellowBg"); ModuleVersionText.text = robot.m_data.rcVersion.curMoudleVersion; ModuleVersionText.color = new Color(255.0f / 255.0f, 159.0f / 255.0f, 10.0f / 255.0f); break;
        }

    }

    public void Init(int robotid)
    {
        robotID = robotid;
        // The user is looked up once and kept. Update dereferences robot.m_data.rcVersion with no
        // null check, so a user must exist for this id.
        robot = App.Instance.FindUser_ByUID((ulong)robotID);
        isinit = true;
    }
}
