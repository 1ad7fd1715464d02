/*
 * Runs a confirmation popup for leaving the judge side. Confirm posts a close-connection event
 * when a login time is recorded, logs the exit and switches the app state. Close and Cancel only
 * destroy the popup.
 */
using UnityEngine;
using UnityEngine.UI;
public class ServerUIExitConfirm : MonoBehaviour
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
        Confirm.onClick.AddListener(OnServerUIExit);
        Close.onClick.AddListener(OnClose);
        Cancel.onClick.AddListener(OnClose);
    }
    
    void OnServerUIExit()
    {
        // Only a positive login time posts the close event. Zero or less skips the event and goes
        // straight to the state change.
        if (App.Instance.app_login_time > 0)
        {
            CloseConnectEvent e = new CloseConnectEvent();
            App.Instance.PostEvent(e);
        }
        Debuger.Log(DebugLogEnum.JUDGE, "退出裁判端");

        // Game model 1 returns to the user login page, and any other model returns to match
        // selection.
        if (MatchConfig.Instance.GameModel == 1)
        {
            App.Instance.SetState(eAppState.UserLoginPage);
        }
        else
        {
             App.Instance.SetState(eAppState.SelectMatch);
        }
    }

    void OnClose()
    {
        if(ServerUI.Instance.popManager!=null&& ServerUI.Instance.popManager.IsVisible(PopID.ServerUIExit))
        {
            ServerUI.Instance.popManager.DestroyPop(PopID.ServerUIExit);
        }
    }
}
