/*
 * A single fixed 256-byte data buffer, marshalled inline.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotMoudleLife
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=256)]
    public byte[] data;
}
