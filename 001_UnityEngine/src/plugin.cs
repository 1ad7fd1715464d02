/*
 * Declares fixed binary message layouts and enumerations for game, robot, device and UI state that
 * travel as raw bytes. Every struct uses sequential layout with Pack = 1, so fields follow each
 * other with no padding and the marshaled size is the plain sum of the field widths. Each
 * ByValArray is inlined at its SizeConst length, so those arrays must be allocated at that length
 * before a struct is marshaled. Most enumerations number their members by position from the first
 * value, so inserting or reordering a member shifts every later value.
 */
using System;
using System.IO.Compression;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;
using UnityEngine;



/// <summary>
/// Marshals to 4 bytes: a single 32-bit result.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct S2C_性能体系_Ack_设置性能类型
{
    public int result;  //0成功 1失败
}


/// <summary>
/// robotid is one byte, so with Pack = 1 the three inlined data elements start at byte offset 1
/// instead of at an aligned offset.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct S2C_性能体系_Notify_数据
{
    public byte robotid;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public 性能体系_数据[] data;
}


/// <summary>
/// Marshals to 4 bytes: a single 32-bit result code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct S2C_经济系统_Ack_兑换子弹
{
    public int result;  //0成功 1失败
}


/// <summary>
/// Marshals to 9 bytes, with clientid at offset 0, type at 1 and money at 5. Without Pack = 1 the
/// int fields would be aligned to offset 4 and the struct would take 12 bytes, so the packing has
/// to match the other side.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct S2C_经济系统_Notify_数据
{
    public byte clientid;
    public int type;  //0金币	1贡献点 2共享金币
    public int money;
}

/// <summary>
/// Marshals to 13 bytes: a one-byte clientid followed by three 32-bit state fields at offsets 1, 5
/// and 9.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct S2C_设备上电状态_Notify
{
    public byte clientid;
    public int 底盘通电状态;
    public int 云台通电状态;
    public int 发射机构通电状态;
}

/// <summary>
/// Marshals to 14 bytes: the two byte flags at offsets 0 and 1, then the three 32-bit values at 2,
/// 6 and 10.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SHIELDDATA
{
    public Byte redHasShield;
    public Byte blueHasShield;
    public Int32 redShield;
    public Int32 blueShield;
    public Int32 shieldMax;
}

/// <summary>
/// The five status bytes take offsets 0 to 4, and the whole struct marshals to 13 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Safety_FlycatStatus
{
    public byte sys_state;
    public byte ctrl_state;
    public byte work_state;
    public byte battery;
    public byte sensor_state;
    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public byte one_motor_online;
    public byte two_motor_online;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public byte[] motor_temperature;
    /// <summary>
    /// These are two 16-bit values taking 4 bytes at offset 9. They come after the two online bytes
    /// at 5 and 6 and the two temperature bytes at 7 and 8.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public short[] motor_speed;
}

