/*
 * Checkin robot panel that reuses the base setup and per-frame update, then puts the chassis power
 * curve into power detection mode.
 */
using UnityEngine;

public class RobotPanelMELMETORCheckin:RobotPanel
{
    void Start()
    {
        Debuger.Log(DebugLogEnum.JUDGE, "melmetor checkin robot panel created");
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
