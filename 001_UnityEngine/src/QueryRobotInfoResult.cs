/*
 * Packed 24-byte reply: two uint versions, a twelve-byte deviceId stored inline, then a reserved
 * uint at offset 20.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct QueryRobotInfoResult
{
    public uint loader_version;
    public uint app_version;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] deviceId;
    public uint reserved;
}