/// <summary>
/// Marshals to 1 byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Safety_SetFlycatStatus
{
    public byte work_state;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Screen_Heart_Tick
{
    public byte state;
}

/// <summary>
/// Marshals to 2 bytes. The whole struct is embedded by value as the last field of ServerUIState.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ServerLogicState
{
    public byte m_idConflict;
    public byte m_connectionState;
};

/// <summary>
/// Marshals to 23 bytes. The two ints sit at 0 and 4, the five state bytes at 8 to 12,
/// uiExceptionBoxState at 13 and uiExceptionTime at 17. The 2-byte m_logicState is inlined at 21.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ServerUIState
{
    public int robotUsrid;
    public int uiRobotBkImgState;
    public byte uiTopbarState;
    public byte uiTriCricState;
    public byte uiBloodState;
    public byte uiBuffGridState;
    public byte uiSelfCheckLayerState;
    public int uiExceptionBoxState;
    public float uiExceptionTime;

    public ServerLogicState m_logicState;
};


//服务器版本号
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ServerVersion
{
    /// <summary>
    /// The version always takes exactly 32 bytes, and no length field goes with it.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] version;
}
/// <summary>
/// Marshals to 18 bytes: the float threshold at 0, the ushort maximum at 4 and the 12-byte table at
/// 6. ShooterLimit below has the same layout, so the two structs are byte-compatible.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ShooterFreqLimit
{
    public float shooterFreqThreshold;
    public ushort shooterFreqMaxHurt;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
    public byte[] shooterFreqHurtTab;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ShooterLimit
{
    public float shooterSpdThreshold;
    public ushort shooterSpdMaxHurt;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
    public byte[] shooterSpdHurtTab;
}

/// <summary>
/// Marshals to 31 bytes. The three status bytes sit at 0 to 2, speed at 3, angle at 5,
/// countdown_time at 7, shoot_check_countdown_time at 11 and opened_time_count at 15. After them
/// come is_detection_windows at 19, missileCount at 20, is_can_open at 24, silo_cooldown at 25,
/// silo_error_code at 29 and missile_hit_count at 30. A field added anywhere shifts every later
/// offset.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SiloDevStatus
{
    public byte online;         //0下线 1上线
    public byte door_status;    //0未知 1正在开启 2正在关闭 3正常开启 4正常关闭 5错误
    public byte floor_status;   //0可旋转 1控制器故障 2光电2故障 保留位 预留位
    /// <summary>
    /// speed and angle are unsigned 16-bit fields, each covering 0 to 65535.
    /// </summary>
    public ushort speed;
    public ushort angle;
    public float countdown_time;            //对方回合倒计时标志 -1该基地本回合不可以发射，大于等于0可以发射
    public float shoot_check_countdown_time;   //完成检测流程后，客户端发射前需在下达指令前等待的时间
    public int opened_time_count;           //只计一次回合的开启时间,单位ms
    public byte is_detection_windows;       //1检测时段 0非检测时段
    public int missileCount;                    //剩余飞镖数量
    public byte is_can_open;                //1 可以开启 0不可以开启
    public float silo_cooldown;        //每次按下开启按键至if_can_shoot，发射平台进入冷却阶段，前端显示2S机械臂动画
    public byte silo_error_code;       //发射平台故障号 0无故障
    public byte missile_hit_count;
}
/// <summary>
/// Two 31-byte entries sit back to back for 62 bytes in all, and the second entry starts at offset
/// 31.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SiloDevStatusSyncData
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public SiloDevStatus[] silotDevStatus;
}

/// <summary>
/// Marshals to 3 bytes, one per field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SiloEnvDoorOpenCloseNotify
{
    public byte TeamID;         //0红方 1蓝方
    public byte DoorState;      //0开启 1关闭
    public byte DoorOpenCnt;    //开启次数
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SiteLight_Ack_Report
{
    public byte state;
}

/// <summary>
/// Marshals to 32 bytes: a 16-bit cmd followed by a 30-byte payload.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct StuCustomControlData
{
    public ushort cmd;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
    public byte[] data;
}

/// <summary>
/// Offline is 0 and the other members follow by position, so errorRelase is 9. These values hold
/// only while the member order stays the same.
/// </summary>
public enum SupplyExceptionType
{
    Offline = 0,
    errorUninit,    //机械设备未完成初始化
    errorEmptyBox,  //补给箱已空
    errorBulletGear0,//拨弹电机1异常
    errorBulletGear1, //拨弹电机2异常
    errorLoadselector0,  //丝杆电机异常
    errorBox0,   //补给箱1异常
    errorBox1,  //补给箱2异常
    errorBox2,  //补给箱3异常
    errorRelase,//子弹不能全部释放
}


//队伍信息
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TeamInfo
{
    /// <summary>
    /// TeamInfo marshals to 46 bytes. The two uints take 0 to 7, the four ushort counters 8 to 15
    /// and the six signed short bullet counts 16 to 27. AirSupportNum sits at 28, the next two
    /// uints at 30 and 34, and the two Int32 coin fields at 38 and 42.
    /// </summary>
    public uint TotalHP;//队伍总血量

    public uint CurrentHP;//队伍当前血量

    public ushort Warning1Count;//当前博弈局战报黄牌数量

    public ushort Warning2Count;//当前博弈局战报红牌数量

    public ushort Warning3Count;//当前博弈局战报罚下数量

    public ushort TotalHurt;//累计对敌方机器人造成的伤害总值

    /// <summary>
    /// The six bullet counts are signed 16-bit values that hold -32768 to 32767, unlike the
    /// unsigned counters above them.
    /// </summary>
    public short BigBulletAvailableNum;//允许补给的大弹丸可用数量

    public short BigBulletQuotaNum;//当前大弹丸限制量

    public short BigBulletCanBuyNum;//当前可兑换大弹丸数量

    public short SmallBulletAvailableNum;//允许补给的小弹丸可用数量

    public short SmallBulletQuotaNum;//当前小弹丸限制量

    public short SmallBulletCanBuyNum;//当前可兑换小弹丸数量

    public ushort AirSupportNum;//当前空中支援剩余时间

    public uint 血包数量;

    public uint 中心增益点能量;//当前中心增益点能量

    public Int32 金币数量;

    public Int32 TotalCoins; //总共金币数量
};

/// <summary>
/// ErrorTeamNum is 0 and the members count up by position to Max, which is 6 and one past the last
/// error.
/// </summary>
public enum TeamLineupErrorType
{
    ErrorTeamNum = 0,
    ErrorSameRedTeamInfo,  //红方队伍信息重复
    ErrorSameBlueTeamInfo,  //蓝方队伍信息重复
    ErrorRedTeamName,  //红方队伍名和主控记录队伍名称不一致
    ErrorBlueTeamName,  //蓝方队伍名和主控记录队伍名称不一致
    ErrorSessionNum,  //retry_cnt>3或主控没有座位号
    Max
};

/// <summary>
/// Numbered by position: QuerySucced is 0, QueryFailed is 1 and QueryError is 2.
/// </summary>
public enum TeamLineupInfoStatus
{
    QuerySucced = 0,
    QueryFailed,
    QueryError
}

//队伍Logo通知
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TeamLogoNotify
{
    /// <summary>
    /// Marshals to 10005 bytes: TeamID at 0, dataLen at 1 and the logo buffer at 5. The buffer
    /// always takes its full 10000 bytes whatever dataLen holds.
    /// </summary>
    public byte TeamID;//0红方  1蓝方

    public int dataLen;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10000)]
    public byte[] logodata;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TeamNameAndLogo
{
    /// <summary>
    /// Each TeamNameAndLogo marshals to 1040 bytes: a 4-byte team_id, four 256-byte buffers, the
    /// 8-byte team_draw, and score at offset 1036.
    /// </summary>
    public Int32 team_id;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] team_name;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] team_draw;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] emblem;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] college_name;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] college_logo;
    public Int32 score;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TeamNameAndLogos
{
    /// <summary>
    /// TeamNameAndLogos marshals to 2117 bytes. isLocal takes 1 byte, the two Int32 round fields 8
    /// and the seven records 28. The two 1040-byte team entries then start at offsets 37 and 1077.
    /// </summary>
    public byte isLocal; // 0为队伍信息异常，1为队伍信息正常

    public Int32 totalRound;

    public Int32 currentRound;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
    public Int32[] records;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public TeamNameAndLogo[] teamsInfo;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechChanllengeStudentDataFromApp
{
    /// <summary>
    /// Marshals to 64 bytes. TechStudentDataSyncToClient inlines six of these for 384 bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] data_arr;
};

/// <summary>
/// Numbering by position from Offline = 0 puts RestartAutoRecoverFail at 19 and Max at 20, which
/// equals the number of members before it.
/// </summary>
public enum TechCoreExceptionType
{
    Offline = 0,
    ArmOffLine,
    ArmPhysicStop,
    IOCtrOffLine,  //飞镖机械臂控制板通讯异常|机械手臂控制板通讯异常
    ArmActionTimeOut,  //机械臂动作超时
    ArmSelfCheckFail,  //机械臂自检错误
    DockingDeviceSelfCheckFail,  //对接机构自检错误
    DockingDeviceActionTimeOut,   //对接机构动作超时
    MoveMotorOffLine,   //公转电机离线
    PitchMotorOffLine,   //俯仰电机离线
    RotationMotorOffLine,   //卷绕电机离线
    SensorTriggerAfterArmReset,    //机械手归位后到达目标位置时判断未触发到位信号
    SensorTriggerNotInBattle,    //非对战模式下接收到判定装配成功信号
    ArmSoftWareStopk,   //机械手测试工装上位机强制停止机械臂
    MagnetTempProtection,   //取矿磁铁温度过高保护
    MagnetTempSensorFault,  //取矿磁铁温度传感器故障
    CollisionLockOut,   //防碰撞锁定
    DockingSelfCheckTimeOut,   //当次对接机构自检超时
    DockingMotorOverHeat,   //对接机构电机过热
    RestartAutoRecoverFail, //机械手重启自动复位失败
    Max
};

//科技赛车发送控制指令
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechDeviceToServer_t
{
    /// <summary>
    /// Marshals to 64 bytes, while TechSeverToDevice_t below holds only 32.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] userData;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechSeverToDevice_t
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] userData;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechStudentDataSyncToClient
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public TechChanllengeStudentDataFromApp[] studentData;
}

