/*
 * Packed 2004-byte message: an int dataLen, then a 2000-byte data buffer that always takes its
 * full size, whatever dataLen holds.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct S0ProtoTeamInfoNotify
{
    public int dataLen;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=2000)]
    public byte[] data;
}
