/*
 * Two-byte message: robotId, then curLevel.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotUpgradeNotify
{
    public byte robotId;
    public byte curLevel;
}
