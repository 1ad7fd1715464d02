using System.Runtime.InteropServices;

// 0x0102 
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrSetActuator
{
    public byte actuator0;      // 【控制处理器】0.1 控制执行机构 0 的值
    public byte actuator1;      // 【控制处理器】0.1 控制执行机构 1 的值
};
