/*
 * Shows a popup saying an update is required. Init sets the tip text, and the button opens an
 * external page in the browser and then quits the application.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameEngineNeedUpdate : MonoBehaviour
{
    private TextMeshProUGUI tip;
    private Button GoUpdate;
    // Start is called before the first frame update
    void Start()
    {
        InitGameObject();
    }

    public void InitGameObject()
    {
        tip = transform.Find("Tip").GetComponent<TextMeshProUGUI>();
        GoUpdate = transform.Find("UpdateBtn").GetComponent<Button>();
        // Init and Start can both call this method, so the handler is removed before it is added
        // to keep one click subscription.
        GoUpdate.onClick.RemoveListener(OnGoUpdateBtn);
        GoUpdate.onClick.AddListener(OnGoUpdateBtn);
    }

    private void OnGoUpdateBtn()
    {
        Application.OpenURL("https://forum.example/wiki/20204847/804683?source=7");
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnDestroy()
    {
        GoUpdate.onClick.RemoveListener(OnGoUpdateBtn);
    }


    public void Init(string content)
    {
        InitGameObject();
        tip.text = content;
    }
}
