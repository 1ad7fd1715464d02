/*
 * Draws a scrolling multi-series line chart as a custom UI mesh, each series being a list of y
 * values in pixels at a fixed horizontal step. Start sizes the parent for numberCount points plus
 * margins and creates one empty list per series, so points can only be added after it runs.
 * AddPoint, also used by PlotLineChart, appends a value, widens the rect and marks the mesh dirty,
 * and OnPopulateMesh then rebuilds segments and square markers from the lists. Update hit-tests
 * the mouse against the markers and shows the hovered value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LineChart
/// </summary>
public class LineChart : Image, ICanvasRaycastFilter
{
    /// <summary>
    /// LineNumber
    /// </summary>
    [SerializeField]
    private int lineCount = 1;
    /// <summary>
    /// PointNumber
    /// </summary>
    [SerializeField]
    private int numberCount = 10;
    /// <summary>
    ///  yMax
    /// </summary>
    [SerializeField]
    private float yMax = 500;
    /// <summary>
    /// lineColor
    /// </summary>
    [SerializeField]
    private List<Color> lineColors = new List<Color>();
    /// <summary>
    /// pointColor
    /// </summary>
    [SerializeField]
    private List<Color> quadColors = new List<Color>();
    /// <summary>
    ///  xSpacing
    /// </summary>
    [SerializeField]
    private int xwidth = 20;
    /// <summary>
    ///  pointSize
    /// </summary>
    [SerializeField]
    private float pointWidth = 6;
    /// <summary>
    ///  linewidth
    /// </summary>
    [SerializeField]
    private float linewidth = 6;
    /// <summary>
    ///  left
    /// </summary>
    [SerializeField]
    private float leftBlank = 20;
    /// <summary>
    ///  right
    /// </summary>
    [SerializeField]
    private float rightBlank = 20;
    /// <summary>
    ///  Top
    /// </summary>
    [SerializeField]
    private float topBlank = 20;
    /// <summary>
    ///  bottom
    /// </summary>
    [SerializeField]
    private float bottomBlank = 20;
    /// <summary>
    ///  Points
    /// </summary>
    private List<List<float>> pointLists;
    /// <summary>
    ///  Position
    /// </summary>
    private Vector3 pos;
    /// <summary>
    /// RectTransform
    /// </summary>
    private RectTransform rectTransform;
    /// <summary>
    ///numText
    /// </summary>
    private TMP_Text numText;
    /// <summary>
    /// width
    /// </summary>
    private float xLength;
    /// <summary>
    /// initPosX
    /// </summary>
    private float initPosx;
    /// <summary>
    /// Camera
    /// </summary>
    private Camera cam;

    protected override void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        // Centre of the first marker: half a marker plus the left margin, 3 + 20 = 23 with the
        // defaults, so the marker's left edge sits on leftBlank.
        initPosx = pointWidth / 2 + leftBlank;
        // Width that holds numberCount points; with the defaults 9 × 20 + 6 + 20 = 206, and
        // AddPoint starts scrolling once the chart grows past it.
        xLength = (numberCount - 1) * xwidth + pointWidth + leftBlank;
        transform.parent.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, xLength + rightBlank);
        // With the defaults the parent becomes 226 wide and 500 + 20 + 20 = 540 tall; stored y
        // values are not clamped to yMax.
        transform.parent.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, yMax + topBlank + bottomBlank);
        // Start needs a child named NumText with a TMP_Text and a scene object named Main Camera;
        // if either is missing, the chained GetComponent call throws.
        numText = transform.Find("NumText").GetComponent<TMP_Text>();
        cam = GameObject.Find("Main Camera").GetComponent<Camera>();
        //LineColors
        if (lineColors.Count < lineCount)
        {
            // Colour lists shorter than lineCount are padded with white so OnPopulateMesh can
            // index them by series; extra entries are kept and unused.
            for (int i = lineColors.Count; i < lineCount; i++)
            {
                lineColors.Add(Color.white);
            }
        }
        //PointColors
        if (quadColors.Count < lineCount)
        {
            for (int i = quadColors.Count; i < lineCount; i++)
            {
                quadColors.Add(Color.white);
            }
        }
        //SetGroup
        pointLists = new List<List<float>>(lineCount);
        for (int i = 0; i < lineCount; i++)
        {
            List<float> points = new List<float>();
            pointLists.Add(points);
        }
    }


    /// <summary>
    /// Plot line
    /// </summary>
    public IEnumerator PlotLineChart(float[] points, int line)
    {
        // Adds one value per frame, yielding after each, so the line grows visibly; it only runs
        // when passed to StartCoroutine.
        for (int i = 0; i < points.Length; i++)
        {
            AddPoint(points[i], line);
            yield return null;
        }
    }

    /// <summary>
    /// Add point
    /// </summary>
    public void AddPoint(float point, int line)
    {
        pointLists[line].Add(point);
        int count = pointLists[line].Count;
        // The width follows this series' count only: with 11 points it is 20 × 10 + 6 + 20 = 226.
        rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, xwidth * (count - 1) + pointWidth + leftBlank);
        Vector2 lastSize = rectTransform.sizeDelta;
        // The mesh is rebuilt later in the canvas update, so it reflects the trimming below.
        SetVerticesDirty();
        // With the defaults the 11th value gives width 226 > 206 and count 11 > 10, so the oldest
        // value of every non-empty series, not only this one, is removed, keeping series fed in
        // step aligned by index.
        if (lastSize.x > xLength && count > numberCount)
        {
            for (int i = 0; i < lineCount; i++)
            {
                if (pointLists[i].Count > 0)
                {
                    pointLists[i].RemoveAt(0);
                }
            }
        }
    }
    /// <summary>
    /// Clear
    /// </summary>
    public void ClearLineChart()
    {
        for (int i = 0; i < pointLists.Count; i++)
        {
            pointLists[i].Clear();
        }
        SetVerticesDirty();
    }
    /// <summary>
    /// Build mesh
    /// </summary>
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
        for (int j = 0; j < lineCount; j++)
        {
            //lines
            int pointCount = pointLists[j].Count;
            if (pointCount > 1)
            {
                for (int i = 0; i < pointCount - 1; i++)
                {
                    // Scaling by sqrt(1 + slope²) keeps the band's thickness across the segment at
                    // linewidth / 2 for any slope; a rise of 20 over xwidth 20 with linewidth 6
                    // gives w = √2 × 3 ≈ 4.24.
                    float w = Mathf.Sqrt(Mathf.Pow(Mathf.Abs((pointLists[j][i + 1] - pointLists[j][i]) / xwidth), 2) + 1) * linewidth / 2;
                    w = Mathf.Abs(w);
                    UIVertex[] verts = new UIVertex[4];
                    // Corners run bottom-left, top-left, top-right, bottom-right; x matches the
                    // marker centres and y adds bottomBlank, so a value of 0 sits on the bottom
                    // margin.
                    verts[0].position = new Vector3(xwidth * i + initPosx, pointLists[j][i] - w / 2 + bottomBlank);
                    verts[1].position = new Vector3(xwidth * i + initPosx, w / 2 + pointLists[j][i] + bottomBlank);
                    verts[2].position = new Vector3(xwidth * (i + 1) + initPosx, pointLists[j][i + 1] + w / 2 + bottomBlank);
                    verts[3].position = new Vector3(xwidth * (i + 1) + initPosx, pointLists[j][i + 1] - w / 2 + bottomBlank);
                    verts[0].uv0 = Vector2.zero;
                    verts[1].uv0 = new Vector2(0.1f, 1);
                    verts[2].uv0 = Vector2.one;
                    verts[3].uv0 = new Vector2(0.9f, 0);

                    for (int k = 0; k < 4; k++)
                    {
                        verts[k].color = lineColors[j];
                    }

                    vh.AddUIVertexQuad(verts);
                }
            }

            //point
            for (int i = 0; i < pointCount; i++)
            {
                // Markers are added after this series' segments, so they draw over them; each is a
                // pointWidth square centred on its value.
                UIVertex[] quad = new UIVertex[4];
                quad[0].position = new Vector3(i * xwidth - pointWidth / 2 + initPosx, pointLists[j][i] - pointWidth / 2 + bottomBlank);
                quad[0].uv0 = new Vector2(0.5f, 0.5f);
                quad[1].position = new Vector3(i * xwidth - pointWidth / 2 + initPosx, pointLists[j][i] + pointWidth / 2 + bottomBlank);
                quad[1].uv0 = new Vector2(0.5f, 0.5f);
                quad[2].position = new Vector3(i * xwidth + pointWidth / 2 + initPosx, pointLists[j][i] + pointWidth / 2 + bottomBlank);
                quad[2].uv0 = new Vector2(0.5f, 0.5f);
                quad[3].position = new Vector3(i * xwidth + pointWidth / 2 + initPosx, pointLists[j][i] - pointWidth / 2 + bottomBlank);
                quad[3].uv0 = new Vector2(0.5f, 0.5f);

                for (int k = 0; k < 4; k++)
                {
                    quad[k].color = quadColors[j];
                }

                vh.AddUIVertexQuad(quad);
            }
        }
    }

    /// <summary>
    /// Mouse on point check
    /// </summary>
    public bool IsMouseOnPoint(Vector2 sp)
    {
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, sp, cam, out Vector2 localPos);
        // Adding pivot × size to the local point moves its origin to the rect's bottom-left,
        // matching how x and y are computed below.
        Rect rect = GetPixelAdjustedRect();
        //width
        localPos.x += rectTransform.pivot.x * rect.width;
        //height
        localPos.y += rectTransform.pivot.y * rect.height;

        // Series are checked in order and points left to right; the first hit wins and its centre
        // goes into pos for Update. With no points it returns false and leaves pos unchanged.
        for (int line = 0; line < lineCount; line++)
        {
            int pointCount = pointLists[line].Count;
            for (int i = 0; i < pointCount; i++)
            {
                float x = i * xwidth + initPosx;
                float y = pointLists[line][i] + bottomBlank;
                if (localPos.x > x - pointWidth / 2
                    && localPos.x < x + pointWidth / 2
                    && localPos.y > y - pointWidth / 2
                    && localPos.y < y + pointWidth / 2)
                {
                    pos = new Vector3(x, y, 0);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Update
    /// </summary>
    private void Update()
    {
        // Runs the hit test every frame with the raw mouse position; the label is shown only while
        // the pointer is over a marker.
        if (IsMouseOnPoint(Input.mousePosition))
        {
            numText.gameObject.SetActive(true);
            // Subtracting bottomBlank recovers the stored value: a value of 123.5 sits at y 143.5
            // and is shown as 123.5.
            numText.text = (pos.y - bottomBlank).ToString();
            numText.transform.localPosition = pos;
        }
        else
        {
            numText.gameObject.SetActive(false);
        }
    }
}
