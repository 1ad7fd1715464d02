/*
 * A status block that each frame shows App.Instance's yellow and red warning counts, the time of
 * the last yellow and red warning, and an alert-level icon. The last-warning times are treated as
 * Unix seconds in UTC, followed by the stored game-left seconds as minutes:seconds. A timestamp of
 * 0 is shown as "-". The icon sprite is fetched only when the alert level differs from the one
 * last applied.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;
using System;
using TMPro;

public class ServerFrameMonitor : MonoBehaviour
{

    TextMeshProUGUI yellow_warn_v;
    TextMeshProUGUI yellow_last_time_v;
    TextMeshProUGUI red_warn_v;
    TextMeshProUGUI red_last_time_v;
    Image cur_warn_level;

    int cur_warn_level_v;

    void Start()
    {
        yellow_warn_v = transform.Find("yellow_warn_v").GetComponent<TextMeshProUGUI>();
        yellow_last_time_v = transform.Find("yellow_last_time_v").GetComponent<TextMeshProUGUI>();
        red_warn_v = transform.Find("red_warn_v").GetComponent<TextMeshProUGUI>();
        red_last_time_v = transform.Find("red_last_time_v").GetComponent<TextMeshProUGUI>();
        cur_warn_level = transform.Find("cue_level").GetComponent<Image>();

        // Starting at -1 makes the first Update assign a sprite unless currAlertLevel itself is
        // -1.
        cur_warn_level_v = -1;

    }

    void Update()
    {
        yellow_warn_v.text = App.Instance.yellowRateWarningCount.ToString() + "次";
        red_warn_v.text = App.Instance.redRateWarningCount.ToString() + "次";

        //时间戳可能不准，先加收到的次数
        if (App.Instance.lastYellowTimestamp == 0)
        {
            yellow_last_time_v.text = "-";
        }
        else
        {
            // The timestamp is added as seconds to the 1970-01-01 UTC epoch and printed without
            // conversion to local time.
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            dateTime = dateTime.AddSeconds(App.Instance.lastYellowTimestamp);
            // Game-left seconds are split into two-digit minutes and seconds. For example, 125
            // becomes "02:05".
            yellow_last_time_v.text = dateTime.ToString("yyyy-MM-dd HH:mm:ss") + $"   ({App.Instance.lastYellowGameLeftTime / 60:D2}:{App.Instance.lastYellowGameLeftTime % 60:D2})";
        }

        if (App.Instance.lastRedTimestamp == 0)
        {
            red_last_time_v.text = "-";
        }
        else
        {
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            dateTime = dateTime.AddSeconds(App.Instance.lastRedTimestamp);
            red_last_time_v.text = dateTime.ToString("yyyy-MM-dd HH:mm:ss") + $"   ({App.Instance.lastRedGameLeftTime / 60:D2}:{App.Instance.lastRedGameLeftTime % 60:D2})";
        }

        // Caching the applied level avoids a SpriteManager lookup every frame. Level 1 is yellow,
        // 2 is red, and any other value is none_warn.
        if(cur_warn_level_v != App.Instance.currAlertLevel)
        {
            cur_warn_level_v = App.Instance.currAlertLevel;
            if (App.Instance.currAlertLevel == 1)
            {
                cur_warn_level.sprite = SpriteManager.Get("yellow_warn");
            }
            else if (App.Instance.currAlertLevel == 2)
            {
                cur_warn_level.sprite = SpriteManager.Get("red_warn");
            }
            else
            {
                cur_warn_level.sprite = SpriteManager.Get("none_warn");
            }
        }
    }
}
