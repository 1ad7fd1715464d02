/*
 * Packed 14-byte message: a ushort target id, then three floats for x, y and angle starting at
 * offset 2.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RaderInfoToClient
{
    public ushort targetRobotID;
    public float targetPosX;
    public float targetPosY;
    public float torwardAngle;
}
