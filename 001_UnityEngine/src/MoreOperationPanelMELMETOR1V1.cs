/*
 * Same panel as the base class, but hides the money panel right after initialising.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/*
  场内更多控制按钮所在面板
 */
public class MoreOperationPanelMELMETOR1V1 : MoreOperationPanel
{
    public override void InitGameObject()
    {
        base.InitGameObject();
        HideAddMoneyPanel();
    }
}
