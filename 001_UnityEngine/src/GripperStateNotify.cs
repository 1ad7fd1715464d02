using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct GripperStateNotify
{
    /// <summary>
    /// 工程车机械爪是否连接 1: 已连接 | 0: 未连接
    /// </summary>
    public byte isConnect;                  

    /// <summary>
    /// 机械爪是否夹有矿石 1: 已连接 | 0: 未连接
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public byte[] isHasMinerals;                
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]

    /// <summary>
    /// 工程车机械爪错误码（连接后） 错误码可参考附录
    /// </summary>
    public byte[] errors;                       
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]

    /// <summary>
    /// 工程车机械爪状态（连接后） 1 夹紧 2 释放 3释放预留通知
    /// </summary>
    public byte[] gripperStates;                
};
