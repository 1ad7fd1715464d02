/*
 * Draws a live line chart of a robot's capacitor energy readings on a UI panel and lets the user
 * enlarge or restore the panel. Init stores the robot id, looks up its user record through
 * App.Instance and caches the child UI references. After that, each frame while the app login time
 * is positive and the robot is marked connected, UpdateDate refreshes the connection flag and
 * UpdatePlot rebuilds the chart from robot.m_data.robotCapEnergy: the curve, the time labels, the
 * Y-axis ticks, the marker dots and the current value label. The expand and shrink buttons swap
 * visibility and toggle is_scaled, so each transform change applies once.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CapEnergyCurve : MonoBehaviour
{
    /// <summary>
    /// Seven markers, seven X-axis labels and six Y-axis tick labels, filled by index from fixed
    /// child paths in InitGameObject.
    /// </summary>
    private GameObject[] MarkPoints = new GameObject[7];
    private TMP_Text[] XaxisTime = new TMP_Text[7];
    private TMP_Text[] YaxisTick = new TMP_Text[6];
    // Line Renderer引入
    private LineRenderer lineRenderer;
    private TMP_Text CurCapNum;
    /// <summary>
    /// Starts false, so Update draws nothing until Init has copied the robot's connection state.
    /// </summary>
    private bool m_connState;
    private int robotID;
    private User robot;
    private Button ExpandBtn;
    private Button ShrinkBtn;
    /// <summary>
    /// True while the panel is enlarged; it guards OnExpandBtn and OnShrinkBtn so each applies its
    /// transform change only once per toggle.
    /// </summary>
    private bool is_scaled;
    private RectTransform rectTransform;
    void Start()
    {
        is_scaled = false;
    }

    void Update()
    {
        if (App.Instance.app_login_time > 0 && m_connState)
        {
            UpdateDate();
            UpdatePlot();
        }
    }

    public void Init(int robotid)
    {
        robotID = robotid;
        // The int id is cast to ulong for the lookup, and the returned user's m_data is read every
        // frame afterwards, so Init must run before the panel is expected to draw.
        robot = App.Instance.FindUser_ByUID((ulong)robotID);
        m_connState = robot.m_data.m_status.connState;
        InitGameObject();
    }

    private void InitGameObject()
    {
        lineRenderer = transform.Find("CurvePlot/Plot").GetComponent<LineRenderer>();
        MarkPoints[0] = transform.Find("CurvePlot/MarkPoints/Mark1").gameObject;
        MarkPoints[1] = transform.Find("CurvePlot/MarkPoints/Mark2").gameObject;
        MarkPoints[2] = transform.Find("CurvePlot/MarkPoints/Mark3").gameObject;
        MarkPoints[3] = transform.Find("CurvePlot/MarkPoints/Mark4").gameObject;
        MarkPoints[4] = transform.Find("CurvePlot/MarkPoints/Mark5").gameObject;
        MarkPoints[5] = transform.Find("CurvePlot/MarkPoints/Mark6").gameObject;
        MarkPoints[6] = transform.Find("CurvePlot/MarkPoints/Mark7").gameObject;
        XaxisTime[0] = transform.Find("CurvePlot/Xaxis/Xpoint1/XaxisTime").GetComponent<TMP_Text>();
        XaxisTime[1] = transform.Find("CurvePlot/Xaxis/Xpoint2/XaxisTime").GetComponent<TMP_Text>();
        XaxisTime[2] = transform.Find("CurvePlot/Xaxis/Xpoint3/XaxisTime").GetComponent<TMP_Text>();
        XaxisTime[3] = transform.Find("CurvePlot/Xaxis/Xpoint4/XaxisTime").GetComponent<TMP_Text>();
        XaxisTime[4] = transform.Find("CurvePlot/Xaxis/Xpoint5/XaxisTime").GetComponent<TMP_Text>();
        XaxisTime[5] = transform.Find("CurvePlot/Xaxis/Xpoint6/XaxisTime").GetComponent<TMP_Text>();
        XaxisTime[6] = transform.Find("CurvePlot/Xaxis/Xpoint7/XaxisTime").GetComponent<TMP_Text>();
        YaxisTick[0] = transform.Find("CurvePlot/PlotBg/TickMark0/LineText").GetComponent<TMP_Text>();
        YaxisTick[1] = transform.Find("CurvePlot/PlotBg/TickMark1/LineText").GetComponent<TMP_Text>();
        YaxisTick[2] = transform.Find("CurvePlot/PlotBg/TickMark2/LineText").GetComponent<TMP_Text>();
        YaxisTick[3] = transform.Find("CurvePlot/PlotBg/TickMark3/LineText").GetComponent<TMP_Text>();
        YaxisTick[4] = transform.Find("CurvePlot/PlotBg/TickMark4/LineText").GetComponent<TMP_Text>();
        YaxisTick[5] = transform.Find("CurvePlot/PlotBg/TickMark5/LineText").GetComponent<TMP_Text>();
        ExpandBtn = transform.Find("ExpandBtn").GetComponent<Button>();
        ExpandBtn.onClick.AddListener(OnExpandBtn);
        ShrinkBtn = transform.Find("ShrinkBtn").GetComponent<Button>();
        ShrinkBtn.onClick.AddListener(OnShrinkBtn);
        is_scaled = false;
        rectTransform = GetComponent<RectTransform>();
        CurCapNum = transform.Find("CurCapNum").GetComponent<TMP_Text>();
    }

    private void UpdateDate()
    {
        m_connState = robot.m_data.m_status.connState;
    }

    private void UpdatePlot()
    {
        // Clearing the position count first means a missing or empty data set leaves no stale
        // curve on screen.
        lineRenderer.positionCount = 0;
        if (robot.m_data.robotCapEnergy == null) return;
        if (robot.m_data.robotCapEnergy.Count <= 0) return;

        // Labels start at the x of the element returned by Peek and step by 5 per label, split
        // into hours, minutes and seconds; for example x = 3725 gives "01:02:05", and the next
        // label is "01:02:10".
        int tmpx = (int)robot.m_data.robotCapEnergy.Peek().x;
        for (int i = 0; i < 7; i++)
        {
            int TmpTime = tmpx + i * 5;
            int hourInt = TmpTime / 3600;
            int minInt = TmpTime % 3600 / 60;
            int secInt = TmpTime % 60;
            XaxisTime[i].text = string.Format("{0:D2}:{1:D2}:{2:D2}", hourInt, minInt, secInt);
        }

        int count = robot.m_data.robotCapEnergy.Count;
        lineRenderer.positionCount = count;

        Vector3[] points = new Vector3[count];
        List<float> yValues = new List<float>();
        foreach (var value in robot.m_data.robotCapEnergy)
        {
            yValues.Add(value.y);
        }
        // Shows the last enumerated reading with one decimal and a J suffix, so 12.34 becomes
        // "12.3J".
        CurCapNum.text = string.Format("{0}J", yValues[yValues.Count-1].ToString("F1"));
        // ComputeScale runs on this frame's values before GetTickValues and MapValueToPixel, so
        // the tick labels and the point heights share one scale.
        FixedTickYAxisUtil.ComputeScale(yValues);
        List<float> tickValues = FixedTickYAxisUtil.GetTickValues();
        for (int i = 0; i < tickValues.Count; i++)
        {
            YaxisTick[i].text = tickValues[i].ToString();
        }

        // x,y片面内部坐标系
        int Pointindex = 0;
        foreach (var value in robot.m_data.robotCapEnergy)
        {
            if (Pointindex >= count)
                break;

            // Points are 12.2 units apart horizontally in the plot's local space; y comes from
            // FixedTickYAxisUtil with 40 as the second argument, and z is fixed at -5.
            float xPixel = 12.2f * Pointindex;

            float yPixel = FixedTickYAxisUtil.MapValueToPixel(value.y, 40f);

            points[Pointindex] = new Vector3(xPixel, yPixel, -5);

            Pointindex++;
        }

        for (int i = 0; i < points.Length; i++)
        {
            lineRenderer.SetPosition(i, points[i]);
        }
        lineRenderer.startWidth = 1f;
        lineRenderer.endWidth = 1f;

        //设置场标点
        int markIndex = 0;
        for (int i = 0; i < points.Length; i++)
        {
            if (markIndex >= MarkPoints.Length)
                break;

            // 61 is five times the 12.2 step, so this comparison targets every fifth point
            // (indices 0, 5, 10 and so on) for up to seven markers; each matched marker is moved
            // onto its point and shown.
            if (points[i].x == 61f * markIndex)
            {
                MarkPoints[markIndex].GetComponent<RectTransform>().anchoredPosition = new Vector2(points[i].x, points[i].y);
                if (!MarkPoints[markIndex].activeSelf)
                {
                    MarkPoints[markIndex].SetActive(true);
                }
                markIndex++;
            }
        }
    }

    private void OnShrinkBtn()
    {
        if (is_scaled)
        {
            Shrink();
            is_scaled = false;
            // Restores unit scale, a fixed anchored position and z = 0.
            rectTransform.localScale = new Vector3(1, 1, 1);
            rectTransform.anchoredPosition = new Vector2(508, -725);
            rectTransform.position = new Vector3(rectTransform.position.x, rectTransform.position.y, 0);
        }
    }

    private void OnExpandBtn()
    {
        if (!is_scaled)
        {
            Expand();
            is_scaled = true;
            // Enlarges the panel 3.05 times, moves it to a fixed anchored position and pulls it to
            // z = -50; it then becomes the last sibling so it draws over the other children of its
            // parent.
            rectTransform.localScale = new Vector3(3.05f, 3.05f, 1);
            rectTransform.anchoredPosition = new Vector2(18, -75);
            rectTransform.position = new Vector3(rectTransform.position.x, rectTransform.position.y, -50);
            rectTransform.SetAsLastSibling();
        }
    }

    private void OnDestroy()
    {
        if (lineRenderer != null)
        {
            lineRenderer.positionCount = 0;
        }
    }
    /// <summary>
    /// Shrink and Expand only swap which of the two buttons is visible; the transform changes live
    /// in the click handlers.
    /// </summary>
    private void Shrink()
    {
        ShrinkBtn.gameObject.SetActive(false);
        ExpandBtn.gameObject.SetActive(true);
    }

    private void Expand()
    {
        ShrinkBtn.gameObject.SetActive(true);
        ExpandBtn.gameObject.SetActive(false);
    }
}