/// <summary>
/// Marshals to 4 bytes: one unsigned 32-bit count.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TestEnvStickIndex
{
    //环境机上发1次，将8*16形成16行*8列，相加并取平均值
    public UInt32 count;
}

/// <summary>
/// Marshals to 1 byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TestModeAckData
{
    public byte TestMode;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TestTimeDelayClientComplete
{
    public UInt32 count;
}

/// <summary>
/// Marshals to 380 bytes: the 32-bit seq at 0, the 64-bit curTime at 4 and the 368-byte payload at
/// 12. TestTimeDelayEnvData below has the same layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TestTimeDelayClientData
{
    public UInt32 seq;
    public long curTime;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 368)]
    public byte[] data;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TestTimeDelayClientRecord
{
    public UInt32 seqnum;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TestTimeDelayEnvComplete
{
    public UInt32 count;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TestTimeDelayEnvData
{
    public UInt32 seq;
    public long curTime;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 368)]
    public byte[] data;
}


//计时器回调函数
public delegate void TimerCallBack(int timerID, long callcount);

/// <summary>
/// Normal is 0 and every later member is numbered by position. Blank lines and comments between
/// members do not restart the count.
/// </summary>
public enum TipsEnum
{
    Normal = 0,//Normal表示正常的弹出

    S0_AddGold_Auto,
    S0_ExchangeBullet,
    S1_AutoStateFirstKill,
    S1_CrazyModeTip1,
    S1_CrazyModeTip2,
    S1_CrazyModeTip3,
    S1_CrazyModeTip4,
    S1_AddBulletTip1,
    S1_AddBulletTip2,
    S1_WudiStateNotify,
    S0_BeHitByMissile,
    S0_ReleaseOre,
    S0_AddTeamGoldByReason,
    S0_OpenSilo,
    S0_WarningCretNofty,
    S0_GuardBulletExhausted,
    S0_RobotUpgrade,//机器人升级固定文案
    S0_BaseGet42mmDenfenceBuff, //基地获得42mm防御增益
    S0_RuneRoundNofitfy, //增益点占领时间通知
    S0_AutoRobotUseBullets,
    S0_LostVirtualShield,  //失去42mm防御

