using System.Runtime.InteropServices;

// 0x0623 
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrTriggerVal
{
    public byte DP1_input_val_before; // IO配置中跳变前的输入配置 PIN_DP1输入跳变值，机器人处理器触发值检测前的值
    public byte DP3_input_val_before; // IO配置中跳变前的输入配置 PIN_DP3输入跳变值，机器人处理器触发值检测前的值
    public byte DP1_input_val_after;  // IO配置中跳变后的输入配置 PIN_DP1输入跳变值，机器人处理器触发值检测后的值
    public byte DP3_input_val_after;  // IO配置中跳变后的输入配置 PIN_DP3输入跳变值，机器人处理器触发值检测后的值
    public uint sys_tick_ms;         // 系统滴答值，用于检测电平跳变值（机器人处理器触发值检测时间戳）
}
