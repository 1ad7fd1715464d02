/*
 * Twelve-byte message of three ints: robotID, physicalStatus and logicStatus.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotConnectStatusSync
{
    public int robotID;
    public int physicalStatus;
    public int logicStatus;
}
