/*
 * Draws one robot's chassis power history as a line plot with clock-time axis labels and marker
 * points, shows the latest reading, lets the panel be enlarged or restored, and runs a 10-second
 * power check. Init must run first: it looks up the robot, caches its connection flag and finds
 * every child UI element and wires the button handlers. Each frame, Update refreshes the plot,
 * which stores the newest rounded reading in curPower. While a check is running, Update adds
 * curPower to a sum once per elapsed second and, when the countdown ends, marks the check failed
 * or passed against 30.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

// 底盘功率曲线
public class ChassisPowerCurve : MonoBehaviour
{
    private LineRenderer lineRenderer;
    private TMP_Text CurPowerNum;
    private Button PowerDetection;
    private Image PowerStatus;
    private bool m_connState;
    private int robotID;
    private User robot;
    private float curPower;
    private float powerDetectTime;
    private float powerDetectSpan;
    private bool isDetect;
    private int detectTimes;
    private float powerSum;

    private GameObject[] MarkPoints = new GameObject[7];        // 标记点
    private TMP_Text[] XaxisTime = new TMP_Text[7];             // 横坐标的时间刻度

    private Button ExpandBtn;	// 放大
    private Button ShrinkBtn;	// 缩小
    private bool is_scaled;		// 是否放大

    private RectTransform rectTransform;

    void Start()
    {
    }

    void Update()
    {
        // Plotting needs a positive login time and the cached connection flag; the flag is only
        // re-read inside this branch.
        if (App.Instance.app_login_time > 0 && m_connState)
        {
            UpdateDate();
            UpdatePlot();
        }
        if (isDetect)
        {
            if (powerDetectTime > 0)
            {
                powerDetectTime = powerDetectTime - Time.deltaTime;
                powerDetectSpan = powerDetectSpan + Time.deltaTime;
                // The countdown is shown rounded up and kept within 0 to 10; with 9.3 s left the
                // label reads "10s", with 0.2 s left it reads "1s".
                int t = (int)Math.Ceiling(powerDetectTime);
                if (t > 10)
                {
                    t = 10;
                }
                if (t <= 0)
                {
                    t = 0;
                }
                PowerDetection.GetComponentInChildren<TextMeshProUGUI>().text = t.ToString() + "s";
                // One sample is taken per whole second of accumulated frame time; subtracting 1
                // instead of zeroing keeps the leftover fraction, so uneven frame times don't make
                // the sampling drift.
                if (powerDetectSpan > 1f)
                {
                    powerDetectSpan = powerDetectSpan - 1;
                    powerSum = powerSum + curPower;
                    detectTimes++;
                }
                if (powerDetectTime <= 0)
                {
                    isDetect = false;
                    // The mean of the per-second samples decides the result: below 30 is shown in
                    // red as failed, otherwise in green as passed; the button is enabled again
                    // either way.
                    float averageValue = powerSum / detectTimes;
                    PowerDetection.interactable = true;
                    PowerDetection.GetComponentInChildren<TextMeshProUGUI>().text = "功率检测";
                    if (averageValue < 30)
                    {
                        PowerStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelRed");
                        PowerStatus.GetComponentInChildren<TextMeshProUGUI>().text = "检测不通过";
                        PowerStatus.GetComponentInChildren<TextMeshProUGUI>().color = new Color(0.89411765f, 0.12156863f, 0.16078432f);
                    }
                    else
                    {
                        PowerStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGreen");
                        PowerStatus.GetComponentInChildren<TextMeshProUGUI>().text = "检测通过";
                        PowerStatus.GetComponentInChildren<TextMeshProUGUI>().color = new Color(0.27450982f, 0.7921569f, 0.48235294f);
                    }
                }
            }
        }
    }

    #region 缩放面板
    private void OnShrinkBtn()
    {
        if (is_scaled)
        {
            Shrink();						// 缩放变化
            is_scaled = false;				// 标识本次为缩小
            // Restores the normal size and unit scale, undoing what OnExpandBtn set.
            rectTransform.sizeDelta = new Vector2(480, 322);	// 恢复 UI 框大小
            rectTransform.transform.localScale = new Vector3(1, 1, 1);	// 恢复缩放
            rectTransform.anchoredPosition = new Vector2(18, 17);   // 大小变化，需要重新调 UI 位置
            // Moves the panel back to z 0 from the z -50 used while enlarged.
            rectTransform.transform.position = new Vector3(rectTransform.transform.position.x, rectTransform.transform.position.y, 0); 

        }
    }

    private void OnExpandBtn()
    {
        if (!is_scaled)
        {
            Expand();						// 缩放变化
            is_scaled = true;				// 标识本次为放大
            rectTransform.sizeDelta = new Vector2(487, 322);	// 调整 UI 框大小
            // Triples the panel in x and y; combined with z -50 and SetAsLastSibling, the enlarged
            // panel draws in front of its siblings.
            rectTransform.transform.localScale = new Vector3(3, 3, 1);  // 放大缩放
            rectTransform.anchoredPosition = new Vector2(18, 17);		// 大小变化，需要重新调 UI 位置
            rectTransform.transform.position = new Vector3(rectTransform.transform.position.x, rectTransform.transform.position.y, -50);	// 大小变化，需要重新调 UI 位置
            rectTransform.transform.SetAsLastSibling();	// 置于最上层
        }
    }
    /// <summary>
    /// 点击缩小按钮触发
    /// </summary>
    private void Shrink()
    {
        ShrinkBtn.gameObject.SetActive(false);
        ExpandBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// 点击放大按钮触发
    /// </summary>
    private void Expand()
    {
        ShrinkBtn.gameObject.SetActive(true);
        ExpandBtn.gameObject.SetActive(false);
    }
    #endregion

    #region 功率检测
    private void OnPowerDetection()
    {
        // Starts a 10-second window and clears the sum, the sample count and the second timer so
        // nothing carries over from an earlier check; the button stays disabled until Update
        // finishes the window.
        powerDetectTime = 10;
        isDetect = true;
        powerSum = 0;
        powerDetectSpan = 0;
        detectTimes = 0;
        PowerStatus.gameObject.SetActive(true);
        PowerDetection.interactable = false;
        PowerStatus.sprite = SpriteManager.Get("ServerUI_RobotPanelGrayBg");
        PowerStatus.GetComponentInChildren<TextMeshProUGUI>().text = "检测中";
        PowerStatus.GetComponentInChildren<TextMeshProUGUI>().color = new Color(1, 1, 1, 0.5f);
    }
    /// <summary>
    /// Shows both the detection button and the status image, which InitGameObject hides.
    /// </summary>
    public void ShowPowerDetection() 
    {
        PowerDetection.gameObject.SetActive(true);
        PowerStatus.gameObject.SetActive(true);
    }
    #endregion

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="robotid"></param>
    public void Init(int robotid)
    {
        robotID = robotid;
        // Resolves the robot by ID; Init's later steps and every plot refresh read data through
        // this reference.
        robot = App.Instance.FindUser_ByUID((ulong)robotID);
        m_connState = robot.m_data.m_status.connState;
        InitGameObject();
    }

    // 初始化 UI
    private void InitGameObject()
    {
        // Looks these up by fixed child paths, so the prefab must contain CurvePlot/Plot, seven
        // Mark1..Mark7 markers and seven Xpoint1..Xpoint7 labels.
        lineRenderer = transform.Find("CurvePlot/Plot").GetComponent<LineRenderer>();
        for (Int32 i = 0; i < 7; ++i)
        {
            MarkPoints[i] = transform.Find("CurvePlot/MarkPoints/Mark" + (i + 1)).gameObject;
        }

        // 横坐标：递增 5s
        for (Int32 i = 0; i < 7; ++i)
        {
            XaxisTime[i] = transform.Find("CurvePlot/Xaxis/Xpoint" + (i + 1) + "/XaxisTime").GetComponent<TMP_Text>();
        }

        CurPowerNum = transform.Find("CurPowerNum").GetComponent<TMP_Text>();
        ExpandBtn = transform.Find("ExpandBtn").GetComponent<Button>();
        ExpandBtn.onClick.AddListener(OnExpandBtn); // 放大按钮
        is_scaled = false;

        rectTransform = GetComponent<RectTransform>();
        ShrinkBtn = transform.Find("ShrinkBtn").GetComponent<Button>();
        ShrinkBtn.onClick.AddListener(OnShrinkBtn); // 缩小按钮

        PowerDetection = transform.Find("PowerDetection").GetComponent<Button>();
        PowerStatus = transform.Find("PowerStatus").GetComponent<Image>();
        PowerDetection.interactable = true;
        PowerStatus.gameObject.SetActive(false);
        PowerDetection.onClick.AddListener(OnPowerDetection);
    }

    // 更新数据
    private void UpdateDate()
    {
        m_connState = robot.m_data.m_status.connState;
    }

    // 刷新曲线
    private void UpdatePlot()
    {
        // Clears the line first, so returning early because there is no power data leaves an empty
        // plot rather than the previous frame's curve.
        lineRenderer.positionCount = 0;

        if (robot.m_data.robotPower == null) return;
        if (robot.m_data.robotPower.Count <= 0) return;

        // The first sample's x is its time in seconds; labels step by 5 s from it, e.g. 3725 gives
        // 01:02:05, 01:02:10 and so on. Hours are not wrapped at 24.
        Int32 starttime = (Int32)(robot.m_data.robotPower.Peek().x);    // x 为时间点 t（秒）        

        // 获取横坐标时间刻度
        for (Int32 i = 0; i < 7; ++i)
        {
            Int32 ts = starttime + i * 5;
            Int32 h = ts / 3600;
            Int32 m = (ts % 3600) / 60;
            Int32 s = (ts % 3600) % 60;
            XaxisTime[i].text = string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s);
        }

        // 画曲线
        Int32 count = robot.m_data.robotPower.Count;
        lineRenderer.positionCount = count;
        Vector3[] pointPos = new Vector3[count];
        Int32 k = 0;
        float lastPower = 0;
        foreach (Vector2 data in robot.m_data.robotPower)
        {
            if (k >= count) break;

            // Samples are spaced 12.2 units apart, so ten steps span 122 units.
            float x = 122 / 10f * k;
            // Power is scaled by 0.8 and clamped to 0–200, so readings of 250 W or more sit at the
            // top edge; z -5 is fixed for every point.
            float y = data.y * 0.8f;
            lastPower = data.y;
            if (y < 0) y = 0;
            if (y > 200) y = 200;
            pointPos[k] = new Vector3(x, y, -5);
            k++;
        }
        for (Int32 i = 0; i < pointPos.Length; ++i)
        {
            lineRenderer.SetPosition(i, pointPos[i]);
        }
        lineRenderer.startWidth = 1;
        lineRenderer.endWidth = 1;

        // 更新标记点
        Int32 index = 0;
        for (Int32 i = 0; i < pointPos.Length; ++i)
        {
            if (index >= MarkPoints.Length) break;
            // Marker n is placed only where a sample's x equals 61·n, which by the 12.2 spacing is
            // sample 5n (sample 5 gives x 61).
            if (pointPos[i].x == 61 * index)
            {
                MarkPoints[index].GetComponent<RectTransform>().anchoredPosition = new Vector2(pointPos[i].x, pointPos[i].y);
                if (!MarkPoints[index].activeSelf) MarkPoints[index].SetActive(true);
                index++;
            }
        }

        // 设置当前功率数据
        curPower = (float)Math.Round(lastPower, 1);
        CurPowerNum.text = string.Format("{0}W", lastPower.ToString("F1"));
    }

    // 释放资源
    private void OnDestroy()
    {
        if (lineRenderer != null)
        {
            // Clears the drawn points when the component is destroyed.
            lineRenderer.positionCount = 0;
        }
    }
}
