/*
 * Holds two 10-byte MagazineStatus entries inline, 20 bytes in all. A default instance leaves the
 * array null, so allocate exactly two entries before marshalling.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MagazineStatusSyncData
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
    public MagazineStatus[] magazineStatus;
}
