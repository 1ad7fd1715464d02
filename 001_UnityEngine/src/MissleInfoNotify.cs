/*
 * Packed five-byte message: a teamID byte followed by four inline state bytes.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MissleInfoNotify
{
    public byte teamID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
    public byte[] states;
}
