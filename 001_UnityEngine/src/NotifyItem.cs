/*
 * Shows one notification row. Init finds the row's child image, text and close button, picks the
 * icon sprite from the notify type, sets the text and stores id. The close button walks four
 * transform parents up to the owning SystemNotify and asks it to delete entry id, so id must
 * always equal this row's index in that owner's list.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class NotifyItem : MonoBehaviour
{
    private Image notifyType;
    private TextMeshProUGUI notifyText;
    private Button close;
    /// <summary>
    /// Index of this row in SystemNotify's list. The owner lowers it by one whenever an earlier row
    /// is deleted.
    /// </summary>
    public int id;
    public void Init(SystemNotify.NotifyType type, string notifyStr,int _id)
    {
        InitGameObject();
        switch (type)
        {
            case SystemNotify.NotifyType.success:
                notifyType.sprite = SpriteManager.Get("ServerUI_NotifySuccess");
                break;
            case SystemNotify.NotifyType.info:
                notifyType.sprite = SpriteManager.Get("ServerUI_NotifyInfo");
                break;
            case SystemNotify.NotifyType.warning:
                notifyType.sprite = SpriteManager.Get("ServerUI_NotifyWarning");
                break;
            case SystemNotify.NotifyType.error:
                notifyType.sprite = SpriteManager.Get("ServerUI_NotifyError");
                break;
        }
        notifyText.text = notifyStr;
        id = _id;
    }

    private void InitGameObject()
    {
        notifyType = transform.Find("NotifyType").GetComponent<Image>();
        notifyText = transform.Find("NotifyText").GetComponent<TextMeshProUGUI>();
        close = transform.Find("Close").GetComponent<Button>();

        close.onClick.AddListener(OnClose);
    }
    private void OnClose()
    {
        transform.parent.parent.parent.parent.GetComponent<SystemNotify>().DeleteNotifyItem(id);
    }
}
