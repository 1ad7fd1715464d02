/*
 * Packed 10-byte mineral snapshot: six single-byte connection and count fields for both sides,
 * then a two-byte infrared array for each side.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MineralInfoSync
{
    public byte isRedConnect;
    public byte isBlueConnect;
    public byte redGoldCount;
    public byte redSilverCount;
    public byte blueGoldCount;
    public byte blueSilverCount;
    /// <summary>
    /// Each infrared array must hold exactly two bytes when marshalled. Red occupies offsets 6 and
    /// 7, blue 8 and 9.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
    public byte[] redInfraredState;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
    public byte[] blueInfraredState;
}