    S0_TotalDamageTip,
    S0_UavOverSpeed, //无人机超速
    S0_GuardChassisPowerOff, //前哨战小陀螺断电
    S0_RoleIsLoggedIn,  //去享角色顶号
    S0_OutpostLadderReward, //前哨战进入比赛奖励xxxx星币  ---- 暂时没用
    S0_LadderRewardToClient, //服务器通知奖励文案  ---- 暂时没用
    S0_WarningNumNofty, //黄红牌文案通知
    S0_InOutCenterPoint, //机器人进出中心点
    S0_CenterPointState, //中心点状态变化通知

    /// <summary>
    /// This is the 32nd member after Normal, so its value is 31. The last member,
    /// S0_OutpostStopSpinNotify, is 33.
    /// </summary>
    S1_OverHeatNotify, //过热

    S0_OutpostLadderRewardExp,
    S0_OutpostStopSpinNotify,
};

//文案提示监督区
public enum TipsType
{
    /// <summary>
    /// Numbered by position: Good is 0, Bad is 1 and Common is 2.
    /// </summary>
    Good = 0,      //"表示好消息的提示";
    Bad,      //"表示坏消息的提示";
    Common,      //"其他类型的都可以";
};

/// <summary>
/// Each member's value matches the number its name spells, from 0 to 7.
/// </summary>
public enum UWBBSOfflineID
{
    zero = 0,
    one,
    two,
    three,
    four,
    five,
    six,
    seven
}


/// <summary>
/// Marshals to 126 bytes: two 21-byte arrays, then 21 unsigned 32-bit values taking 84 bytes from
/// offset 42.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct VTMSetting
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
    public byte[] robotids;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
    public byte[] tds;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
    public uint[] pds;
}


/// <summary>
/// Marshals to 126 bytes: six 21-byte arrays laid end to end at offsets 0, 21, 42, 63, 84 and 105.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct VTMSettingFull
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
    public byte[] tds1;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
    public byte[] tds2;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
    public byte[] tds3;

    // Fields after here: set by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
    public byte[] tds4;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
    public byte[] tds5;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
    public byte[] tds6;
}

/// <summary>
/// Marshals to 7 bytes, one per field in declaration order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct WarningNotify
{
    public byte type;
    public byte team;
    public byte robotID;
    public byte leftcredit;
    public byte hpChangePercent;
    public byte maskTimeSelf;
    public byte maskTimeOthers;
}

/// <summary>
/// Marshals to 10 bytes: two single bytes, then the two floats at offsets 2 and 6.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct WeaponFireNotify
{
    public byte robotid;
    public byte bullet_type;
    public float speed;
    public float angle;
}

//机械臂灯条效果类型
public enum arm_effect_enum
{
    /// <summary>
    /// Numbered by position from EFFECT_OFF at 0 to EFFECT_FLICK at 5.
    /// </summary>
    EFFECT_OFF = 0,//关闭状态，开机默认效果
    EFFECT_CONSTANTLY_BRIGHT,   //常亮
    EFFECT_RISING_ARROW,    //上升箭头
    EFFECT_CHARGE,  //充能
    EFFECT_GAMEBUFF_BAR,    //游戏血条
    EFFECT_FLICK    //闪烁
}


