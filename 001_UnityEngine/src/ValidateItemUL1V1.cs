/*
 * Fills the ValidateItem result panel for 1v1. Start initialises the item and centres the Middle
 * column. Each later enable copies the app's result info, builds the win reason panel and adds
 * four rows of red-versus-blue values.
 */
using UnityEngine;
using UnityEngine.UI;

public class ValidateItemUL1V1 : MonoBehaviour
{
  private ValidateItem ValidateItem;

  private void Start()
  {
    this.ValidateItem = this.transform.GetComponent<ValidateItem>();
    this.ValidateItem.Init();
    this.transform.Find("Middle").GetComponent<VerticalLayoutGroup>().childAlignment = TextAnchor.MiddleCenter;
  }

  private void OnEnable()
  {
    // Unity calls OnEnable before Start, so on the first enable ValidateItem is still null and
    // nothing is built. The method also returns while the item's enable flag is false.
    if (!((Object) this.ValidateItem != (Object) null) || !this.ValidateItem.enable)
      return;
    this.ValidateItem.resultInfo = App.Instance.ResultInfo;
    this.ValidateItem.InitWinReasonPanel();
    this.InitMiddleItem();
  }

  private void Update()
  {
  }

  private void InitMiddleItem()
  {
    // Robot IDs 3 and 103 are turned into indexes into RobotsInfos, and the CurHP of each is shown
    // as an integer.
    this.ValidateItem.InitMiddleNum("机器人血量", this.ValidateItem.resultInfo.RobotsInfos[UserIDConvertor.GetRobotIndexByID(3)].CurHP, this.ValidateItem.resultInfo.RobotsInfos[UserIDConvertor.GetRobotIndexByID(103)].CurHP, DecimalType.INT, "R3 步兵", "B3 步兵");
    // Each side's value is 120000 minus its victory point, followed by the raw points, shown as
    // TIME. For example, a redVictoryPoint of 30000 displays 90000.
    this.ValidateItem.InitMiddleNum("首次扣血血量时间倒计时", 120000 - this.ValidateItem.resultInfo.redVictoryPoint, 120000 - this.ValidateItem.resultInfo.blueVictoryPoint, this.ValidateItem.resultInfo.redVictoryPoint, this.ValidateItem.resultInfo.blueVictoryPoint, DecimalType.TIME);
    this.ValidateItem.InitMiddleNum("总发弹量", this.ValidateItem.resultInfo.RedShootSmallCount, this.ValidateItem.resultInfo.BlueShootSmallCount, DecimalType.INT);
    this.ValidateItem.InitMiddleNum("首次发弹时间倒计时", this.ValidateItem.resultInfo.redVictoryPointMax, this.ValidateItem.resultInfo.blueVictoryPointMax, DecimalType.TIME);
  }
}
