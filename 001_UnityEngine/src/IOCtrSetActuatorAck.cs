using System.Runtime.InteropServices;
// 0x0103 

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrSetActuatorAck
{
    public byte actuator0;         // 【环控处理器】0.1 执行机构 0 的值反馈
    public byte actuator1;         // 【环控处理器】0.1 执行机构 1 的值反馈
}
