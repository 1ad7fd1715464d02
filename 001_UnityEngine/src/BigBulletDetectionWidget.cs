/*
 * Shows and toggles a server-side detection switch. A click sends a GM order asking for the
 * opposite of App.Instance.isBigBulletDetection. The switch's look is set only by Update, which
 * polls App state every frame and redraws from that flag. The button is usable only after login
 * and while progress is neither 5 nor 6. Otherwise it is greyed out, showing off before login and
 * the current state after login.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class BigBulletDetectionWidget : MonoBehaviour
{
    Button SwitchButton;
    Image SwitchButtonBg;
    Image SwitchCircle;
    TextMeshProUGUI SwitchTitle;

    void Start()
    {
        SwitchButton = transform.Find("SwitchButton").GetComponent<Button>();
        SwitchButtonBg = transform.Find("SwitchButton").GetComponent<Image>();
        SwitchCircle = transform.Find("SwitchButton/SwitchCircle").GetComponent<Image>();
        SwitchTitle = transform.Find("Status").GetComponent<TextMeshProUGUI>();

        SwitchButton.onClick.AddListener(OnSwitch);
    }

    void OnSwitch()
    {
        // Requests 1 when the flag is off and 0 when it is on; nothing here changes the flag or
        // the visuals, so the switch moves only after App.Instance.isBigBulletDetection changes.
        if (!App.Instance.isBigBulletDetection)
            Utility.JudgeSendGMOrder(string.Format("-setgolfcheck {0}", 1));
        else
            Utility.JudgeSendGMOrder(string.Format("-setgolfcheck {0}", 0));
    }

    void Update()
    {
        // Before login the switch is forced to its off look whatever the flag says.
        if (App.Instance.app_login_time <= 0)
        {
            // 设置开关为灰色并禁用开关
            if (SwitchButton.enabled)
            {
                // The enabled check above makes the fade to half alpha run once on the transition
                // rather than every frame.
                SwitchButton.enabled = false;
                SwitchTitle.alpha = 0.5f;
                SetImageAlpha(SwitchButtonBg, 0.5f);
                SetImageAlpha(SwitchCircle, 0.5f);
            }
            SwitchTitle.text = "关闭";
            SwitchButtonBg.sprite = SpriteManager.Get("ServerUI_SwitchBgGray");
            // Knob x of 2 is the off position and 22 the on position; every branch uses this same
            // pair.
            SwitchCircle.rectTransform.anchoredPosition = new Vector2(2, -2);
        }
        // 登录成功 不在对局阶段
        else if (App.Instance.app_login_time > 0 && App.Instance.progress != 5 && App.Instance.progress != 6)
        {
             if (!SwitchButton.enabled)
             {
                 // Full opacity is restored only when coming back from the disabled state.
                 SwitchButton.enabled = true;
                 SwitchTitle.alpha = 1.0f;
                 SetImageAlpha(SwitchButtonBg, 1.0f);
                 SetImageAlpha(SwitchCircle, 1.0f);
             }
            if (App.Instance.isBigBulletDetection)
            {
                SwitchTitle.text = "开启";
                SwitchButtonBg.sprite = SpriteManager.Get("ServerUI_SwitchBgBlue");
                SwitchCircle.rectTransform.anchoredPosition = new Vector2(22,-2);
            }
            else
            {
                SwitchTitle.text = "关闭";
                SwitchButtonBg.sprite = SpriteManager.Get("ServerUI_SwitchBgGray");
                SwitchCircle.rectTransform.anchoredPosition = new Vector2(2, -2);
            }
        }
        else
        {
             // 设置开关为灰色并禁用开关
             if (SwitchButton.enabled)
             {
                 // Same one-time fade as the logged-out branch, but the state below still follows
                 // the flag.
                 SwitchButton.enabled = false;
                 SwitchTitle.alpha = 0.5f;
                 SetImageAlpha(SwitchButtonBg, 0.5f);
                 SetImageAlpha(SwitchCircle, 0.5f);
             }
            // 对局阶段仍显示当前开关状态
            if (App.Instance.isBigBulletDetection)
             {
                 SwitchTitle.text = "开启";
                 SwitchButtonBg.sprite = SpriteManager.Get("ServerUI_SwitchBgBlue");
                 SwitchCircle.rectTransform.anchoredPosition = new Vector2(22, -2);
             }
             else
             {
                 SwitchTitle.text = "关闭";
                 SwitchButtonBg.sprite = SpriteManager.Get("ServerUI_SwitchBgGray");
                 SwitchCircle.rectTransform.anchoredPosition = new Vector2(2, -2);
             } 
        }
    }

    // 设置图片的透明度
    public void SetImageAlpha(Image input, float alpha_value)
    {
        // Color is a struct, so it is read into a local, changed and assigned back; setting
        // input.color.a directly would not compile.
        var c = input.color;
        c.a = alpha_value;
        input.color = c;
    }
}
