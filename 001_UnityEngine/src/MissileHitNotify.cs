/*
 * Twelve-byte message of three ints: hit robot id, damage and IsValid.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct MissileHitNotify
{
    public int HitRobotID;
    public int Damage;
    public int IsValid;
}
