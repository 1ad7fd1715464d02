/*
 * Two packed three-byte records, each a team ID and a robot ID followed by one more byte: a feipo
 * ID or an exception value.
 */
using System.Runtime.InteropServices;

//0x050A 必复活卡推送数据主要用于检测卡片的是否使用正确,RFID绑定的车辆等
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct FeipoData
{
    //队伍ID
    public byte teamid;

    //RobotId
    public byte robotid;

    //飞坡ID
    public byte feipoid;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ExceptionRecoverCardData
{
    public byte teamid;
    //RobotId
    public byte robotid;
    //异常信息
    public byte exception;
}
