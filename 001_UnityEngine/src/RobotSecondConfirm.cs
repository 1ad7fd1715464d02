/*
 * A confirmation dialog. The caller runs InitGameObject once, then SetTitle and SetGm, then shows
 * it. Confirm sends the stored GM order if it is non-empty, then hides the sibling RightClickPanel
 * and itself. Cancel only hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RobotSecondConfirm : MonoBehaviour
{
    TMP_Text Title;
    Button Cancel;
    Button Confirm;

    string gm;

    public void InitGameObject()
    {
        Title = transform.Find("Title").GetComponent<TMP_Text>();

        Cancel = transform.Find("Cancel").GetComponent<Button>();
        Confirm = transform.Find("Confirm").GetComponent<Button>();
        Cancel.onClick.AddListener(OnCancel);
        Confirm.onClick.AddListener(OnConfirm);
    }

    public void SetTitle(string title)
    {
        Title.text = title;
    }
    public void SetGm(string _gm)
    {
        gm = _gm;
    }
    void OnCancel()
    {
        this.gameObject.SetActive(false);
    }

    void OnConfirm()
    {
        if (gm != null && gm != "")
        {
            Utility.JudgeSendGMOrder(gm);
        }
            transform.parent.Find("RightClickPanel").gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }
}
