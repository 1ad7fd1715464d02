/*
 * Shows one side's remaining two- and three-minute technical pauses inside the pause dialog and
 * turns a click into a resume command plus a queued next pause. Init stores the side id, finds the
 * buttons and registers their click handlers. Update then refreshes the counts every frame from
 * App.Instance, so Init must run before the first Update. A click, while the login time is
 * positive, sends "-resume" and records the chosen PauseType in the parent OperationPanel's
 * nextPause.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PauseToTechnicalPause : MonoBehaviour
{
    private Button TwoMin;
    private Button ThreeMin;
    private Button NoTimesTip;
    
    private int id; //0:red 1:blue

    private void Update()
    {
        UpdatePauseLeftCount();
    }

    public void Init(int _id)
    {
        id = _id;
        InitGameObject();
        InitButtonCallback();
        UpdatePauseLeftCount();
    }

    private void InitGameObject()
    {
        TwoMin = transform.Find("TwoMin").GetComponent<Button>();
        ThreeMin = transform.Find("ThreeMin").GetComponent<Button>();
        NoTimesTip = transform.Find("NoTimesTip").GetComponent<Button>();
    }
    
    private void InitButtonCallback()
    {
        TwoMin.onClick.AddListener(OnTwoMin);
        ThreeMin.onClick.AddListener(OnThreeMin);
    }
    
    private void UpdatePauseLeftCount()
    {
        int shortCount,longCount;
        string type;
        // Any id other than 0 reads the blue counters and label.
        if (id == 0)
        {
            shortCount = App.Instance.redShortPauseLeftCount;
            longCount = App.Instance.redLongPauseLeftCount;
            type = "红";
        }
        else
        {
            shortCount = App.Instance.blueShortPauseLeftCount;
            longCount = App.Instance.blueLongPauseLeftCount;
            type = "蓝";
        }
        // A side with none left gets a disabled button with its label at half alpha; the label
        // reads, for example, "红 2min(1)" when one short red pause is left.
        TwoMin.interactable = shortCount > 0 ? true : false;
        TwoMin.GetComponentInChildren<TMP_Text>().color = shortCount > 0 ? new Color(1, 1, 1, 1) : new Color(1, 1, 1, 0.5f);
        ThreeMin.interactable = longCount > 0 ? true : false;
        ThreeMin.GetComponentInChildren<TMP_Text>().color = longCount > 0 ? new Color(1, 1, 1, 1) : new Color(1, 1, 1, 0.5f);

        TwoMin.GetComponentInChildren<TMP_Text>().text = string.Format("{0} 2min({1})", type, shortCount);
        ThreeMin.GetComponentInChildren<TMP_Text>().text = string.Format("{0} 3min({1})", type, longCount);
        // Layout by availability: with none left only the tip shows, with one kind left its button
        // widens to 184, and with both left they share the row at 88 each.
        if (shortCount <= 0 && longCount <= 0)
        {
            TwoMin.gameObject.SetActive(false);
            ThreeMin.gameObject.SetActive(false);
            NoTimesTip.gameObject.SetActive(true);
        }
        else if (shortCount > 0 && longCount <= 0)
        {
            TwoMin.gameObject.SetActive(true);
            ThreeMin.gameObject.SetActive(false);
            NoTimesTip.gameObject.SetActive(false);
            TwoMin.GetComponent<RectTransform>().sizeDelta = new Vector2(184f, 40f);
        }
        else if (shortCount <= 0 && longCount > 0)
        {
            TwoMin.gameObject.SetActive(false);
            ThreeMin.gameObject.SetActive(true);
            NoTimesTip.gameObject.SetActive(false);
            ThreeMin.GetComponent<RectTransform>().sizeDelta = new Vector2(184f, 40f);
        }
        else
        {
            TwoMin.gameObject.SetActive(true);
            ThreeMin.gameObject.SetActive(true);
            NoTimesTip.gameObject.SetActive(false);
            TwoMin.GetComponent<RectTransform>().sizeDelta = new Vector2(88f, 40f);
            ThreeMin.GetComponent<RectTransform>().sizeDelta = new Vector2(88f, 40f);
        }
    }
    
    private void OnTwoMin()
    {
        // Ignored while not logged in; ids other than 0 and 1 do nothing.
        if (App.Instance.app_login_time <= 0) return;
        if (id == 0) //红方
        {
            Utility.JudgeSendGMOrder("-resume");
            gameObject.GetComponentInParent<OperationPanel>().nextPause = PauseType.RedTwoMin;
        }
        else if (id == 1)
        {
            Utility.JudgeSendGMOrder("-resume");
            gameObject.GetComponentInParent<OperationPanel>().nextPause = PauseType.BlueTwoMin;
        }
    }
    
    private void OnThreeMin()
    {
        if (App.Instance.app_login_time <= 0) return;
        if (id == 0) //红方
        {
            Utility.JudgeSendGMOrder("-resume");
            gameObject.GetComponentInParent<OperationPanel>().nextPause = PauseType.RedThreeMin;
        }
        else if (id == 1)
        {
            Utility.JudgeSendGMOrder("-resume");
            gameObject.GetComponentInParent<OperationPanel>().nextPause = PauseType.BlueThreeMin;
        }
    }
}
