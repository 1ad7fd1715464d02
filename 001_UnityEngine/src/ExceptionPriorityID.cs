/// <summary>
/// 异常ID，ExceptionID枚举为基础
/// 
/// 基于 ExceptionID.cs，UIResolve.cs，
/// 
/// </summary>
public enum ExceptionPriorityID
{
    /// <summary>
    /// 1.  相机服务器帧延迟警报
    /// </summary>
    ServerFrameRateAlert = 0,

    /// <summary>
    /// 2.   红队环境设备
    /// </summary>
    RedBase,

    /// <summary>
    /// 3.   蓝队环境设备 
    /// </summary>
    BlueBase,

    /// <summary>
    /// 4.   红队环境设备
    /// </summary>
    RedOutpost,

    /// <summary>
    /// 5.   蓝队环境设备 
    /// </summary>
    BlueOutpost,

    /// <summary>
    /// 6.   红队环境设备 
    /// </summary>
    RedExchange,

    /// <summary>
    /// 7.   蓝队环境设备 
    /// </summary>
    BlueExchange,

    /// <summary>
    /// 8.   红队环境设备 
    /// </summary>
    RedTechCore,

    /// <summary>
    /// 9.   蓝队环境设备 
    /// </summary>
    BlueTechCore,

    /// <summary>
    /// 10.  红队环境设备
    /// </summary>
    RedSupply,

    /// <summary>
    /// 11.  蓝队环境设备
    /// </summary>
    BlueSupply,

    /// <summary>
    /// 12.  红队环境设备
    /// </summary>
    RedDartwell,
    /// <summary>
    /// 13.  蓝队环境设备
    /// </summary>
    BlueDartwell,

    /// <summary>
    /// 14.  红队环境设备
    /// </summary>
    RedFlycat,

    /// <summary>
    /// 15.  蓝队环境设备
    /// </summary>
    BlueFlycat,

    /// <summary>
    /// 16.  能量机关：主控模块串口、视觉处理串口通信异常
    /// </summary>
    Rune,

    /// <summary>
    /// 17.  红队播报系统：播报系统通信异常
    /// </summary>
    RedBroadcast,

    /// <summary>
    /// 18.  蓝队播报系统：播报系统通信异常
    /// </summary>
    BlueBroadcast,

    /// <summary>
    /// 19.  绝境点通信异常
    /// </summary>
    NetWorkError,

    /// <summary>
    /// 20.  获取实时阵容信息失败
    /// </summary>
    ObtainLineupInfoFail,

    /// <summary>
    /// 21.  实时阵容信息异常
    /// </summary>
    LineupInfoAbnormality,

    /// <summary>
    /// 22.  阵容状态异常
    /// </summary>
    LineupAbnormality,

    /// <summary>
    /// 23.  不满足兵种最低需求
    /// </summary>
    NotMeetLineupRequire,

    /// <summary>
    /// 24.  不满足兵种上限需求
    /// </summary>
    NotMeetLineupRequireUL,

    /// <summary>
    /// 25.  无法登录阵容外机器人
    /// </summary>
    RobotIllegalLogin,

    /// <summary>
    /// 26.  阵容机器人离线
    /// </summary>
    RobotLineupOffline,

    /// <summary>
    /// 27.  机器人离线
    /// </summary>
    RobotOffline,

    /// <summary>
    /// 28.  客户端离线
    /// </summary>
    ClientOffline,

    /// <summary>
    /// 29.  CheckIn不通过
    /// </summary>
    CheckInFail,

    /// <summary>
    /// 30.  模块软件版本异常
    /// </summary>
    ModuleVersionException,

    /// <summary>
    /// 31.  裁判系统识别机器人装甲模块受击扣血异常：以下情况展示：（1.医疗气泡加血大于最大值；2.正常射击结束后，血不中继承读条的差值），传给裁判系统缺少的血量
    /// </summary>
    AbnormalDamage,

    /// <summary>
    /// 32.  底盘功率超热量过高预警
    /// </summary>
    TCTemperature,

    /// <summary>
    /// 33.  检测超级电容模块异常
    /// </summary>
    CapAbnormality,

    /// <summary>
    /// 34.  UWB基站离线
    /// </summary>
    UWBBSOffline,

    /// <summary>
    /// 35.  15mm弹丸预警：取能量单元武器发射机构发射的15mm弹丸对应的flag位进行检测，但检测到置位时进行记录
    /// </summary>
    BigbulletDection,

