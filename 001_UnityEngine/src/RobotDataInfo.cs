/*
 * Packed 29-byte robot record. The isConnected byte at offset 16 leaves the three ints after it
 * unaligned, at 17, 21 and 25.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotDataInfo
{
    public int RobotID;
    public int RobotType;
    public int CurHP;
    public int MaxHP;
    public byte isConnected;
    public int deadReason;
    public int behitedVal;
    public int totalAttack;
}
