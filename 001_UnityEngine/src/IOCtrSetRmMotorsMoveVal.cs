using System.Runtime.InteropServices;
// 0x1206

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrSetRmMotorsMoveVal
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] loop_mode;      //【行为处理器】0.1 按照顺序指定对应电机的控制模式  1 - 速度模式|2 - 位置模式

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public long[] expect_val;     //【行为处理器】0.1 按照顺序指定对应电机的值，值类型依照上传的 loop_loop_mode 指定
};
