/*
 * Three packed records: a 256-byte message buffer, a kick-off notice of an int robot ID plus a
 * reason byte, and three bytes of kill data.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct JudgeMessage
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] message;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct KickOffRobotNotify
{
    public int robotID;
    public byte reason;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct KillAchievementData
{
    public byte team;
    public byte killnum;
    public byte isace;
}
