/*
 * Packed two-byte record: a TeamID byte followed by an IsFirstGame byte, with no padding.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct LineupWarning
{
    public byte TeamID;
    public byte IsFirstGame;
}
