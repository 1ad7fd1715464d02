/*
 * A robot panel that, after each base update, hides the check-in timestamp object if it is active.
 * On Init it adds and initialises its own performance-set component and hides the
 * CapEnergyCurveObj.
 */
using UnityEngine;
using UnityEngine.UI;

public class RobotPanelMELMETOR : RobotPanel
{
  private void Start() => Debuger.Log(DebugLogEnum.JUDGE, "melmetor robot panel created");

  public override void DoUpdate()
  {
    base.DoUpdate();
    if (!this.CheckinTimestampObj.activeSelf)
      return;
    this.CheckinTimestampObj.SetActive(false);
  }

  public override void Init(int robotid)
  {
    base.Init(robotid);
    this.PerformanceSetObj.AddComponent<RobotPanelPerformanceSetMELMETOR>();
    this.PerformanceSetObj.GetComponent<RobotPanelPerformanceSetMELMETOR>().Init(this.robotID);
    this.CapEnergyCurveObj.SetActive(false);
  }
}
