using System.Runtime.InteropServices;
// 0x0205

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrSetValAck
{
    public byte errCode;          //【环控处理器】0.1 0 成功，1 未知错误
};
