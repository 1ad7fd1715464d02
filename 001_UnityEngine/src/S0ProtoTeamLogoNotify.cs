/*
 * Packed 15008-byte message: int teamid and dataLen, then a fixed 15000-byte data buffer that is
 * marshalled whole regardless of dataLen.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct S0ProtoTeamLogoNotify
{
    public int teamid;
    public int dataLen;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=15000)]
    public byte[] data;
}
