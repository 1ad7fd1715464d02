/*
 * Packed binary message layouts for match progress, armor hits, custom client data, buffs, rune
 * status and parking status. Pack = 1 makes each size the plain sum of its field sizes, with fixed
 * arrays stored inline.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BattleFirstData
{
    public byte progress;
    public byte isPaused;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AmorLifeNotify
{
    public byte amorId;
    /// <summary>
    /// amor_life is a 4-byte float at offset 1, and the whole record is 21 bytes (1 + 4 + 4 × 4).
    /// </summary>
    public Single amor_life;
    public uint golf_count;
    public uint bullet_count;
    public uint collision_count;
    public uint sum_check;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AmorLife
{
    /// <summary>
    /// Has the same 21-byte layout as AmorLifeNotify, so the bytes of one decode as the other.
    /// </summary>
    public byte amorId;
    public Single amor_life;
    public uint golf_count;
    public uint bullet_count;
    public uint collision_count;
    public uint sum_check;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ClientCustomControlData
{
    public int robotid;
    public int datalen;
    /// <summary>
    /// data is always 30 bytes inline whatever datalen holds, which makes a 38-byte record.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
    public byte[] data;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BaseDefenceNotify
{
    public byte baseid;
    public byte defenceType;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ArmorParaConfigItem
{
    public Single tigger_press;
    public Single bullent_max_press;
    public Single golf_min_press;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CheckInTimeStampNotifyData
{
    /// <summary>
    /// 22 inline uints, taking 88 bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
    public uint[] time;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AllClientStatusSync
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
    public byte[] status;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ClientRecvInfo
{
    public ushort target_robot_id;
    public Single target_pos_x;
    public Single target_pos_y;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BuffItem
{
    public byte buffId;
    public Single cdTime;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BuffSlot
{
    /// <summary>
    /// Eight inline 5-byte BuffItem entries, 40 bytes in total, with no gap between them.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public BuffItem[] buffArray;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AttackRuneStatus
{
    public byte status;
    public byte online;
    public byte robotID;
    public byte teamid;
    public byte round;
    /// <summary>
    /// remainTime starts at offset 5; each AttackRuneStatus is 8 bytes, so the two-entry sync array
    /// is 16.
    /// </summary>
    public ushort remainTime;
    public byte errorCode;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AttackRuneStatusSyncData
{
    /// <summary>
    /// Exactly two entries must be present when marshaled.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public AttackRuneStatus[] attackRuneStatus;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AttackRuneHitReq
{
    public byte attackRuneID;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BuffDataSync
{
    public ulong role_s0id;
    public ulong buff_uid;
    public uint buff_tid;
    public uint buff_level;
    public byte buff_visible;
    /// <summary>
    /// buff_max_time starts at offset 25, after two ulongs, two uints and a byte.
    /// </summary>
    public Single buff_max_time;
    public Single buff_left_time;
    public byte operation;
    /// <summary>
    /// A fixed 128-byte parameter block, which brings BuffDataSync to 162 bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] msg_params;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AirplanePark_Status
{
    public byte sys_state;
    public byte work_state;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AirplanePark_SetStatus
{
    public byte ctrl_state;
}
