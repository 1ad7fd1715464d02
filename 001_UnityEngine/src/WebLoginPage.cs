using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class WebLoginPage : MonoBehaviour
{
    private Button CloseButton;

    // Start is called before the first frame update
    void Start()
    {
        CloseButton = transform.Find("webCloseBg/CloseButton").GetComponent<Button>();
        CloseButton.onClick.AddListener(OnClose);
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    void OnClose()
    {
        App.Instance.SetState(eAppState.UserLoginPage);
        App.Instance.loginWebFail = true;
    }
}
