/*
 * Shows a general message popup whose title and content are set by Init, and both close buttons
 * dismiss it. The popup reads its PopID from its own PopAttribute component, so this one script
 * serves whatever pop id the manager gave it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class GlobalMessage : MonoBehaviour
{
    private TMP_Text Title;
    private TMP_Text Content;
    private Button Close;
    private Button CloseButton;

    public void Init(string title, string content)
    {
        InitGameObject();
        Title.text = title;
        Content.text = content;
    }

    void InitGameObject()
    {
        Title = transform.Find("Title").GetComponent<TMP_Text>();
        Content = transform.Find("Content").GetComponent<TMP_Text>();
        Close = transform.Find("Close").GetComponent<Button>();
        CloseButton = transform.Find("CloseButton").GetComponent<Button>();
        Close.onClick.RemoveListener(OnClose);
        Close.onClick.AddListener(OnClose);
        CloseButton.onClick.RemoveListener(OnClose);
        CloseButton.onClick.AddListener(OnClose);
    }


    private void OnClose()
    {
        // The popup is destroyed only when the pop manager exists and reports this uid as visible.
        // Otherwise the click does nothing.
        PopID uid =transform.GetComponent<PopAttribute>().uid;
        if(ServerUI.Instance.popManager!=null&& ServerUI.Instance.popManager.IsVisible(uid))
        {
            ServerUI.Instance.popManager.DestroyPop(uid);
        }
    }
}
