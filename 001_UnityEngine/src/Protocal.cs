/*
 * Declares the fixed binary layouts of game messages and protocol headers, so that each class or
 * struct can be marshaled to and from a raw byte buffer. Every type with a layout attribute uses
 * sequential layout with Pack = 1, so its byte image is its fields in declaration order with no
 * padding. The MarshalAs SizeConst values set the sizes of inline arrays and strings. Several
 * headers and payload structs keep sub-byte fields in private backing bytes or words and expose
 * them through properties. Each property passes the backing field, a start bit and a width to
 * ProtoManager's bit helpers, and only the backing fields take space. Classes that hold only const
 * byte values give names to state and command codes.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

/// <summary>
/// With sequential layout and Pack = 1, adding, removing, reordering or retyping any field shifts
/// every later byte offset. The offsets for this class are webGameId 0, GameID 4, gameOverReasonID
/// 12, gameOverReason 13 to 524, startTime 525, durationTime 533, gameOrder 537, total_round 538,
/// records 539 to 566 and winner 567.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ResultDataInfo
{
    /// <summary>
    /// int and Int32 are the same 4-byte type, so the mixed spellings in this file do not change
    /// any size.
    /// </summary>
    public int webGameId;
    public long GameID;

    public byte gameOverReasonID;

    /// <summary>
    /// The reason always fills 512 bytes of the marshaled image, whatever the length of the text in
    /// it.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
    public byte[] gameOverReason;

    public long startTime;

    public Int32 durationTime;

    public byte gameOrder;

    public byte total_round;

    /// <summary>
    /// Seven 4-byte entries, so records takes 28 bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
    public Int32[] records;

    public byte winner;

    public Int32 ScoreRed;

    public Int32 ScoreBlue;

    public Int32 redCurrentHP;

    public Int32 blueCurrentHP;

    public Int32 redTotalHP;

    public Int32 blueTotalHP;

    public Int32 redWarning1;

    public Int32 redWarning2;

    public Int32 redWarning3;

    public Int32 blueWarning1;

    public Int32 blueWarning2;

    public Int32 blueWarning3;

    public Int32 redHits;

    public Int32 blueHits;

    public Int32 redRuneCount;

    public Int32 blueRuneCount;

    public Int32 redKillCount;

    public Int32 blueKillCount;

    public Int32 redDartHitCount;

    public Int32 blueDartHitCount;

    public Int32 redShootSmallCount;

    public Int32 redShootBigCount;

    public Int32 blueShootSmallCount;

    public Int32 blueShootBigCount;

    /// <summary>
    /// The 22 entries are laid out inline, so the class grows by 22 times the marshaled size of
    /// RobotDataInfo.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
    public RobotDataInfo[] RobotsInfo;
}

/// <summary>
/// The class has no fields and carries no payload; any meaning comes from the message type itself.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class GameFinish
{
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AddBulletNotify
{
    public int MagazineUserId;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerLogNotify
{
    public byte colorID;
    /// <summary>
    /// size is a const, so it takes no space in the layout; it only fixes the length of log. The
    /// layout totals 281 bytes: colorID 1, time 4, logType 4, subTypeId 4, logmode 4, log 256 and
    /// timestamp 8.
    /// </summary>
    public const int size = 256;
    public float time;

    public int logType;

    public int subTypeId;

    public int logmode;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = size)]
    public byte[] log;

    public long timestamp; // the sending time, Unix milliseconds, that the log window (003) shows
}

/// <summary>
/// This class and SchoolNameToScreenCap have identical 512-byte layouts, with the red block at 0 to
/// 255 and the blue block at 256 to 511.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SchoolNameTolog
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] schNameRed;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] schNameBlue;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SchoolNameToScreenCap
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] schNameRed;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] schNameBlue;
}

/// <summary>
/// A 5-byte prefix, yaw_offset at 0 and anchor_mask at 4, comes before the 22 inline RobotMapData
/// entries, which start at offset 5.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerMapSync
{
    public float yaw_offset;
    public byte anchor_mask;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
    public RobotMapData[] MapData;
}

/// <summary>
/// The layout is 260 bytes, and msg always takes 256 of them whatever len holds.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerUIMessage
{
    public Int32 len;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] msg;
}

/// <summary>
/// The layout is 520 bytes: msglen at 0, msg at 4 to 259, orderlen at 260 and order at 264 to 519.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ConfirmResendOrder
{
    public Int32 msglen;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] msg;

    public Int32 orderlen;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] order;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class GameResultUploadToGameSys
{
    public byte result;
}

/// <summary>
/// Eleven 4-byte scalars take 44 bytes, then come two 20-element int arrays of 80 bytes each, for
/// 204 in all. errorCodeArr starts at offset 44 and rfid_robotIdArr at 124.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplySync
{
    public int supplyId;

    public int connect;

    public int state;

    public int usableBullets;

    public int usedBullets;

    public int readyBox;

    public int freedBox;

    /// <summary>
    /// timespan is the only float among the scalars, with the same 4-byte width as its int
    /// neighbours.
    /// </summary>
    public float timespan;

    public int nextaddBullets;

    public int makerRobotid;

    public int makeBullets;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public int[] errorCodeArr;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public int[] rfid_robotIdArr;
}

/// <summary>
/// Fourteen single-byte fields give a 14-byte layout, and each value must fit 0 to 255.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RuneSync
{
    public byte runeId;
    public byte connect;
    public byte state;
    public byte round;
    public byte time;
    public byte error;

    public byte armor0;
    public byte armor1;
    public byte armor2;
    public byte armor3;
    public byte armor4;
    public byte armor5;

    public byte motor;
    public byte availble_countdown;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RuneControl
{
    public byte runeId;
    public byte controlType;
    public byte parm;
}

/// <summary>
/// This class and EnergyRune_State have no layout attribute and no instance fields; they only name
/// byte values.
/// </summary>
public class RuneDirection
{
    public const byte Forward = 0;
    public const byte RollBack = 1;
    public const byte NoChange = 2;
}

public class EnergyRune_State
{
    /// <summary>
    /// Codes run from 1 to 11, with no 0. The big-rune codes 7 to 10 follow the small-rune codes 2
    /// to 5 shifted by 5: for example, Energy_Small_Cooling 5 + 5 = Energy_Big_Cooling 10.
    /// </summary>
    public const byte Energy_Disable = 1;			//不可激活
    public const byte Energy_Small_Available = 2;	//小符可激活
    public const byte Energy_Small_Activating = 3;	//小符激活中
    public const byte Energy_Small_Achieved = 4;	//小符已激活
    public const byte Energy_Small_Cooling = 5;	    //小符冷却
    public const byte Energy_Stop_Between = 6;	    //停转中
    public const byte Energy_Big_Available = 7;	    //大符可激活
    public const byte Energy_Big_Activating = 8;	//大符激活中
    public const byte Energy_Big_Achieved = 9;	    //大符已激活
    public const byte Energy_Big_Cooling = 10;	    //大符冷却
    public const byte Energy_Disable_New = 11;	    //能量机关未恢复激活点
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RuneNotify
{
    public byte runeId;
    public byte state;
}

/// <summary>
/// connect takes the first 4 bytes, and report follows at offset 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ElevatorSync
{
    public int connect;
    public ElevatorReport report;
}

/// <summary>
/// Pack = 1 puts the single byte isCan at offset 16 and energy at 17, so energy and the later ints
/// sit unaligned. The total is 33 bytes. Default packing would have moved energy to offset 20.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirportSync
{
    public int envId;

    public int connect;

    public int ctrlType;

    public int state;

    public byte isCan;

    public float energy;

    public int shooterTime;

    public int bullets;

    public int errorType;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirportControl
{
    public byte planeId;
    public byte state;
    public byte ctrlType;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirportCalib
{
    public byte airportId;
}

/// <summary>
/// The layout is 11 bytes: the identifier, three connect bytes, three state bytes, three error
/// bytes, then the battery byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SafetySync
{
    public byte id;
    public byte lift1Connect;
    public byte lift2Connect;
    public byte flycatConnect;

    public byte lift1State;
    public byte lift2State;
    public byte flycatState;

    public byte lift1Error;
    public byte lift2Error;
    public byte catError;

    public byte flycatBattery;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SafetyControlReq
{
    public byte id;
    public byte cmd;
}

/// <summary>
/// The layout is 50 bytes; the Description attributes are metadata and do not change it. curBullet
/// is a signed Int16, while maxBullet and the other counters below it are unsigned.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirplaneStatusNotify
{
    public byte robotid;
    public byte isFire;
    public int leftForbidTime;

    public byte autoPayForFireTime;

    public int leftFreeFireTime;

    public short canCallAirSupport;

    public short costForThisTime;

    public Int16 curBullet;

    public UInt16 maxBullet;

    public UInt16 usedSupportCount;

    public UInt16 costPerSecond;

    public UInt32 dmg; //当前伤害累积值
    [Description("超射速枪口断电剩余时间 单位ms")]
    public Int32 shooterOffLeftTime; //超射速枪口断电剩余时间
    [Description("本次空中支援距离到达时间上限，剩余时间（一次支援的上限时间 - 本支援已使用时间）")]
    public int leftFireTimeToMax;
    [Description("一次支援的上限时间")]
    public int oneSupportTimeMax;

    [Description("当前等级照射进度")]
    public UInt16 laserCounterProgress;
    [Description("当前等级进度上限")]
    public UInt16 laserCounterProgressLimit;
    [Description("激光已锁定枪口次数")]
    public byte laserLockShooterCnt;
    [Description("激光照射难度等级")]
    public byte laserDetectDifficultyLevel;
    [Description("触发反制锁定的总反制次数")]
    public byte laserLockShooterTriggerFixCnt;
    [Description("当前被反制枪口剩余多少秒")]
    public int laserLockShooterLeftTime;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirplaneCtrlReq
{
    public byte robotid;
    public byte controlCode;
}

/// <summary>
/// This class and AICtrlReq share the same 15-byte layout: custom_cmd at 0, robots_id at 2, and x,
/// y, z at offsets 3, 7 and 11.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TechRoboCtrlReq
{
    // 遥控器的帧头 ---------------------start-----------------------
    public UInt16 custom_cmd;
    public byte robots_id;
    // 遥控器的帧头 ---------------------end-----------------------

    public float x;
    public float y;
    public float z;
}

/// <summary>
/// robot_id is two bytes here, while the control requests carry the robot id in a single byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TechRoboEmer
{
    public UInt16 robot_id;
}

/// <summary>
/// ByValTStr with SizeConst 22, under the default Ansi character set of StructLayout, reserves 22
/// bytes. The marshaler keeps a terminating null, so at most 21 characters of AI_name are kept and
/// longer names are cut.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AILoginReq
{
    [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 22)]
    public string AI_name;
}

/// <summary>
/// Same 22-byte layout as AILoginReq.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AILogoutReq
{
    [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 22)]
    public string AI_name;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AICtrlReq
{
    // 遥控器的帧头 ---------------------start-----------------------
    public UInt16 custom_cmd;
    public byte robots_id;
    // 遥控器的帧头 ---------------------end-----------------------

    public float x;
    public float y;
    public float z;
}

/// <summary>
/// The layout is 16 bytes: robot_id 0, robot_hp 2, then the three floats at 4, 8 and 12.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AIDataSync
{
    public UInt16 robot_id;
    public UInt16 robot_hp;
    public float x;
    public float y;
    public float z;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AIRoboEmer
{
    public UInt16 robot_id;
}

/// <summary>
/// The layout is 12 bytes: six red bytes, then six blue bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RFIDEffectSync
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public byte[] red;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public byte[] blue;
}

/// <summary>
/// Four Int32 fields give 16 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotHurtData
{
    public Int32 robotID;
    public Int32 val;
    public Int32 hitType;
    public Int32 strikeId;
}

/// <summary>
/// Ten flag bytes push the four floats to offset 10. The red block of five ints, one byte and one
/// float runs from 26 to 50, and the blue block of the same shape runs from 51 to 75, for 76 bytes
/// in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SundryInfo
{
    public byte redHasGuard;
    public byte redHasShield;
    public byte blueHasGuard;
    public byte blueHasShield;
    public byte redGuardAlive;
    public byte blueGuardAlive;
    public byte redHasAirplane;
    public byte blueHasAirplane;
    public byte redAirplaneAlive;
    public byte blueAirplaneAlive;
    public float fixAirplaneEnergy;
    public float fixAirplaneShootime;
    public float curRedDefenceTime;
    public float curBlueDefenceTime;
    public int redShield;
    public int redGuardBullets;
    public int redSupplyBullets;
    public int redAirplaneEnergy;
    public int redAirplaneBullets;
    public byte redAirplanePowerOn;
    public float redAirplaneShootime;
    public Int32 blueShield;
    public Int32 blueGuardBullets;
    public Int32 blueSupplyBullets;
    public Int32 blueAirplaneEnergy;
    public Int32 blueAirplaneBullets;
    public byte blueAirplanePowerOn;
    public float blueAirplaneShootime;
}

/// <summary>
/// Three single-byte fields give a 3-byte layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SiloCtrlReq
{
    public byte teamid;
    public byte controlCode;
    public byte target;
}

#region ---------------------------proto 兼容-------------------------------
/// <summary>
/// The layout is 7 bytes: prefix 0, receiver_id 1, sender_id 2, protoid 3 to 4 and datalen 5 to 6.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ProtoClientHeader
{
    public byte prefix;

    public byte receiver_id;

    public byte sender_id;

    public UInt16 protoid;

    public UInt16 datalen;
}

/// <summary>
/// datalen is a full 16-bit field here, unlike the 12-bit length in ProtoV1Header, and crc8 is the
/// last field. receiver and sender are 2 bytes each.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ProtoV3Header
{
    public byte flag; //协议开头

    public UInt16 datalen; //数据长度

    public UInt16 seqnum; //序列号

    public robot_property_t robot; //机器人编号

    public module_propert_t receiver; //接收模块编号

    public module_propert_t sender; //发送模块编号

    public UInt16 protoid; //协议号

    public byte crc8; //帧头校验和

}

/// <summary>
/// The layout is 2 bytes. innerData is split by the start and width pairs (0, 5) and (5, 3), which
/// cover all eight bits, so id can hold 0 to 31 and sub_type 0 to 7. Because this is a struct,
/// setting id on a local copy leaves the header it came from unchanged until the copy is assigned
/// back.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct module_propert_t
{
    public byte type; //模块类型

    byte innerData;

    public byte id
    {
        get { return ProtoManager.GetBitValue(innerData, 0, 5); }
        set { ProtoManager.SetBitValue(ref innerData, value, 0, 5); }
    }

    public byte sub_type
    {
        get { return ProtoManager.GetBitValue(innerData, 5, 3); }
        set { ProtoManager.SetBitValue(ref innerData, value, 5, 3); }
    }
}

/// <summary>
/// The field order is flag, innerData1, crc8, robot, receiver, sender, seqnum, innerData2, protoid.
/// crc8 comes third, right after the packed length and version word, while ProtoV3Header puts crc8
/// last.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ProtoV1Header
{
    public byte flag; //协议开头

    /// <summary>
    /// Bits 0 to 11 hold datalen and bits 12 to 15 hold version. A 12-bit width holds at most 4095.
    /// </summary>
    ushort innerData1;

    public byte crc8; //帧头校验和

    public robot_property_t robot; //机器人编号

    public module_propert_t receiver; //接收模块编号

    public module_propert_t sender; //发送模块编号

    public UInt16 seqnum; //序列号

    /// <summary>
    /// The bit fields are encrypt_type at 0 (3 bits), reserved at 3 (2 bits), ack_type at 5 (2
    /// bits) and pack_type at 7 (1 bit), eight bits together.
    /// </summary>
    byte innerData2;

    public UInt16 protoid; //协议号

    /// <summary>
    /// The UInt16 helper variants are used here because the backing field is a 16-bit word; the
    /// byte variants serve the one-byte fields.
    /// </summary>
    public UInt16 datalen
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData1, 0, 12); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData1, value, 0, 12); }
    }

    public UInt16 version
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData1, 12, 4); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData1, value, 12, 4); }
    }

    public byte encrypt_type
    {
        get { return ProtoManager.GetBitValue(innerData2, 0, 3); }
        set { ProtoManager.SetBitValue(ref innerData2, value, 0, 3); }
    }

    public byte reserved
    {
        get { return ProtoManager.GetBitValue(innerData2, 3, 2); }
        set { ProtoManager.SetBitValue(ref innerData2, value, 3, 2); }
    }

    public byte ack_type
    {
        get { return ProtoManager.GetBitValue(innerData2, 5, 2); }
        set { ProtoManager.SetBitValue(ref innerData2, value, 5, 2); }
    }

    public byte pack_type
    {
        get { return ProtoManager.GetBitValue(innerData2, 7, 1); }
        set { ProtoManager.SetBitValue(ref innerData2, value, 7, 1); }
    }
}

//新协议相关


public class ATTACKRUNE_STATUS
{
    /// <summary>
    /// These codes start at 0 for Disable, while EnergyRune_State starts at 1, so the two sets
    /// cannot be swapped for each other.
    /// </summary>
    public const byte Disable = 0;  //不可激活
    public const byte Available = 1;  //可激活
    public const byte Activating = 2;  //激活中
    public const byte Achieved = 3;  //已激活
}

/// <summary>
/// The layout is 17 bytes: down_data 0 to 5, up_data 6 to 9, old_buff_countdown 10,
/// new_buff_countdown 12, innerData1 14, r_extra_harm_rate 15 and b_extra_harm_rate 16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct main_buff_t
{
    public tMainBuffDownLinkData down_data;
    public tMainBuffUpLinkData up_data;

    public ushort old_buff_countdown;

    public ushort new_buff_countdown;

    /// <summary>
    /// Holds both team ids as 4-bit fields, old at start bit 0 and new at start bit 4, so each can
    /// be 0 to 15.
    /// </summary>
    byte innerData1;

    // 打弹防抖获得的增伤倍数，推送两位数小数，"0" 表示无增伤效果，此时显示应为“已获取x1倍增伤”，"22"表示伤害提升x2.2（应显示为x2.2）
    public byte r_extra_harm_rate;

    public byte b_extra_harm_rate;

    public byte old_buff_team_id
    {
        get { return ProtoManager.GetBitValue(innerData1, 0, 4); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 0, 4); }
    }

    public byte new_buff_team_id
    {
        get { return ProtoManager.GetBitValue(innerData1, 4, 4); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 4, 4); }
    }
}

/// <summary>
/// The layout is 6 bytes: status and robotID share the first byte, then switchtime, reset and
/// version, with remainTime at offset 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tMainBuffDownLinkData
{
    byte innerData1;

    public byte switchtime;  // 能量洪流切换时间（P类）

    public byte reset;       // 复位指令（S类/H类）“0”为非复位，“1”为复位

    public byte version;     // 发车版本号

    public UInt16 remainTime; // 剩余时间

    public byte status
    {
        get { return ProtoManager.GetBitValue(innerData1, 0, 4); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 0, 4); }
    }

    public byte robotID
    {
        get { return ProtoManager.GetBitValue(innerData1, 4, 4); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 4, 4); }
    }
}

/// <summary>
/// The layout is four bytes, each split into two 4-bit fields. random0 to random4 take five of
/// them, reserved0 the sixth, and round and beHit share the last byte, so each field can be 0 to
/// 15.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tMainBuffUpLinkData
{
    byte innerData1;

    byte innerData2;

    byte innerData3;

    byte innerData4;

    public byte random0
    {
        get { return ProtoManager.GetBitValue(innerData1, 0, 4); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 0, 4); }
    }
    public byte random1
    {
        get { return ProtoManager.GetBitValue(innerData1, 4, 4); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 4, 4); }
    }
    public byte random2
    {
        get { return ProtoManager.GetBitValue(innerData2, 0, 4); }
        set { ProtoManager.SetBitValue(ref innerData2, value, 0, 4); }
    }
    public byte random3
    {
        get { return ProtoManager.GetBitValue(innerData2, 4, 4); }
        set { ProtoManager.SetBitValue(ref innerData2, value, 4, 4); }
    }
    public byte random4
    {
        get { return ProtoManager.GetBitValue(innerData3, 0, 4); }
        set { ProtoManager.SetBitValue(ref innerData3, value, 0, 4); }
    }
    public byte reserved0
    {
        get { return ProtoManager.GetBitValue(innerData3, 4, 4); }
        set { ProtoManager.SetBitValue(ref innerData3, value, 4, 4); }
    }


    public byte round
    {
        get { return ProtoManager.GetBitValue(innerData4, 0, 4); }
        set { ProtoManager.SetBitValue(ref innerData4, value, 0, 4); }
    }
    public byte beHit
    {
        get { return ProtoManager.GetBitValue(innerData4, 4, 4); }
        set { ProtoManager.SetBitValue(ref innerData4, value, 4, 4); }
    }
}

/// <summary>
/// The base part is 8 bytes: state 0, the flag byte 1, rotate_deg 2 and rotate_speed 4. The fields
/// after it extend the layout to 31 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_state_upload_t
{
    public byte state;

    /// <summary>
    /// Bits 0 to 4 are the one-bit armor_0 to armor_4 flags, each 0 or 1, and bits 5 to 6 are
    /// reserve; no property covers bit 7. These flags are stored apart from the armorN_state bytes.
    /// </summary>
    byte inner_error_state;

    public ushort rotate_deg; //能量机关的已经转过的角度


    public float rotate_speed; //能量机关的转速（rad/s） --默认0

    public byte armor_0
    {
        get { return ProtoManager.GetBitValue(inner_error_state, 0, 1); }
        set { ProtoManager.SetBitValue(ref inner_error_state, value, 0, 1); }
    }


    public byte armor_1
    {
        get { return ProtoManager.GetBitValue(inner_error_state, 1, 1); }
        set { ProtoManager.SetBitValue(ref inner_error_state, value, 1, 1); }
    }


    public byte armor_2
    {
        get { return ProtoManager.GetBitValue(inner_error_state, 2, 1); }
        set { ProtoManager.SetBitValue(ref inner_error_state, value, 2, 1); }
    }


    public byte armor_3
    {
        get { return ProtoManager.GetBitValue(inner_error_state, 3, 1); }
        set { ProtoManager.SetBitValue(ref inner_error_state, value, 3, 1); }
    }


    public byte armor_4
    {
        get { return ProtoManager.GetBitValue(inner_error_state, 4, 1); }
        set { ProtoManager.SetBitValue(ref inner_error_state, value, 4, 1); }
    }


    public byte reserve
    {
        get { return ProtoManager.GetBitValue(inner_error_state, 5, 2); }
        set { ProtoManager.SetBitValue(ref inner_error_state, value, 5, 2); }
    }

    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public byte armor0_state;
    public byte armor1_state;
    public byte armor2_state;
    public byte armor3_state;
    public byte armor4_state;
    /// <summary>
    /// The five currents take offsets 13 to 22, after the state bytes at 8 to 12. motor_current at
    /// 25 is the only signed field here, and r_logo_status at offset 30 ends the 31-byte layout.
    /// </summary>
    public ushort armor0_current;
    public ushort armor1_current;
    public ushort armor2_current;
    public ushort armor3_current;
    public ushort armor4_current;
    public byte motor_state;
    public byte heartbeat_loss_rate;
    public short motor_current;
    public byte motor_temperature;
    public ushort r_logo_current;
    public byte r_logo_status;
}

/// <summary>
/// 255 is the largest byte value, so the emergency stop code sits far from the 0 to 2 rotation
/// modes.
/// </summary>
public class energy_ctrl_mode_enum_new
{
    public const byte BRIREREL_RUNE_ROTATE_STOP = 0;
    public const byte BRIREREL_RUNE_ROTATE_SMALL = 1;
    public const byte BRIREREL_RUNE_ROTATE_BIG = 2;
    public const byte BRIREREL_RUNE_EMERGENCY_STOP = 255;
}


/// <summary>
/// The layout is 5 bytes: status is bit 0 and reserved0 is bits 1 to 7 of the first byte, followed
/// by apped_bullets at 1 and push_bullets at 3.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tMagazineDownLinkData
{
    byte innerData1;


    public byte status
    {
        get { return ProtoManager.GetBitValue(innerData1, 0, 1); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 0, 1); }
    }

    public byte reserved0
    {
        get { return ProtoManager.GetBitValue(innerData1, 1, 7); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 1, 7); }
    }

    public ushort apped_bullets;

    public ushort push_bullets;
}

#endregion

/// <summary>
/// The layout is 3 bytes: reportTime at 0 and reportReq at 2.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SetSupplyStateReq
{
    public UInt16 reportTime;
    public byte reportReq;
}

/// <summary>
/// The layout is 4 bytes. fail_state is public and also split into eight one-bit properties
/// covering bits 0 to 7, so writing fail_state directly replaces all eight flags at once.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyReport
{
    public byte fail_state;
    
    public byte state;
    
    public byte box_readyNum;
    
    public byte box_freedNum;

    /// <summary>
    /// Each flag has width 1, so it reads and writes only 0 or 1.
    /// </summary>
    public byte BulletGear0
    {
        get { return ProtoManager.GetBitValue(fail_state, 0, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 0, 1); }
    }
    public byte BulletGear1
    {
        get { return ProtoManager.GetBitValue(fail_state, 1, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 1, 1); }
    }
    public byte Loadselector0
    {
        get { return ProtoManager.GetBitValue(fail_state, 2, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 2, 1); }
    }
    public byte Box0
    {
        get { return ProtoManager.GetBitValue(fail_state, 3, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 3, 1); }
    }
    public byte Box1
    {
        get { return ProtoManager.GetBitValue(fail_state, 4, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 4, 1); }
    }
    public byte Box2
    {
        get { return ProtoManager.GetBitValue(fail_state, 5, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 5, 1); }
    }
    public byte Relase
    {
        get { return ProtoManager.GetBitValue(fail_state, 6, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 6, 1); }
    }
    public byte Scales
    {
        get { return ProtoManager.GetBitValue(fail_state, 7, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 7, 1); }
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyReloadReq
{
    public byte reloadEnable;
}

/// <summary>
/// Two single-byte fields give a 2-byte layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyReloadAck
{
    public byte isAccept;
    public byte action;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyFreedReq
{
    public byte boxFreedNum;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyFreedAck
{
    public byte isAccept;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyExportReq
{
    public byte exportEnable;
}

/// <summary>
/// Two single-byte fields give a 2-byte layout, the earlier state then the current one.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyExportAck
{
    public byte lastState;
    public byte nowState;
}

/// <summary>
/// This request and the three empty classes after it carry no payload fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyClearScaleReq
{
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyClearScaleAck
{
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyRestartReq
{
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyResetReq
{
}
