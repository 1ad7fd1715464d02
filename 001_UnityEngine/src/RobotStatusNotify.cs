/*
 * Packed 15-byte status message: an int user id, three state bytes, an int deathSubState at offset
 * 7, then four single-byte flags at offsets 11 to 14.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotStatusNotify
{
    public int robotUserId;
    public byte connState;
    public byte joinState;
    public byte survivalState;
    public int deathSubState;
    public byte wifiWeak;
    public byte moduleOnline;
    public byte batteryLow;
    public byte idConflict;
}
