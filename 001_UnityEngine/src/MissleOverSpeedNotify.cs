/*
 * Packed 11-byte message. With Pack=1, curSpeed sits unaligned at offset 2, fixSpeed at 6 and
 * isEffect at 10.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MissleOverSpeedNotify
{
    public byte teamID;
    public byte id;
    public int curSpeed;
    public int fixSpeed;
    public byte isEffect;
}
