/*
 * Robot panel that runs the base per-frame update but then forces the checkin timestamp object
 * hidden; after base setup it attaches a performance-settings component and initialises it with
 * the robot ID.
 */
using UnityEngine;

public class RobotPanelRMUC:RobotPanel
{
    void Start()
    {
        Debuger.Log(DebugLogEnum.JUDGE, "rmuc robot panel created");
    }
    public override void DoUpdate()
    {
        base.DoUpdate();
        if (CheckinTimestampObj.activeSelf)
            CheckinTimestampObj.SetActive(false);
    }
    public override void Init(int robotid)
    {
        base.Init(robotid);
        // 添加RobotPanelPerformanceSet字段
        PerformanceSetObj.AddComponent<RobotPanelPerformanceSet>();
        PerformanceSetObj.GetComponent<RobotPanelPerformanceSet>().Init(robotID);
    }
}