/// <summary>
/// Marshals to 3 bytes: the control byte at offset 0 and the 16-bit rgb at offset 1.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct baseShellControl
{
    //是否开启远程技能展示控制 0备用 1开启 2关闭
    public byte base_shell_control;  //远程技能

    // RGBA高八位存储低于蓝绿红。A表示该色形状已启用。
    // 颜色示例：11111111 11111111 00000000B 黄色
    //           11111000 00000000 00000000B 红色
    //           00000111 11100000 00000000B 绿色
    //           00000000 00011111 11000000B 蓝色
    //           00000000 00011111 11100100B 赤橙黄绿蓝紫
    //           00000000 00111111 11100000B 青色
    //           00000111 00011000 11100000B 粉色
    public ushort rgb;
}


/// <summary>
/// Marshals to 64 bytes, with no separate length field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct chat_message
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] messages;
}

/// <summary>
/// eert_max is 3, one past the last result. e_LeaveRoomAck_ResultType below uses the same 0 to 3
/// scheme.
/// </summary>
public enum e_EnterRoomAck_ResultType
{
    eert_null = 0,  // 进入房间失败，暂未考虑失败情况
    eert_Success = 1,  //  进入房间成功
    eert_UnKnown = 2,  //   未知原因失败
    eert_max = 3
}

public enum e_LeaveRoomAck_ResultType
{
    elrt_null = 0,  // 离开房间失败，暂未考虑失败情况
    elrt_Success = 1,  //  离开房间成功
    elrt_UnKnown = 2,  //   未知原因失败
    elrt_max = 3
}

/// <summary>
/// Values are explicit from 0 to 12, so reordering members does not change them. elrt_max is one
/// past elrt_未知错误, which is 11.
/// </summary>
public enum e_LoginAck_ResultType
{
    elrt_null = 0,//为空
    elrt_成功 = 1,//登录成功
    elrt_无效版本 = 2,//游戏不是最新版本
    elrt_账号或密码错误 = 3,//账号或密码错误
    elrt_账号长度不符 = 4,//账号长度不符
    elrt_已经登录 = 5,//账号已经登录
    elrt_不在前台 = 6,//账号操作同时，在后台运行
    elrt_离开前台失败 = 7,//客户端不能离线，内部错误
    elrt_之前并未在线 = 8,//服务器异常，之前账号并未在线
    elrt_之前尚未登录 = 9,//服务器异常 之前账号未登陆
    elrt_操作太频繁 = 10,//操作过于频繁
    elrt_未知错误 = 11,
    elrt_max = 12
}

/// <summary>
/// elt_max is 3, one past the last real value. e_Role_Location below ends the same way, with
/// ecl_max at 5.
/// </summary>
public enum e_Logout_Type//登出方式
{
    elt_null = 0,
    elt_User_Dis = 1,  //   玩家主动登出
    elt_Judge_Dis = 2,  //   裁判强制登出
    elt_max = 3
};

public enum e_Role_Location//Role位置
{
    ecl_null = 0,
    ecl_Gate = 1,	//	登录界面
    ecl_Hall = 2,	//	大厅界面
    ecl_Room = 3,	//	房间界面
    ecl_Match = 4,   //   游戏中
    ecl_max = 5
};

/// <summary>
/// The room wait state is 0, unlike ess_Wait in e_Scene_StateType, which is 1. The three countdown
/// values 1 to 3 come before ers_Playing at 4.
/// </summary>
public enum e_Room_StateType//房间状态
{
    ers_Wait = 0,		//	等待状态
    ers_CountDown1 = 1,		//	即将开始倒计时1
    ers_CountDown2 = 2,		//	即将开始倒计时2
    ers_CountDown3 = 3,		//	即将开始倒计时3
    ers_Playing = 4,       //   游戏中状态
    ers_max = 5
};

public enum e_Scene_StateType//场景状态
{
    ess_null = 0,
    ess_Wait = 1,		//	等待状态
    ess_Battle = 2,		//	战斗状态
    ess_Settlement = 3,     //   结算状态
    ess_End = 4,       //   结束状态
    ess_max = 5
};

/// <summary>
/// Marshals to 7 bytes: armor_id at 0, an unaligned 16-bit hit_type at 1, then ring at 3,
/// light_effect at 4 and y at 5.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_armor_hit_upload_t
{
    public byte armor_id;
    public UInt16 hit_type;
    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public byte ring;
    public byte light_effect;
    public UInt16 y;
}

/// <summary>
/// Numbered by position: ARM_CTRL_STOP is 0, ARM_CTRL_SPEED is 1 and ARM_CTRL_POS is 2. The
/// ctrl_mode fields below are single bytes, so any enum value stored there has to be cast to byte.
/// </summary>
public enum energy_ctrl_mode_enum
{
    ARM_CTRL_STOP = 0,
    ARM_CTRL_SPEED,
    ARM_CTRL_POS
}

