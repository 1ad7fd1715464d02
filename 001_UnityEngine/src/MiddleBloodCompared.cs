/*
 * Fills one prefab row that compares a red value against a blue value. Init looks up its child
 * widgets and writes the title, the two numbers (plain or as a time) and the optional side labels.
 * It then highlights the larger side and splits two fill images by each side's share of the total.
 * Both Init overloads follow the same path; the longer one shows separate display numbers while
 * the bars and highlight still come from the compared values. Child lookups happen inside each
 * Init call, so Init is the only entry point and must run before anything reads the widget fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MiddleBloodCompared : MonoBehaviour
{
    private TMP_Text Title;             //标题
    private TMP_Text RedBloodNum;       //Red比血量
    private TMP_Text BlueBloodNum;      //Blue比血量
    private TMP_Text LeftName;         //左侧名字
    private TMP_Text RightName;         //右侧名字
    private Image RedBlood;             //Red血条
    private Image BlueBlood;            //Blue血条

    private Color TextDarkColor;       //文字低亮颜色
    private Color DarkColor;           //血条低亮颜色

    /// <summary>
    /// @Brief：初始化
    /// @Date:2022.04.21 9:15
    /// </summary>
    public void Init(string title, int redBloodNum, int blueBloodNum,int itemtype, string leftName,string rightName)
    {
        // Child references are resolved on every call, so the prefab must contain the named
        // children before Init runs.
        InitGameObject();
        // Dimmed tints are white with reduced alpha, 0.7 for text and 0.5 for bars; the leading
        // side gets opaque white and the other side these tints.
        TextDarkColor = new Color(1, 1, 1, 0.7f);
        DarkColor = new Color(1, 1, 1, 0.5f);
        Title.text = title;
        // itemtype 0 shows raw integers; any other value formats them through GetTimeStr, e.g.
        // 75500 becomes 01:15.500.
        if (itemtype == 0)
        {
            RedBloodNum.text = redBloodNum.ToString();
            BlueBloodNum.text = blueBloodNum.ToString();
        }
        else
        {
            RedBloodNum.text = GetTimeStr(redBloodNum);
            BlueBloodNum.text = GetTimeStr(blueBloodNum);
        }
        // An empty or null name hides its label rather than showing blank text.
        if (string.IsNullOrEmpty(leftName))
        {
            LeftName.gameObject.SetActive(false);
        }
        else
        {
            LeftName.gameObject.SetActive(true);
            LeftName.text = leftName;
        }
        if (string.IsNullOrEmpty(rightName))
        {
            RightName.gameObject.SetActive(false);
        }
        else
        {
            RightName.gameObject.SetActive(true);
            RightName.text = rightName;
        }

        // A tie dims both sides and splits the bars evenly. Returning here means the zero-sum
        // branch below is only reached when the two values cancel out, e.g. 5 and -5.
        if (redBloodNum == blueBloodNum)
        {
            RedBlood.color = DarkColor;
            BlueBlood.color = DarkColor;
            RedBlood.fillAmount = 0.5f;
            BlueBlood.fillAmount = 0.5f;
            RedBloodNum.color = TextDarkColor;
            BlueBloodNum.color = TextDarkColor;
            return;
        }
        if (redBloodNum > blueBloodNum)
        {
            RedBlood.color = Color.white;
            BlueBlood.color = DarkColor;
            RedBloodNum.color = Color.white;
            BlueBloodNum.color = TextDarkColor;
        }
        else
        {
            RedBlood.color = DarkColor;
            BlueBlood.color = Color.white;
            RedBloodNum.color = TextDarkColor;
            BlueBloodNum.color = Color.white;
        }
        float red = redBloodNum;
        float blue = blueBloodNum;
        float sum = red + blue;
        // Guards the division below: both bars fall back to halves, both numbers are dimmed and a
        // warning is logged with the raw values.
        if (Math.Abs(sum) < float.Epsilon)
        {
            RedBlood.fillAmount = 0.5f;
            BlueBlood.fillAmount = 0.5f;
            RedBloodNum.color = TextDarkColor;
            BlueBloodNum.color = TextDarkColor;
            Debuger.Warning(DebugLogEnum.JUDGE, $"结算面板{title}血量数值异常,red:{red},blue:{blue}");
            return;
        }
        // Bars are complementary shares of the total: red 300 and blue 100 give sum 400, a red
        // fill of 0.75 and a blue fill of 0.25.
        float redper = red / sum;
        RedBlood.fillAmount = redper;
        BlueBlood.fillAmount = 1- redper;
    }


    /// <summary>
    /// @Brief：初始化
    /// @Date:2022.04.21 9:15
    /// </summary>
    public void Init(string title, int redBloodNum, int blueBloodNum, int reddisplay,int bluedisplay, int itemtype, string leftName, string rightName)
    {
        InitGameObject();
        TextDarkColor = new Color(1, 1, 1, 0.7f);
        DarkColor = new Color(1, 1, 1, 0.5f);
        Title.text = title;
        if (itemtype == 0)
        {
            // Only the label text uses reddisplay and bluedisplay; the tie check, highlight and
            // fill below still use redBloodNum and blueBloodNum.
            RedBloodNum.text = reddisplay.ToString();
            BlueBloodNum.text = bluedisplay.ToString();
        }
        else
        {
            RedBloodNum.text = GetTimeStr(reddisplay);
            BlueBloodNum.text = GetTimeStr(bluedisplay);
        }
        if (string.IsNullOrEmpty(leftName))
        {
            LeftName.gameObject.SetActive(false);
        }
        else
        {
            LeftName.gameObject.SetActive(true);
            LeftName.text = leftName;
        }
        if (string.IsNullOrEmpty(rightName))
        {
            RightName.gameObject.SetActive(false);
        }
        else
        {
            RightName.gameObject.SetActive(true);
            RightName.text = rightName;
        }

        if (redBloodNum == blueBloodNum)
        {
            RedBlood.color = DarkColor;
            BlueBlood.color = DarkColor;
            RedBlood.fillAmount = 0.5f;
            BlueBlood.fillAmount = 0.5f;
            RedBloodNum.color = TextDarkColor;
            BlueBloodNum.color = TextDarkColor;
            return;
        }
        if (redBloodNum > blueBloodNum)
        {
            RedBlood.color = Color.white;
            BlueBlood.color = DarkColor;
            RedBloodNum.color = Color.white;
            BlueBloodNum.color = TextDarkColor;
        }
        else
        {
            RedBlood.color = DarkColor;
            BlueBlood.color = Color.white;
            RedBloodNum.color = TextDarkColor;
            BlueBloodNum.color = Color.white;
        }
        float red = redBloodNum;
        float blue = blueBloodNum;
        float sum = red + blue;
        if (Math.Abs(sum) < float.Epsilon)
        {
            RedBlood.fillAmount = 0.5f;
            BlueBlood.fillAmount = 0.5f;
            RedBloodNum.color = TextDarkColor;
            BlueBloodNum.color = TextDarkColor;
            Debuger.Warning(DebugLogEnum.JUDGE, $"结算面板{title}血量数值异常,red:{red},blue:{blue}");
            return;
        }
        float redper = red / sum;
        RedBlood.fillAmount = redper;
        BlueBlood.fillAmount = 1 - redper;
    }


    /// <summary>
    /// Finds each widget by exact child name under this transform; a renamed or missing child makes
    /// Find return null, and the GetComponent call on it throws when Init runs.
    /// </summary>
    private void InitGameObject()
    {
        Title = base.transform.Find("Title").GetComponent<TMP_Text>();
        RedBloodNum = base.transform.Find("RedBloodNum").GetComponent<TMP_Text>();
        BlueBloodNum = base.transform.Find("BlueBloodNum").GetComponent<TMP_Text>();
        BlueBlood = base.transform.Find("BlueBlood").GetComponent<Image>();
        RedBlood = base.transform.Find("RedBlood").GetComponent<Image>();
        LeftName = base.transform.Find("LeftName").GetComponent<TMP_Text>();
        RightName = base.transform.Find("RightName").GetComponent<TMP_Text>();
    }

    /// <summary>
    /// Interprets the integer as milliseconds and formats minutes, seconds and thousandths, e.g.
    /// 61234 gives 01:01.234.
    /// </summary>
    private string GetTimeStr(int totalSeconds)
    {
        TimeSpan span = TimeSpan.FromMilliseconds(totalSeconds);
        return span.ToString(@"mm\:ss\.fff");

    }
}
