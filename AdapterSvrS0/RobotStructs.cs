/*
 * Robot structs the adapter's energy handlers read that no file declares, written from their reads
 * (their order and widths are chosen: no file gives the wire layout).
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_armor_life_info
{
    public byte err_code;
    public ushort hit_cnt_big;
    public ushort hit_cnt_small;
}

// One entry per armor of an energy arm row (five, as energy_set_arm_light's lights).
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_armor_life_ack
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public energy_armor_life_info[] armors_info;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_angle_report
{
    public ulong unixTimeMs;
    public ushort rotateDeg;
}
