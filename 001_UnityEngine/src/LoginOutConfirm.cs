/*
 * Shows a logout confirmation. Start connects the three buttons under Popup. Confirm clears the
 * saved login values in PlayerPrefs, copies the now empty values into App's user info, and sends
 * the app to the SelectMatch state. Cancel and Close only hide this object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LoginOutConfirm : MonoBehaviour {
    //==========================================================
    //变量列表
    //确定按钮
    private Button Confirm;
    //取消按钮
    private Button Cancel;
    //关闭按钮
    private Button Close;

    // Start is called before the first frame update
    void Start() {
        InitGameObject();
    }

    // Update is called once per frame
    void Update() {

    }

    //初始化各种组件
    private void InitGameObject() {
        Confirm = transform.Find("Popup/Confirm").GetComponent<Button>();
        Cancel = transform.Find("Popup/Cancel").GetComponent<Button>();
        Close = transform.Find("Popup/Close").GetComponent<Button>();

        Confirm.onClick.AddListener(OnConfirm);
        Cancel.onClick.AddListener(OnClose);
        Close.onClick.AddListener(OnClose);
    }

    private void OnConfirm() {
        // Empty strings and a zero time overwrite the stored entries, so the next read finds no
        // saved login.
        PlayerPrefs.SetString("metaKey", "");
        PlayerPrefs.SetString("userEmail", "");
        PlayerPrefs.SetString("userPhone", "");
        PlayerPrefs.SetInt("metaTime", 0);

        // The values are read back from PlayerPrefs instead of being set directly, so App holds
        // exactly what was just stored.
        App.Instance.brirerelUserInfo.cookie_key = PlayerPrefs.GetString("metaKey", "");
        App.Instance.brirerelUserInfo.email = PlayerPrefs.GetString("userEmail", "");
        App.Instance.brirerelUserInfo.register_phone = PlayerPrefs.GetString("userPhone", "");
        App.Instance.SetState(eAppState.SelectMatch);
    }

    private void OnClose() {
        this.gameObject.SetActive(false);
    }
}
