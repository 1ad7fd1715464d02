/*
 * A ValidateItem setup for this mode that centres the Middle column. On each enable after Start,
 * if the item is enabled, it copies the app's result info and builds the win reason panel. Its
 * middle-row method adds no rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class ValidateItemUL1V1SAPPER : MonoBehaviour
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
    // The first OnEnable runs before Start assigns ValidateItem, so it returns without building
    // anything.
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
  }
}
