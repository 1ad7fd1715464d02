/*
 * Runs a confirmation popup for clearing system notifications. Start finds three child buttons and
 * wires them. Confirm clears the notifications through ServerUI, logs the action and then closes
 * the popup. Close and Cancel only close it, which destroys the popup through ServerUI's pop
 * manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClearNotifyConfirm : MonoBehaviour
{
    private Button Confirm;
    private Button Close;
    private Button Cancel;
    // Start is called before the first frame update
    void Start()
    {
        InitGameObject();
    }

    void InitGameObject()
    {
        Confirm = transform.Find("Confirm").GetComponent<Button>();
        Close = transform.Find("Close").GetComponent<Button>();
        Cancel = transform.Find("Cancel").GetComponent<Button>();
        Confirm.onClick.AddListener(OnClearNotify);
        Close.onClick.AddListener(OnClose);
        Cancel.onClick.AddListener(OnClose);
    }
    // Update is called once per frame
    void Update()
    {
    }

    void OnClearNotify()
    {
        ServerUI.Instance.ClearSystemNotify();
        Debuger.Log(DebugLogEnum.JUDGE,"清除所有信息");
        // Closing here uses the same visibility check as the Close button, so confirming both
        // clears the notifications and dismisses the popup.
        OnClose();
    }

    void OnClose()
    {
        if(ServerUI.Instance.popManager!=null&& ServerUI.Instance.popManager.IsVisible(PopID.ServerUIClearNotify))
        {
            ServerUI.Instance.popManager.DestroyPop(PopID.ServerUIClearNotify);
        }
    }
}
