/*
 * Shows one armor entry: an id label plus either a status badge or a query-failed marker, picked
 * by a status code. Init must run first, because it resolves the child objects through
 * InitGameObject. InitSmallShow reads those same fields, so calling it before Init would hit null
 * fields. InitSmallShow only changes layout and font sizes for a compact view, so it can follow
 * Init at any time.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ArmorStatus : MonoBehaviour
{
    private TMP_Text ArmorID;
    private GameObject ArmorStatusInfo;
    private GameObject ArmorQueryFail;
    private Image ArmorStatusImage;
    private TMP_Text ArmorStatusText;
    
    /// <summary>
    /// Status 0 hides the badge and shows the failure marker. Statuses 1, 2 and 3 show the badge
    /// with the green, yellow and red panel sprites, each with its own text and color. Any other
    /// value updates only the id label and leaves both objects as they were. Example: Init(5, 2)
    /// sets the label with id 5 and the yellow badge.
    /// </summary>
    public void Init(int id,int status)
    {
        InitGameObject();
        ArmorID.text = string.Format("装甲id:{0}", id);
        switch (status)
        {
            case 0:
                ArmorStatusInfo.SetActive(false);
                ArmorQueryFail.SetActive(true);
                break;
            case 1:
                ArmorStatusInfo.SetActive(true);
                ArmorQueryFail.SetActive(false);
                ArmorStatusImage.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
                ArmorStatusText.text = "无需更换";
                ArmorStatusText.color = new Color(0.27451f, 0.79216f, 0.48235f);
                break;
            case 2:
                ArmorStatusInfo.SetActive(true);
                ArmorQueryFail.SetActive(false);
                ArmorStatusImage.sprite = SpriteManager.Get("ServerUI_RobotPanelYellow");
                ArmorStatusText.text = "建议更换";
                ArmorStatusText.color = new Color(1f, 0.62353f, 0.03922f);
                break;
            case 3:
                ArmorStatusInfo.SetActive(true);
                ArmorQueryFail.SetActive(false);
                ArmorStatusImage.sprite = SpriteManager.Get("ServerUI_RobotPanelRed");
                ArmorStatusText.text = "需立即更换";
                ArmorStatusText.color = new Color(0.89412f, 0.12157f, 0.16078f);
                break;
        }
    }

    /// <summary>
    /// Shrinks the root to 164x20 and moves the badge and failure marker for the smaller row. Both
    /// texts drop to size 10, so the badge text and the failure text stay the same size.
    /// </summary>
    public void InitSmallShow()
    {
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(164, 20);
        ArmorStatusInfo.GetComponent<RectTransform>().sizeDelta = new Vector2(76, 16);
        ArmorStatusInfo.GetComponent<RectTransform>().anchoredPosition = new Vector2(88,0);
        ArmorQueryFail.GetComponent<RectTransform>().anchoredPosition = new Vector2(98,-6.25f);
        ArmorQueryFail.GetComponentInChildren<TMP_Text>().fontSize = 10;
        ArmorStatusText.fontSize = 10;
    }

    /// <summary>
    /// Children are looked up by fixed names. The image and text of the status sit under the
    /// ArmorStatus child. If any of these objects is renamed in the prefab, Find returns null and
    /// the chained GetComponent call throws.
    /// </summary>
    private void InitGameObject()
    {
        ArmorID = transform.Find("ArmorID").GetComponent<TMP_Text>();
        ArmorStatusInfo = transform.Find("ArmorStatus").gameObject;
        ArmorQueryFail = transform.Find("ArmorQueryFail").gameObject;
        ArmorStatusImage = ArmorStatusInfo.GetComponent<Image>();
        ArmorStatusText = ArmorStatusInfo.transform.Find("ArmorStatusText").GetComponent<TMP_Text>();
    }
}
