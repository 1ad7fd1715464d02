/*
 * Packed six-byte message: team and mineral type bytes, then a signed int value at offset 2.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MineralExchangeNotify
{
    public byte teamId;
    public byte mineralType;
    public int value;
}