/// <summary>
/// Each energy_light marshals to 13 bytes: the two 32-bit colours at 0 and 4, effect at 8, ext_var
/// at 9 and ext_var2 at 11.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_light
{
    //灯色（low --> high) 固定为w|r|g|b. 0灭，1开, bit[8..15]:亮度
    public UInt32 armor_color;
    public UInt32 arm_color;
    //特效
    public byte effect;
    //特效用的额外参数，见相应的代码定位类
    public UInt16 ext_var;
    // Fields after here: set by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public UInt16 ext_var2;
}
/// <summary>
/// Five 13-byte lights are inlined for 65 bytes. Light i starts at offset 13*i, so the last one
/// starts at 52.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_set_arm_light
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public energy_light[] lights;
}

/// <summary>
/// Marshals to 7 bytes: ctrl_mode at 0, the 4-byte float rotate_speed at 1 and pos_deg at 5.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_set_arm_rotate
{
    public byte ctrl_mode;
    public float rotate_speed;
    public UInt16 pos_deg;
}

/// <summary>
/// Marshals to 2 bytes. The direct values 0 and 1 equal ROTATE_CW and ROTATE_CCW in
/// energy_set_rotate_enum below.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_set_rotate
{
    public byte ctrl_mode;
    //传 0 和 1，代表 “顺时针” 和 “逆时针” 两个方向；
    public byte direct;
}

/// <summary>
/// Marshals to 1 byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_set_rotate_ack
{
    public byte is_accept;
}

public enum energy_set_rotate_enum
{
    ROTATE_CW = 0,//顺时针
    ROTATE_CCW = 1 //逆时针
}

/// <summary>
/// Marshals to 4 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct enery_set_logo_r_light
{
    public UInt32 iconR_color;
}

/// <summary>
/// Numbered by position: Player members run from 0 to 34, Item from 35 to 55, Skill from 56 to 62
/// and Buff from 63 to 70. attr_Max is therefore 71.
/// </summary>
public enum enumAttr//有可能修改mobaresdata
{
    //Player
    attr_Player_HP,//单位点数【有符号】
    attr_Player_HPMax,
    attr_Player_HPRecovry,	//	万分比
    attr_Player_MP,//单位点数【有符号】
    attr_Player_MPMax,//	受等级影响
    attr_Player_MPRecovry,//	受等级影响
    attr_Player_Armor,//单位点数【有符号】
    attr_Player_ArmorMax,
    attr_Player_ArmorRecovry,

    attr_Player_Exp,//单位点数【有符号】
    attr_Player_ExpLevelUp,//受等级影响
    attr_Player_ExpAll,		//	基于阵营的经验总值
    attr_Player_ExpReward,	//	万分比
    attr_Player_Level,//	不走extravalue

    attr_Player_Talent_Exp,//单位点数【有符号】
    attr_Player_Talent_ExpLevelUp,//受等级影响
		attr_Player_Talent_ExpAll,		//	基于阵营的经验总值
    attr_Player_Talent_ExpReward,	//	万分比
    attr_Player_Talent_Level,//	不走extravalue

    /// <summary>
    /// attr_Player_Gold is 19, right after the five Talent members.
    /// </summary>
    attr_Player_Gold,//单位点数【有符号】
    attr_Player_Attack1,//单位点数【有符号】
    attr_Player_Attack2,//单位点数【有符号】
    attr_Player_Damage1,//单位点数【有符号】
    attr_Player_Damage2,//单位点数【有符号】
    attr_Player_Damage3,//单位点数【有符号】
    attr_Player_Damage4,//单位点数【有符号】
    attr_Player_Dodge,//单位点数【有符号】
    attr_Player_MoveSpeed,
    attr_Player_ReliveCD,//	复活倒计时
    attr_Player_ReliveCDMax,
    attr_Player_ChassisPower,//剩余配额
    attr_Player_ChassisPowerMax,
    attr_Player_Drop_Exp,	//市场原价经验点
    attr_Player_Drop_Gold,	//市场原价金币点
    attr_Player_CapEnergy,

    //Item
    attr_Item_Exp,
    attr_Item_ExpLevelUp,
    attr_Item_ExpAll,		//	基于阵营的经验总值
    attr_Item_Level,	//	不走extravalue

    attr_Item_Talent_Exp,
    attr_Item_Talent_ExpLevelUp,
		attr_Item_Talent_ExpAll,		//	基于阵营的经验总值
    attr_Item_Talent_Level,	//	不走extravalue

