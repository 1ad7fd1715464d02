/*
 * Declares fixed-layout data structs whose fields follow each other with Pack = 1, so the
 * marshaller inserts no padding and each struct maps field by field onto a flat byte buffer. The
 * types have no methods and do not refer to each other, except the 性能体系_配置项 struct, which embeds a
 * 性能体系_数据.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct system_status_t
{
    public byte power;
    public byte rfid0;
    public byte rfid1;
    public byte camera;
    public byte blood0;
    public byte blood1;
    public byte shooterDetect0;
    public byte shooterDetect1;
    public byte shooterDetect2;
    public byte uwb;
    public byte armor0;
    public byte armor1;
    public byte armor2;
    public byte armor3;
    public byte armor4;
    public byte armor5;
    public byte armor6;
    public byte armor7;
    public byte armor8;
    public byte armor9;
    public byte cap;
    public byte extA0;
    public byte extA1;
    public byte extA2;
    public byte extA3;
    public byte extA4;
    public byte extA5;
    public byte extA6;
    public byte extB0;
    public byte extB1;
    public byte extB2;
    public byte extC0;
    public byte extC1;
    public byte extC2;
    /// <summary>
    /// The marshaller expects exactly 3 bytes here. The 34 single-byte fields before it plus these
    /// 3 make a 37-byte struct.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public byte[] reserved;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tTimeCounterLinkData
{
    public ushort gameProgress;
    /// <summary>
    /// With Pack = 1 the float starts at offset 2, directly after the ushort, so the struct is 6
    /// bytes rather than 8.
    /// </summary>
    public float passtime;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tMagazineUpLinkData
{
    public ushort bullets;
    public byte status;
    public byte resvered1;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tMagazineUpStatus
{
    public ushort priManazineStatus;
    public ushort subManazineStatus;
}


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tRobotOnAttackRuneRFID
{
    public byte AttackBuffID;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct syncTimeInfo
{
    public ulong recv_timestamp;
    public ulong trans_timestamp;
}


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct vtm_speed_sync
{
    public int robotid;
    public int current_freq;
    public int tx_connect;
    public int current_speed_rate;
    public int current_tx_temperature;
    public byte version;
    public byte signal_quality;
    /// <summary>
    /// version and signal_quality occupy offsets 20 and 21, so this int starts unaligned at offset
    /// 22. The last byte field ends at offset 32, giving 33 bytes in total.
    /// </summary>
    public int current_real_speed_rate;
    public uint rc_version_2025;
    public byte rc_contry_code;
    public byte re_connet_status;
    public byte iso_status;
}


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct 性能体系_数据
{
    /// <summary>
    /// ByValTStr reserves a fixed inline buffer of 32 characters that includes the terminating
    /// null, so at most 31 characters survive marshalling.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string 性能类型;
    public int 性能等级;
    public int 血量上限;
    public int 底盘功率上限;
    public int 枪口热量上限;
    public int 枪口热量每秒冷却值;
    public int 射击初速度上限;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct 性能体系_配置项
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string 性能类型;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string 描述;
    /// <summary>
    /// The nested struct is laid out inline, so its bytes follow directly after the two
    /// 32-character string buffers.
    /// </summary>
    public 性能体系_数据 Data;
}
