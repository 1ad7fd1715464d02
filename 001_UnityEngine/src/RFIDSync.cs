/*
 * Packed 48-byte RFID snapshot: a three-byte upland array for each side, island, base and outpost
 * RFIDInvalidInfo entries, then one blood point byte per side.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RFIDSync
{
    /// <summary>
    /// Every array here must have exactly its SizeConst elements. With that, island starts at
    /// offset 6, baseArea at 14, outpostArea at 30 and redBloodPoint at 46.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
    public byte[] redUplands;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
    public byte[] blueUplands;
    public RFIDInvalidInfo island;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
    public RFIDInvalidInfo[] baseArea;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
    public RFIDInvalidInfo[] outpostArea;
    public byte redBloodPoint;
    public byte blueBloodPoint;
}
