using System;
using System.Runtime.InteropServices;

/// <summary>
/// 0x0409  暂定
/// 修改为能量机关孵化值
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IslandEnergyData
{
    /// <summary>
    /// 辅助装置ID
    /// </summary>
    public Int32 captureId;

    /// <summary>
    /// 辅助装置是否冻结
    /// </summary>
    public byte islandFreeze;

    /// <summary>
    /// 辅助装置禁用时间
    /// </summary>
    public float islandDisbleTime;

    /// <summary>
    /// 辅助装置修理时间
    /// </summary>
    public float islandFixDisbleTime;

    /// <summary>
    /// 红方临时能量
    /// </summary>
    public float red_tempEnergy;

    /// <summary>
    /// 蓝方临时能量
    /// </summary>
    public float blue_tempEnergy;

    /// <summary>
    /// 红方缓存总能量
    /// </summary>
    public float red_cacheEnergy;

    /// <summary>
    /// 蓝方缓存总能量
    /// </summary>
    public float blue_cacheEnergy;

    /// <summary>
    /// 在当前辅助装置占领区内的机器人ID
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public int[] robotsArr;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IslandNotify
{
    public byte enable;
    public byte team;
};
