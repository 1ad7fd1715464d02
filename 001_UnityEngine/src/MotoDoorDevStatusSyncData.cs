/*
 * Two four-byte MotoDoorStatus entries stored inline as eight bytes; the array must hold exactly
 * two.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MotoDoorDevStatusSyncData
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
    public MotoDoorStatus[] silotDevStatus;
}
