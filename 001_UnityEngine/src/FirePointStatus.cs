using System.Runtime.InteropServices;

/// <summary>
/// 飞点数据
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct FirePointStatus
{
    public byte status;          //飞点状态:0 敌方占领 1 己方占领;默认状态为 0
    public byte online;          //飞点是否在线
    public byte curRobot;        // 当前影响机器ID
    public ushort currentHp;    // 飞点当前血量
    public ushort totalHp;       // 飞点总血量
    public ushort errorCode;     // 飞点错误码 参考错误码V1.3.0
};

/// <summary>
/// 状态推送
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct FirePointStatusSyncData
{
    /// <summary>
    /// 状态数组
    /// 0红方飞点
    /// 1蓝方飞点
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public FirePointStatus[] firePointStatus;
}
