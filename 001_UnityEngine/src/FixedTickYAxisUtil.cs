/*
 * Turns a list of data values into a Y axis and maps values onto it. ComputeScale reads the values
 * and writes the shared static yMin, yMax and tickInterval. GetTickValues and MapValueToPixel only
 * read those fields, so ComputeScale must run first, and each new call replaces the axis for every
 * caller. The range is padded by 10% below and by topPaddingFactor above, split into targetTicks
 * steps, snapped to a 1/2/5 step and then rounded up to a multiple of 10. Example: values 3 and 47
 * give yMin -10, tickInterval 20 and yMax 90, with ticks -10, 10, 30, 50, 70, 90.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
/// <summary>
/// 坐标轴刻度映射工具类
/// 功能：1. 计算合适的坐标轴范围 2. 生成等差刻度 3. 数值映射到像素位置
/// </summary>
public static class FixedTickYAxisUtil
{
    /// <summary>
    /// Number of intervals on the axis: the tick list holds targetTicks + 1 values, and yMax ends
    /// up as yMin plus targetTicks intervals.
    /// </summary>
    public static int targetTicks = 5;

    // 配置参数：控制坐标轴行为的可调配置
    // 是否强制最低值为0（false则自动计算最低值，推荐false）
    public static bool alwaysStartAtZero = false;
    // 顶部预留比例（0.2=留20%顶部空间，避免数据被截断）
    public static float topPaddingFactor = 0.2f;
    // 核心输出：计算后的坐标轴范围和刻度
    public static float yMin;  // Y轴最小值（刻度起点）
    public static float yMax;  // Y轴最大值（刻度终点）
    public static float tickInterval;  // 刻度间隔（10的整数倍）
    /// <summary>
    /// 根据数据，计算Y轴范围和刻度（核心方法）
    /// </summary>
    /// <param name="values">数据点的值集合（对应Y轴坐标）</param>
    public static void ComputeScale(System.Collections.Generic.List<float> values)
    {
        // 1. 处理边界场景：无数据/空数据（避免空集合报错）
        if (values == null || values.Count == 0)
        {
            // Empty or null input still leaves a usable axis, 0 to 10 in steps of 2, which with
            // targetTicks at 5 gives six ticks.
            yMin = 0f;       // 无数据默认从0开始
            yMax = 10f;      // 无数据默认最大值10
            tickInterval = 2f;// 默认刻度间隔2
            return;
        }
        // 2. 计算数据集合的最大值/最小值（原始数据范围）
        float maxVal = values.Max();
        float minVal = values.Min();
        // 3. 处理「所有值相同」场景（差值为0，避免刻度计算失效）
        if (Mathf.Approximately(maxVal, minVal))
        {
            // Only the local max is raised, so rawInterval stays above zero and Log10 gets a
            // positive number; e.g. all values 5 give minVal 5, maxVal 6 and yMin 4.9.
            maxVal += 1;
        }

        // 4. 确定刻度起点（yMin）：是否强制从0开始
        if (alwaysStartAtZero)
        {
            yMin = 0f; // 强制0起点（适合非负曲线）
        }
        else
        {
            // 自动计算最低值：保留10%下方空间，避免数据贴边（推荐）
            yMin = minVal - (maxVal - minVal) * 0.1f;
        }
        // 5. 计算顶部终点：预留20%顶部空间（避免数据被截断）
        float bufferedMax = maxVal + (maxVal - yMin) * topPaddingFactor;
        // 6. 计算原始刻度间隔：将「顶部预留后的范围」拆分成targetTicks份
        float rawInterval = (bufferedMax - yMin) / targetTicks;
        // 7. 归一化原始间隔到 1-10 区间（为选「友好数」做准备）
        // 比如原始间隔0.76 → 拆成 0.76=0.76*10^0（10^0=1）
        float magnitude = Mathf.Pow(10, Mathf.Floor(Mathf.Log10(rawInterval)));
        // 计算：log10(0.76) ≈ -0.119 → floor(-0.119) = -1 → 10^-1 = 0.1 → 归一化0.76 = 0.76/0.1 = 7.6 → 选5（5是最近的友好数）
        float normalized = rawInterval / magnitude;
        // 8. 选择「1/2/5倍数」（生成直观的刻度间隔）
        tickInterval = normalized switch
        {
            _ when normalized < 2 => 1f * magnitude,    // 范围：1-1.9 → 选1
            _ when normalized < 5 => 2f * magnitude,    // 范围：2-4.9 → 选2
            _ => 5f * magnitude                         // 范围：5-10 → 选5
        };

        // 强制为10的整数倍（比如0.91→10，12.9→20）
        tickInterval = Mathf.Ceil(tickInterval / 10) * 10;

        // 10. 基于「最终刻度间隔」重新计算终点
        yMin = Mathf.Floor(yMin / 10)*10; // 先对起点向下取整，使终点基于最终起点计算
        // Rebuilding yMax from yMin keeps the ticks evenly spaced, but yMax can land below the
        // data because yMin was rounded down; the check below catches that.
        yMax = yMin + tickInterval * targetTicks;
        //为了防止数据超过坐标轴最大值，进行兜底处理
        if (maxVal > yMax)
        {
            // Rounds maxVal plus one interval up to a multiple of 10, spreads the new range over
            // targetTicks and rebuilds yMax; e.g. yMin -10, max 47 and interval 10 give yMax 60,
            // then interval ceil(70/50)*10 = 20, then yMax 90.
            yMax = Mathf.Ceil((maxVal + tickInterval) / 10) * 10;
            tickInterval = Mathf.Ceil((yMax - yMin) / targetTicks / 10) * 10;
            yMax = yMin + tickInterval * targetTicks;
        }
        // 11. 兜底处理：强制yMin/yMax为10的整数倍（适配Unity UI Text显示）
        yMin = Mathf.Floor(yMin / 10)*10; // 向下取整
        // yMin and tickInterval are already multiples of 10 at this point, so these roundings
        // normally change nothing.
        yMax = Mathf.Ceil(yMax / 10) * 10; // 向上取整，确保yMax≥真实最大值
    }

    /// <summary>
    /// 获取生成在 Y轴刻度文本里的整数数组，后续赋值给文本（核心输出）
    /// </summary>
    public static System.Collections.Generic.List<float> GetTickValues()
    {
        // Reads the fields set by the last ComputeScale; before any call every tick comes out as
        // 0.
        var result = new System.Collections.Generic.List<float>();
        // 循环生成targetTicks+1个刻度，每个刻度=起点+间隔*索引（确保等差均匀）
        for (int i = 0; i <= targetTicks; i++)
        {
            // Mathf.Round：四舍五入为整数（避免出现0.333这类无效刻度）
            float value = yMin + i * tickInterval;
            result.Add(Mathf.Round(value));
        }
        return result;
    }
    /// <summary>
    /// 单个数值映射到像素
    /// </summary>
    /// <param name="value">待映射的原始数值（比如0.5、5.9）</param>
    /// <param name="tickHeight">刻度<b><color=red>表格</color></b>高度（像素，比如67）</param>
    /// <returns>数值对应的像素位置</returns>
    public static float MapValueToPixel(float value, float tickHeight)
    {
        // 基础映射公式：(值-起点)/间隔 * 高度
        float basePos = (value - yMin) / tickInterval * tickHeight;

        // tickHeight is the pixel height of one tick interval, not of the whole axis: with yMin
        // -10, tickInterval 20 and tickHeight 67, value 30 maps to 2 * 67 = 134, and yMin itself
        // maps to 0.
        return basePos;
    }

    /// <summary>
    /// 批量映射（核心输出：数组像素，比如[0,21,42,67]）
    /// </summary>
    /// <param name="dataValues">待映射的数值数组（比如[0.1,0.9,1.8,2.5,3.4]）</param>
    /// <param name="tickHeight">刻度表格高度（像素）</param>
    /// <returns>映射后的像素数组</returns>
    public static System.Collections.Generic.List<float> MapValuesToPixels(System.Collections.Generic.List<float> dataValues, float tickHeight)
    {
        // Returns a new list in input order, one pixel position per value.
        return dataValues.Select(v => MapValueToPixel(v, tickHeight)).ToList();
    }
}
