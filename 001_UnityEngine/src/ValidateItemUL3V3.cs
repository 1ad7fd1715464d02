/*
 * Fills the ValidateItem result panel for 3v3 with the Middle column aligned upper left. On each
 * enable after Start, if the item is enabled, it copies the app's result info, builds the win
 * reason panel, adds an entry for every robot, then adds three red-versus-blue integer rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class ValidateItemUL3V3 : MonoBehaviour
{
  private ValidateItem ValidateItem;

  private void Start()
  {
    this.ValidateItem = this.transform.GetComponent<ValidateItem>();
    this.ValidateItem.Init();
    this.transform.Find("Middle").GetComponent<VerticalLayoutGroup>().childAlignment = TextAnchor.UpperLeft;
  }

  private void OnEnable()
  {
    // Returns on the first OnEnable, which comes before Start sets ValidateItem, and whenever the
    // item's enable flag is false.
    if (!((Object) this.ValidateItem != (Object) null) || !this.ValidateItem.enable)
      return;
    this.ValidateItem.resultInfo = App.Instance.ResultInfo;
    this.ValidateItem.InitWinReasonPanel();
    this.InitRobotItem();
    this.InitMiddleItem();
  }

  private void InitRobotItem()
  {
    // Every robot ID in the list is passed to InitRobot, with no team filtering.
    foreach (int robotWithClientId in App.Instance.RobotWithClientIDList)
      this.ValidateItem.InitRobot(robotWithClientId);
  }

  private void InitMiddleItem()
  {
    this.ValidateItem.InitMiddleNum("胜利点", this.ValidateItem.resultInfo.redVictoryPoint, this.ValidateItem.resultInfo.blueVictoryPoint, DecimalType.INT);
    this.ValidateItem.InitMiddleNum("伤害血量", this.ValidateItem.resultInfo.RedHits, this.ValidateItem.resultInfo.BlueHits, DecimalType.INT);
    this.ValidateItem.InitMiddleNum("机器人血量", this.ValidateItem.resultInfo.RedCurrentHp, this.ValidateItem.resultInfo.BlueCurrentHp, DecimalType.INT);
  }
}
