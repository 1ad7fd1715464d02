/*
 * Packed 128-byte record of two fixed four-entry PerformanceSyncInfo arrays, hero first and
 * infantry second.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct PerformanceSync
{
    /// <summary>
    /// Each array must hold exactly four 16-byte entries, so infantry starts at byte 64.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
    public PerformanceSyncInfo[] hero;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
    public PerformanceSyncInfo[] infantry;
}
