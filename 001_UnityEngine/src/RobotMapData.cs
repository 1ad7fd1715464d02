/*
 * Packed 14-byte map entry: joinstate and isAlive bytes, then float x, y and yaw from offset 2.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotMapData
{
    public byte joinstate;
    public byte isAlive;
    public float x;
    public float y;
    public float yaw;
}
