using System.Runtime.InteropServices;

/// <summary>
///  0x0107 
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrSetRmMotorsCfg
{
    /// <summary>
    /// 【控制处理器】0.1 按照顺序配置对应电机的速度回路 PID 参数
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public speed_mode_pid_t[] speed_pid;

    /// <summary>
    /// 【控制处理器】0.1 按照顺序配置对应电机的位置回路 PID 参数
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public position_mode_pid_t[] position_pid;

    /// <summary>
    /// 【控制处理器】0.1 按照顺序配置对应电机减速比
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public float[] trans_ratio;

    ///<summary>
    /// 【控制处理器】0.1 状态量回传选择（1：回传；0：不回传）
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] is_status_return;

    ///<summary>
    /// 【控制处理器】0.1 发送序列号（0-100）轮转累加，机器人重启时可以归 0 
    /// </summary>
    public uint seq;
};
