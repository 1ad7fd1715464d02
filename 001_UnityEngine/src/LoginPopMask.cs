/*
 * Shows a modal popup that displays either a title with message text, message text with an extra
 * path line, or a QR image. Start and Update are empty, so one of the Init methods must be called
 * before use; until then the fields are null. Each Init method finds the children again and then
 * chooses which of them are visible. The isConnectQR flag swaps the plain close button for a
 * button that, when clicked, turns the same popup into the QR view.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LoginPopMask : MonoBehaviour {
    //==========================================================
    //变量列表
    //弹出窗
    private GameObject Popup;
    //标题
    private TextMeshProUGUI Title;
    //正文
    private TextMeshProUGUI ContentText;
    private TextMeshProUGUI PathText;
    private Image QRImage;
    //联系技术支持按钮
    private Button ConnectQR;
    //关闭按钮
    private Button CloseButton;
    private Button Close;

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        
    }

    //提示弹出窗
    public void Init(string title, string content, bool isConnectQR) {
        InitGameObject();
        // The path line is hidden because this overload has no path; another overload may have
        // left it visible on an earlier use.
        PathText.gameObject.SetActive(false);
        QRImage.gameObject.SetActive(false);
        ContentText.gameObject.SetActive(true);
        Title.text = title;
        ContentText.text = content;
        // Only one of the two bottom buttons is shown at a time; the separate Close button stays
        // wired in both cases.
        if (isConnectQR) {
            this.CloseButton.gameObject.SetActive(false);
            ConnectQR.gameObject.SetActive(true);
        } else {
            this.CloseButton.gameObject.SetActive(true);
            ConnectQR.gameObject.SetActive(false);
        }
    }

    //显示日志文本
    public void Init(string title, string content, string pathtext, bool isConnectQR) {
        InitGameObject();
        PathText.gameObject.SetActive(true);
        QRImage.gameObject.SetActive(false);
        ContentText.gameObject.SetActive(true);
        Title.text = title;
        ContentText.text = content;
        PathText.text = pathtext;
        if (isConnectQR) {
            this.CloseButton.gameObject.SetActive(false);
            ConnectQR.gameObject.SetActive(true);
        } else {
            this.CloseButton.gameObject.SetActive(true);
            ConnectQR.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Opens straight into the QR view, with the same layout that OnConnectQR switches to, but
    /// keeps the caller's title.
    /// </summary>
    public void InitQR(string title) {
        InitGameObject();
        PathText.gameObject.SetActive(false);
        QRImage.gameObject.SetActive(true);
        Title.text = title;
        ContentText.gameObject.SetActive(false);
        this.CloseButton.gameObject.SetActive(true);
        ConnectQR.gameObject.SetActive(false);
        QRImage.sprite = SpriteManager.Get("login_qrcode");
    }

    //初始化各种组件
    private void InitGameObject() {
        Popup = transform.Find("Popup").gameObject;
        Title = Popup.transform.Find("Title").GetComponent<TextMeshProUGUI>();
        ContentText = Popup.transform.Find("ContentText").GetComponent<TextMeshProUGUI>();
        PathText = Popup.transform.Find("PathText").GetComponent<TextMeshProUGUI>();
        QRImage = Popup.transform.Find("QRImage").GetComponent<Image>();
        CloseButton = Popup.transform.Find("CloseButton").GetComponent<Button>();
        ConnectQR = Popup.transform.Find("ConnectQR").GetComponent<Button>();
        Close = Popup.transform.Find("Close").GetComponent<Button>();

        // InitGameObject runs on every Init call, so each listener is removed before it is added;
        // otherwise repeated calls would stack handlers and a single click would run them more
        // than once.
        ConnectQR.onClick.RemoveListener(OnConnectQR);
        ConnectQR.onClick.AddListener(OnConnectQR);
        CloseButton.onClick.RemoveListener(OnClose);
        CloseButton.onClick.AddListener(OnClose);
        Close.onClick.RemoveListener(OnClose);
        Close.onClick.AddListener(OnClose);
        // These defaults are applied before the Init method sets its own visibility, so the
        // caller's settings take effect last.
        ContentText.gameObject.SetActive(true);
        QRImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Switches the open popup to the QR view in place, replacing the title and hiding the message
    /// and path lines.
    /// </summary>
    private void OnConnectQR() {
        Title.text = "RoboMaster技术支持";
        ContentText.gameObject.SetActive(false);
        PathText.gameObject.SetActive(false);
        this.CloseButton.gameObject.SetActive(true);
        ConnectQR.gameObject.SetActive(false);
        QRImage.gameObject.SetActive(true);
        QRImage.sprite = SpriteManager.Get("login_qrcode");
    }

    private void OnClose() {
        this.gameObject.SetActive(false);
    }
}
