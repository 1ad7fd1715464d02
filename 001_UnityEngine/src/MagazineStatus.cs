/*
 * Packed 10-byte magazine record: two single-byte status fields come first, then four ushort
 * counters and error codes starting at offset 2.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MagazineStatus
{
    public byte status;
    public byte online;
    public ushort curBullet;
    public ushort TotalBullet;
    public ushort priErrorCode;
    public ushort subErrorCode;
}
