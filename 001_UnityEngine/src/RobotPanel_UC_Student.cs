/*
 * Specializes RobotPanel. Init hides the capacitor energy curve and attaches a
 * RobotPanelPerformanceSet bound to the robot id. Every DoUpdate runs the base update first and
 * then hides the check-in timestamp.
 */
using UnityEngine;
using UnityEngine.UI;

public class RobotPanel_UC_Student : RobotPanel
{
    void Start()
    {
        Debuger.Log(DebugLogEnum.JUDGE, "rmuc student robot panel created");
    }
    public override void DoUpdate()
    {
        base.DoUpdate();
        // Checking activeSelf first means SetActive is called only when the base update has shown
        // the timestamp.
        if(CheckinTimestampObj.activeSelf)
        {
            CheckinTimestampObj.SetActive(false);
        }
    }
    public override void Init(int robotid)
    {
        base.Init(robotid);
        CapEnergyCurveObj.SetActive(false);
        PerformanceSetObj.AddComponent<RobotPanelPerformanceSet>();
        PerformanceSetObj.GetComponent<RobotPanelPerformanceSet>().Init(robotID);
    }
}