    attr_Item_Attack,	//	万分比
    attr_Item_Heat,//单位点数【有符号】
    attr_Item_HeatMax,
    attr_Item_HeatAdd,
    attr_Item_HeatDec,
    attr_Item_Bullet,
    attr_Item_BulletMax,
    attr_Item_Durability,
    attr_Item_DurabilityMax,
    attr_Item_ShootSpeed,
    attr_Item_ShootSpeedMax,
    attr_Item_PriceSell,	//	万分比
    attr_Item_PriceRepair,	//	万分比

    //Skill
    attr_Skill_Exp,
    attr_Skill_ExpLevelUp,
		attr_Skill_ExpAll,		//	基于阵营的经验总值
    attr_Skill_Level,	//	万分比
    attr_Skill_MP,
    attr_Skill_CD,
    attr_Skill_CDMax,

    //Buff
    attr_Buff_Exp,
    attr_Buff_ExpLevelUp,
		attr_Buff_ExpAll,		//	基于阵营的经验总值
    attr_Buff_Level,	//	万分比
    attr_Buff_Tick,
    attr_Buff_Speed,
    attr_Buff_Life,
    attr_Buff_LifeMax,

    /// <summary>
    /// Any member added above this line raises attr_Max, enumAttrNum and Num together, because the
    /// last two are aliases of attr_Max.
    /// </summary>
    attr_Max,
    enumAttrNum = attr_Max, // attribute count, sizes Role's arrays
    Num = attr_Max,
}


/// <summary>
/// Numbered by position from ebs_Idle at 0 to ebs_StopFight at 5, with ebs_Max at 6.
/// </summary>
public enum enumBattleState
{
    ebs_Idle = 0,//空闲
    ebs_Invincible,//无敌//未使用
    ebs_Battle,
    ebs_Escape,//撤退//未使用
    ebs_Die,
    ebs_StopFight,//禁战//未使用
    ebs_Max,
}

/// <summary>
/// The extra0 block has 37 members (0 to 36). The extra1 block repeats the same names in the same
/// order starting at 37, so extra1_X equals extra0_X + 37. For example, extra0_Item_HeatMax is 23
/// and extra1_Item_HeatMax is 60.
/// </summary>
public enum enumExtraAttr
{
    extra0_Player_HPMax = 0,
    extra0_Player_HPRecovry,
    extra0_Player_MPMax,
    extra0_Player_MPRecovry,
    extra0_Player_ArmorMax,
    extra0_Player_ArmorRecovry,
    extra0_Player_ExpLevelUp,
    extra0_Player_ExpReward,
    extra0_Player_Talent_ExpLevelUp,
    extra0_Player_Talent_ExpReward,
    extra0_Player_Attack1,
    extra0_Player_Attack2,
    extra0_Player_Damage1,
    extra0_Player_Damage2,
    extra0_Player_Damage3,
    extra0_Player_Damage4,
    extra0_Player_Dodge,
    extra0_Player_MoveSpeed,
    extra0_Player_ReliveCDMax,
    extra0_Player_ChassisPowerMax,
    extra0_Player_Drop_Exp,
    extra0_Player_Drop_Gold,

    extra0_Item_ExpLevelUp,
    extra0_Item_HeatMax,
    extra0_Item_HeatAdd,
    extra0_Item_HeatDec,
    extra0_Item_BulletMax,
    extra0_Item_DurabilityMax,
    extra0_Item_ShootSpeedMax,
    extra0_Item_PriceSell,
    extra0_Item_PriceRepair,

    extra0_Skill_ExpLevelUp,
    extra0_Skill_MP,
    extra0_Skill_CDMax,

    extra0_Buff_ExpLevelUp,
    extra0_Buff_Tick,
    extra0_Buff_LifeMax,

    /////////1层//////////////////////////
    extra1_Player_HPMax,
    extra1_Player_HPRecovry,
    extra1_Player_MPMax,
    extra1_Player_MPRecovry,
    extra1_Player_ArmorMax,
    extra1_Player_ArmorRecovry,
    extra1_Player_ExpLevelUp,
    extra1_Player_ExpReward,
    extra1_Player_Talent_ExpLevelUp,
    extra1_Player_Talent_ExpReward,
    extra1_Player_Attack1,
    extra1_Player_Attack2,
    extra1_Player_Damage1,
    extra1_Player_Damage2,
    extra1_Player_Damage3,
    extra1_Player_Damage4,
    extra1_Player_Dodge,
    extra1_Player_MoveSpeed,
    extra1_Player_ReliveCDMax,
    extra1_Player_ChassisPowerMax,
    extra1_Player_Drop_Exp,
    extra1_Player_Drop_Gold,

