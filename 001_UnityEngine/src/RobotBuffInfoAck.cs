/*
 * Packed 129-byte reply: a buff_num byte, then a fixed 128-byte buff_info buffer that is
 * marshalled whole regardless of buff_num.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotBuffInfoAck
{
    public byte buff_num;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=128)]
    public byte[] buff_info;
}
