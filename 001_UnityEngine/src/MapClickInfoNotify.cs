/*
 * Packed 24-byte map click message: team and send-all bytes, six inline robot ids, four
 * single-byte fields, then ushort screen and float map coordinates.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MapClickInfoNotify
{
    public byte teamid;
    public byte isSendAll;
    /// <summary>
    /// Always six bytes wide, which puts mode at offset 8, screen_x at 12 and map_x at 16.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=6)]
    public byte[] robotid;
    public byte mode;
    public byte enemy_id;
    public byte ascii;
    public byte type;
    public ushort screen_x;
    public ushort screen_y;
    public float map_x;
    public float map_y;
}
