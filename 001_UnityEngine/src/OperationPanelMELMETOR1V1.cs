/*
 * Keeps all of OperationPanel's behaviour and only swaps in MoreOperationPanelMELMETOR1V1 as the
 * component on the more-operation child.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
/// <summary>
/// melmetor1v1操作面板
/// </summary>
public class OperationPanelMELMETOR1V1 : OperationPanel
{
    protected override void InitMoreOperationPanel()
    {
        MoreOperationPanel = transform.Find("MoreOperation").gameObject;
        MoreOperationPanel.AddComponent<MoreOperationPanelMELMETOR1V1>();
        MoreOperationPanel.GetComponent<MoreOperationPanelMELMETOR1V1>().InitGameObject();
    }
}
