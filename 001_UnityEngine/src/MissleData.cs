using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MissleData
{
    public ushort speed;
    public ushort angle;
    // Fields after here: read and set by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public ulong unix_time_stamp;
}
