/*
 * Packed eight-byte death message: four bytes for victim, killer, reason and bFirstBlood, then an
 * int kill_count at offset 4.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotDeathNotify
{
    public byte robotid_death;
    public byte robotid_killer;
    public byte deathReason;
    public byte bFirstBlood;
    public int kill_count;
}
