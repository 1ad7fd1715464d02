/*
 * Packed snapshot combining game mode, battle data, first data and status for 22 robots, 12 client
 * status bytes and a court yaw offset.
 */
using UnityEngine;

using System.Runtime.InteropServices;

// 首次链接发送，发送完成后置状态机状态为切片状态机 18002
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct FirstSync
{
    public byte gameMode;

    public BattleFirstData battleFirstData;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
    public RobotFirstData[] robotsFirstData;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
    public byte[] clinetStatus;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
    public RobotStatusNotify[] robotstatus;
    public float courtYawOffset;
}
