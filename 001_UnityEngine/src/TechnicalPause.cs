/*
 * Offers two- and three-minute technical pause buttons for one side and sends the pause command
 * directly when clicked. Init sets the side id, finds the buttons and wires them. Update then
 * either calls OffLine while the login time is not positive or refreshes the counts and layout
 * from App.Instance. A button is clickable only if its side has pauses of that kind left and
 * onLine is true.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TechnicalPause : MonoBehaviour
{
    private Button TwoMin;
    private Button ThreeMin;
    private Button NoTimesTip;
    
    private int id; //0:red 1:blue
    
    /// <summary>
    /// Set only by OnLine and OffLine; it starts false, so the buttons stay disabled until OnLine
    /// is called.
    /// </summary>
    private bool onLine = false;

    private void Update()
    {
        //断开连接，或者还没连接时
        if (App.Instance.app_login_time <= 0)
        {
            OffLine();
            return;
        }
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
        // Label colour is left untouched here; only interactable reflects the count and onLine.
        TwoMin.interactable = shortCount > 0 && onLine ? true : false;
        ThreeMin.interactable = longCount > 0 && onLine ? true : false;
        TwoMin.GetComponentInChildren<TMP_Text>().text = string.Format("{0} 2min({1})", type, shortCount);
        ThreeMin.GetComponentInChildren<TMP_Text>().text = string.Format("{0} 3min({1})", type, longCount);
        // Layout: with none left only the tip shows, with one kind left that button widens to 128,
        // and with both left they share the row at 60 each.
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
            TwoMin.GetComponent<RectTransform>().sizeDelta = new Vector2(128f, 28f);
        }
        else if (shortCount <= 0 && longCount > 0)
        {
            TwoMin.gameObject.SetActive(false);
            ThreeMin.gameObject.SetActive(true);
            NoTimesTip.gameObject.SetActive(false);
            ThreeMin.GetComponent<RectTransform>().sizeDelta = new Vector2(128f, 28f);
        }
        else
        {
            TwoMin.gameObject.SetActive(true);
            ThreeMin.gameObject.SetActive(true);
            NoTimesTip.gameObject.SetActive(false);
            TwoMin.GetComponent<RectTransform>().sizeDelta = new Vector2(60f, 28f);
            ThreeMin.GetComponent<RectTransform>().sizeDelta = new Vector2(60f, 28f);
        }
    }
    
    private void OnTwoMin()
    {
        if (App.Instance.app_login_time <= 0) return;
        if (id == 0) //红方
        {
            // Arguments are side then minutes, so side 0 with 2 follows the two-minute button.
            Utility.JudgeSendGMOrder("-pause 0 2");
        }
        else if (id == 1)
        {
            Utility.JudgeSendGMOrder("-pause 1 2");
        }
    }
    
    private void OnThreeMin()
    {
        if (App.Instance.app_login_time <= 0) return;
        if (id == 0) //红方
        {
            Utility.JudgeSendGMOrder("-pause 0 3");
        }
        else if (id == 1)
        {
            Utility.JudgeSendGMOrder("-pause 1 3");
        }
    }
    
    public void OffLine()
    {
        TwoMin.interactable = false;
        ThreeMin.interactable = false;
        onLine = false;
    }
    
    public void OnLine()
    {
        // Enables both buttons regardless of counts; the next Update while logged in re-applies
        // the count checks.
        TwoMin.interactable = true;
        ThreeMin.interactable = true;
        onLine = true;
    }
}