    extra1_Item_ExpLevelUp,
    extra1_Item_HeatMax,
    extra1_Item_HeatAdd,
    extra1_Item_HeatDec,
    extra1_Item_BulletMax,
    extra1_Item_DurabilityMax,
    extra1_Item_ShootSpeedMax,
    extra1_Item_PriceSell,
    extra1_Item_PriceRepair,

    extra1_Skill_ExpLevelUp,
    extra1_Skill_MP,
    extra1_Skill_CDMax,

    extra1_Buff_ExpLevelUp,
    extra1_Buff_Tick,
    extra1_Buff_LifeMax,

    /// <summary>
    /// extra_Max is 74, twice the block size. A new member has to go into both blocks at the same
    /// position to keep the +37 relation.
    /// </summary>
    extra_Max,
};


/// <summary>
/// Numbered by position from Hit_17mm at 0 to Hit_GMEndGame at 11, with Hit_Max at 12.
/// </summary>
public enum enumHitType
{
    Hit_17mm = 0,
    Hit_42mm,
    Hit_Crash,
    Hit_Missile,
    Hit_ShootSpeed,
    Hit_ShootHeat,
    Hit_ChassisPower,
    Hit_ModuleOffline,//模块离线扣血
    Hit_RobotOffline,//机器人离线扣血
    Hit_Warning,//黄牌扣血，每局比赛每个队伍黄牌只扣1次血
    Hit_Penalty,//罚下扣血，每局比赛每个队伍罚下只会扣1次血
    Hit_GMEndGame,//GM指令结束比赛扣血
    Hit_Max,
};


/// <summary>
/// Values are explicit from 10000 to 10010, and eit_Max at 10011 is one past the last. Subtracting
/// 10000 gives indices 0 to 10.
/// </summary>
public enum enumItemType
{
    eit_42mmgun = 10000,
    eit_17mmgun = 10001,
    eit_Armor = 10002,
    eit_IOControl = 10003,
    eit_Hammer = 10004,
    eit_Missile = 10005,//飞镖
    eit_HPPotion = 10006,
    eit_MPPotion = 10007,
    eit_ArmorIR = 10008,
    eit_Cap = 10009,
    eit_Tuchuan = 10010,
    eit_Max = 10011,
};


/// <summary>
/// Values are explicit and contiguous from 10000 to 10022, and ept_Max at 10023 is one past the
/// last. Subtracting 10000 gives 0 to 22.
/// </summary>
public enum enumPlayerType
{
    //3血
    ept_Infantry = 10000,
    //3血 17mm
    //2血 42mm

    ept_Hero = 10001,
    //3血

    ept_Engineer = 10002,
    //4血

    ept_Sitg0 = 10003,
    ept_Sitg1 = 10004,
    //2血

    ept_Base = 10005,
    //5000血

    ept_Judge = 10006,
    ept_OB = 10007,
    ept_Operator = 10008,
    //6000血

    ept_Uav = 10009,
    //2500血

    ept_Guard = 10010,
    //竞技-2000血；教学-1800血

    ept_Darts = 10011,
    //（无血量设定）

    ept_Radar = 10012,

    ept_Outpost = 10013,
    //1500血

    ept_Exchange = 10014,
    //货柜

    ept_Claw = 10015,
    //工程机械臂和相关设备

    ept_Windmill = 10016,

    ept_DartEnv = 10017,
    //飞镖发射平台

    ept_SupplyEnv = 10018,

    ept_FlyCat = 10019,

    ept_ExchangePro = 10020,

    ept_MiniMap = 10021,

    ept_LightControl = 10022,

    ept_Max = 10023,
};

/// <summary>
/// These names match enumHitType but not all the values do. The two agree for 0 to 3, 7 and 8.
/// Bee_ChassisPower is 4 where Hit_ChassisPower is 6, the two shoot members sit one higher, and
/// Bee_Penalty is 9 against Hit_Penalty at 10. With no warning or GM member here, a plain cast
/// between the two enums does not map by name.
/// </summary>
public enum enumS0DeadType
{
    Bee_17mm,
    Bee_42mm,
    Bee_Crash,
    Bee_Missile,
    Bee_ChassisPower,
    Bee_ShootSpeed,
    Bee_ShootHeat,
    Bee_ModuleOffline,//模块离线扣血
    Bee_RobotOffline,//机器人离线扣血
    Bee_Penalty,//罚下扣血，每局比赛每个队伍罚下只会扣1次血
    Bee_Max,
};

/// <summary>
/// Values are explicit, from Null at 0 to Room at 7.
/// </summary>
public enum eAppState
{
    Null = 0,
    Splash = 1,
    Login = 2,
    SelectMatch = 3,
    UserLoginPage = 4,
    LoginWeb = 5,
    Start = 6,
    Room = 7,
};
