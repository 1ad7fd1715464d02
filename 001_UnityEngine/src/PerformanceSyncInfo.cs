/*
 * Sixteen-byte entry of four ints: subPoint, hp, cachepower and shootspeed.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct PerformanceSyncInfo
{
    public int subPoint;
    public int hp;
    public int cachepower;
    public int shootspeed;
}
