/*
 * Runs two independent stopwatches toggled by the D and F keys; presses are ignored while
 * App.Instance.isPopEx or isGMEx is set. Each press either starts its timer or stops it. Stopping
 * copies the running reading into the first text, resets the time to zero and shows zero in the
 * second text. Running timers add Time.deltaTime each frame.
 */
using UnityEngine;
using TMPro;

public class TimerOperationItem:MonoBehaviour {
    enum TimerState
    {
        Default,
        LeftStart,
        LeftStop,
        RightStart,
        RightStop,
    }
    private TMP_Text TimeLeft1 = null;
    private TMP_Text TimeLeft2 = null;
    private TMP_Text TimeRight1 = null;
    private TMP_Text TimeRight2 = null;
    private float leftTime = 0f;
    private float rightTime = 0f;
    private TimerState leftState = TimerState.Default;
    private TimerState rightState = TimerState.Default;

    void Start() {
        TimeLeft1 = transform.Find("TimerLeft1").GetComponent<TMP_Text>();
        TimeLeft2 = transform.Find("TimerLeft2").GetComponent<TMP_Text>();
        TimeRight1 = transform.Find("TimerRight1").GetComponent<TMP_Text>();
        TimeRight2 = transform.Find("TimerRight2").GetComponent<TMP_Text>();
    }

    // Update is called once per frame
    void Update() {
        //开始
        if (Input.GetKeyDown(KeyCode.D)&&!App.Instance.isPopEx && !App.Instance.isGMEx)
        {
            // The left timer only uses the Default, LeftStart and LeftStop values; a start after a
            // stop counts from zero because stopping reset leftTime.
            if (leftState == TimerState.LeftStop || leftState == TimerState.Default)
            {
                leftState = TimerState.LeftStart;
            }
            else
            {
                leftState = TimerState.LeftStop;
                TimeLeft1.text = TimeLeft2.text;
                leftTime = 0f;
                TimeLeft2.text = TimeUI(leftTime);
            }
        }
        if (Input.GetKeyDown(KeyCode.F) && !App.Instance.isPopEx && !App.Instance.isGMEx)
        {
            if (rightState == TimerState.RightStop || rightState == TimerState.Default)
            {
                rightState = TimerState.RightStart;
            }
            else
            {
                rightState = TimerState.RightStop;
                TimeRight1.text = TimeRight2.text;
                rightTime = 0f;
                TimeRight2.text = TimeUI(rightTime);
            }
        }

        if (leftState == TimerState.LeftStart)
        {
            leftTime += Time.deltaTime;
            TimeLeft2.text = TimeUI(leftTime);
        }
        if (rightState == TimerState.RightStart)
        {
            rightTime += Time.deltaTime;
            TimeRight2.text = TimeUI(rightTime);
        }
    }

    /// <summary>
    /// Tenths are the last field; for example 75.34 s gives 1 minute, 15 seconds and 3 tenths,
    /// "01:15:3", and at an hour or more an hours field is added in front.
    /// </summary>
    string TimeUI(float time)
    {
        string timeStr = null;
        if (time < 1f)
        {
            timeStr = string.Format("00:00:{0:D1}", (int)((time * 10) % 10));
        }
        if (time < 60f)
        {
            timeStr = string.Format("00:{0:D2}:{1:D1}", (int)time, (int)((time * 10) % 10));
        }
        else if (time < 3600f)
        {
            timeStr = string.Format("{0:D2}:{1:D2}:{2:D1}", (int)(time / 60), (int)(time % 60), (int)((time * 10) % 10));
        }
        else
        {
            timeStr = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D1}", (int)(time / 3600), (int)(time % 3600 / 60), (int)(time % 60), (int)((time * 10) % 10));
        }
        return timeStr;
    }
}
