using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct GripperReleasePreNotify
{
    /** @brief 兑换站或能量机关 ID */
    public byte id;

    /** @brief 释放矿石预通知时间 */
    public float time;
};