    /// <summary>
    /// 36.  主控&6020电机状态异常
    /// </summary>
    ClientMalfunction,

    /// <summary>
    /// 未检测到RFID装置
    /// </summary>
    RFIDNotDetect,

    /// <summary>
    /// 37.  机器人标识号异常
    /// </summary>
    RobotSNAbnormal,

    /// <summary>
    /// 38.  警告：当前机器人装甲模块装甲血量变动不符合预期
    /// </summary>
    RobotArmorLife,
    /// <summary>
    /// 39.  预警：弹药统计异常：逻辑待明确，公式继承分级警告机制
    /// </summary>
    AbnormalityBulletStatistics,

    /// <summary>
    /// 40.  警告：【兑换机构】异常关键帧，无法正确进行识矿、取矿和兑换动作，需要重新开局
    /// </summary>
    RCPackageError,

    /// <summary>
    /// 41.  通信异常:国家码异常，需要重新开局
    /// </summary>
    CounntryCodeAbnormal,

    /// <summary>
    /// 42.  VTM（副）通信异常（3 个 VTM 之间无通信）
    /// </summary>
    VtmRcDisconnect,

    /// <summary>
    /// 43.  “通信异常”：国家码异常，需要重新开局
    /// </summary>
    VtmRcCountryCode,

    /// <summary>
    /// 44. “手柄通信异常”：国家码异常，需要重新开局
    /// </summary>
    VtmIsoAbnormal,

    /// <summary>
    /// 45.  工程车软件版本异常
    /// </summary>
    EngineVersionException,

    /// <summary>
    /// 46.  底盘移动异常
    /// </summary>
    ChassisMoveAnomaly,

    /// <summary>
    /// 47.  发射模块掉电仍发射
    /// </summary>
    ShooterPowerOffFire,

    /// <summary>
    /// 48.  科技核心软急停时启动自动收矿
    /// </summary>
    TechCoreSoftStopAutoIncome,

    /// <summary>
    /// 49.  科技核心机构禁止动作时启动兑换
    /// </summary>
    TechCoreAssemblyBlocked,

    /// <summary>
    /// 50.  科技核心L4调压电机急停
    /// </summary>
    TechCoreL4EmergencyStop,

    /// <summary>
    /// 51.  控制模块通信延迟偏高
    /// </summary>
    VtmControlHighDelay,

    /// <summary>
    /// 52.  机器人信息校验失败
    /// </summary>
    RobotInfoVerifyFail,

    /// <summary>
    /// 53. 红队机器人1：步兵1裁判系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_RED1,

    /// <summary>
    /// 54. 红队机器人2：步兵2裁判系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_RED2,

    /// <summary>
    /// 55. 红队机器人3：步兵3裁判系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_RED3,

    /// <summary>
    /// 56. 红队机器人4：英雄裁判系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_RED4,

    /// <summary>
    /// 57. 红队机器人5：工程裁判系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_RED5,

    /// <summary>
    /// 58. 红队机器人6：无人机裁判系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_RED6,

    /// <summary>
    /// 59. 红队机器人7：哨兵警卫系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_RED7,

    /// <summary>
    /// 60. 红队机器人8：雷达裁判系统串口通信异常
    /// </summary>
    ROBOT_RED8,

    /// <summary>
    /// 61. 红队机器人9：哨兵边防系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_RED9,

    /// <summary>
    /// 62. 蓝队机器人1：步兵1裁判系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_BLUE1,

    /// <summary>
    /// 63. 蓝队机器人2：步兵2裁判系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_BLUE2,

    /// <summary>
    /// 64. 蓝队机器人3：步兵3裁判系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_BLUE3,

    /// <summary>
    /// 65. 蓝队机器人4：英雄裁判系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_BLUE4,

    /// <summary>
    /// 66. 蓝队机器人5：工程裁判系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_BLUE5,

    /// <summary>
    /// 67. 蓝队机器人6：无人机裁判系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_BLUE6,

    /// <summary>
    /// 68. 蓝队机器人7：哨兵警卫系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_BLUE7,

    /// <summary>
    /// 69. 蓝队机器人8：雷达裁判系统串口通信异常
    /// </summary>
    ROBOT_BLUE8,

    /// <summary>
    /// 70. 蓝队机器人9：哨兵边防系统串口、底盘串口通信异常
    /// </summary>
    ROBOT_BLUE9,
};
