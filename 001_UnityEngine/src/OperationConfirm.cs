/*
 * Reusable yes/no dialog: Init shows a prompt in Content and holds a GM command, Confirm sends
 * that command unless it is null or empty, and either button hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class OperationConfirm : MonoBehaviour
{
    public TMP_Text Content;
    public Button Cancel;
    public Button Confirm;
    private string gm;
    void Start()
    {
        Cancel.onClick.AddListener(OnCancel);
        Confirm.onClick.AddListener(OnConfirm);
    }

    public void Init(string content,string _gm)
    {
        Content.text = content;
        gm = _gm;
    }
    void OnCancel()
    {
        // Clearing the held command means a later Confirm without a fresh Init sends nothing.
        gm = null;
        gameObject.SetActive(false);
    }
    void OnConfirm()
    {
        if (gm != null && gm != "")
        {
            Utility.JudgeSendGMOrder(gm);
        }
        gameObject.SetActive(false);
    }
}
