using System.Runtime.InteropServices;

/// <summary>
///  0x0104 
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrSetLightsRgbType1
{
    public ushort start_led_index;    // 【主控处理器】0.1 分段值的类型为 1 时起始灯珠索引     值的类型为 2 时固定值为 0
    public ushort led_num;            // 【主控处理器】0.1 单片机发送要设置灯珠数量           值的类型为 2 时固定值 64（最大灯珠数）
    public LedColor color;
    public uint seq;                  // 【主控处理器】0.1 发送序列号（0-100）轮转累加，机器人重启时可以归 0 
};
/// <summary>
///  0x0104 
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrSetLightsRgbType2
{
    public ushort start_led_index;    // 【主控处理器】0.1 分段值的类型为 1 时起始灯珠索引     值的类型为 2 时固定值为 0
    public ushort led_num;            // 【主控处理器】0.1 单片机发送要设置灯珠数量           值的类型为 2 时固定值 64（最大灯珠数）
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public LedColor[] leds_colors;    // 【主控处理器】0.1 待设置灯条的灯珠颜色列表，最大支持 128 个灯珠（0xFF0000-0xFFFFFF）
    public uint seq;                  // 【主控处理器】0.1 发送序列号（0-100）轮转累加，机器人重启时可以归 0 
};
/// <summary>
///  0x0104 
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrSetLightsRgbType3
{
    public byte light_effect;       // 【主控处理器】0.1 灯特效类型
    public ushort time_span;        // 【主控处理器】0.1 单片机发送要设置的呼吸灯周期（单片机内部做对应处理）
    public uint seq;                // 【主控处理器】0.1 发送序列号（0-100）轮转累加，机器人重启时可以归 0 
};
