using System.Runtime.InteropServices;
// 0x0108 
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrRmMotorsStatus
{
    /// <summary>
    /// 真实位置（用码盘返回值未经过换算和方向修正）
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public long[] real_position;

    /// <summary>
    /// 真实输出速度（用码盘返回值未经过换算和方向修正，单位rpm）
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public short[] real_speed;

    /// <summary>
    /// 电机温度（单位：°C）
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] real_temperature;

    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public short[] real_angle;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public short[] real_current;

    public byte online_state;
}
