/*
 * Checkin robot panel that reuses the base setup and per-frame update, then puts the chassis power
 * curve into power detection mode.
 */
using UnityEngine;

public class RobotPanelRMUCCheckin:RobotPanel
{
    void Start()
    {
        Debuger.Log(DebugLogEnum.JUDGE, "rmuc checkin robot panel created");
    }
    public override void DoUpdate()
    {
        base.DoUpdate();
    }
    public override void Init(int robotid)
    {
        base.Init(robotid);
        ChassisPowerCurveObj.GetComponent<ChassisPowerCurve>().ShowPowerDetection();
    }
}
