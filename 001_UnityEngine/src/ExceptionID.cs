/// <summary>
/// UI添加异常ID
/// </summary>
public enum ExceptionID
{
    //  相机服务器帧延迟警报
    ServerFrameRateAlert = 0,

    // 红队机器人1：步兵1裁判系统串口、底盘串口通信异常
    ROBOT_RED1 = 1,

    // 红队机器人2：步兵2裁判系统串口、底盘串口通信异常
    ROBOT_RED2 = 2,

    // 红队机器人3：步兵3裁判系统串口、底盘串口通信异常
    ROBOT_RED3 = 3,

    // 红队机器人4：英雄裁判系统串口、底盘串口通信异常
    ROBOT_RED4 = 4,

    //红队机器人5：工程裁判系统串口、底盘串口通信异常
    ROBOT_RED5 = 5,

    //红队机器人6：无人机裁判系统串口、底盘串口通信异常
    ROBOT_RED6 = 6,

    //红队机器人7：哨兵警卫系统串口、底盘串口通信异常
    ROBOT_RED7 = 7,

    //红队机器人8：雷达裁判系统串口通信异常
    ROBOT_RED8 = 8,

    // 红队机器人9：哨兵边防系统串口、底盘串口通信异常
    ROBOT_RED9 = 9,

    // 红队基地：裁判系统串口、大电量模块通信异常
    RedBase = 10,

    // 蓝队基地：裁判系统串口、大电量模块通信异常
    BlueBase = 11,

    // 红队前哨站：裁判系统串口、大电量模块通信异常
    RedOutpost = 12,

    // 蓝队前哨站：裁判系统串口、大电量模块通信异常
    BlueOutpost = 13,

    // 红队能量机关（兑换站）：裁判系统串口、兑换对接模块通信异常
    RedExchange = 14,

    // 蓝队能量机关（兑换站）：裁判系统串口、兑换对接模块通信异常
    BlueExchange = 15,

    // 红队补给站：裁判系统串口、比赛系统通信异常
    RedSupply = 16,

    // 蓝队补给站：裁判系统串口、比赛系统通信异常
    BlueSupply = 17,

    // 红队飞镖系统：裁判系统串口通信异常
    RedDartwell = 18,

    // 蓝队飞镖系统：裁判系统串口通信异常
    BlueDartwell = 19,

    // 红队飞猫系统：裁判系统串口通信异常
    RedFlycat = 20,

    // 蓝队飞猫系统：裁判系统串口通信异常
    BlueFlycat = 21,

    // 能量机关：主控模块串口、视觉处理串口通信异常
    Rune = 22,

    // 绝境点通信异常
    NetWorkError = 23,

    //获取实时阵容信息失败
    ObtainLineupInfoFail = 24,

    //实时阵容信息异常
    LineupInfoAbnormality = 25,

    //阵容状态异常
    LineupAbnormality = 26,

    //不满足兵种最低需求
    NotMeetLineupRequire = 27,

    //不满足兵种上限需求
    NotMeetLineupRequireUL = 28,

    //无法登录阵容外机器人
    RobotIllegalLogin = 29,

    //阵容机器人离线
    RobotLineupOffline = 30,

    //机器人离线
    RobotOffline = 31,

    //客户端离线
    ClientOffline = 32,

    //CheckIn不通过
    CheckInFail = 33,

    //模块软件版本异常
    ModuleVersionException = 34,

    //裁判系统识别机器人装甲模块受击扣血异常：以下情况展示：（1.医疗气泡加血大于最大值；2.正常射击结束后，血不中继承读条的差值），传给裁判系统缺少的血量
    AbnormalDamage = 35,

    //底盘功率超热量过高预警
    TCTemperature = 36,

    //检测超级电容模块异常
    CapAbnormality = 37,

    //UWB基站离线
    UWBBSOffline = 38,

    //15mm弹丸预警：取能量单元武器发射机构发射的15mm弹丸对应的flag位进行检测，但检测到置位时进行记录
    BigbulletDection = 39,

    //主控&6020电机状态异常
    ClientMalfunction = 40,

    //未检测到RFID装置
    RFIDNotDetect = 41,

    //机器人标识号异常
    RobotSNAbnormal = 42,

    //警告：当前机器人装甲模块装甲血量变动不符合预期
    RobotArmorLife = 43,

    //预警：弹药统计异常：逻辑待明确，公式继承分级警告机制
    AbnormalityBulletStatistics = 44,

    //警告：【兑换机构】异常关键帧，无法正确进行识矿、取矿和兑换动作，需要重新开局
    RCPackageError = 45,

    //通信异常:国家码异常，需要重新开局
    CounntryCodeAbnormal = 46,

    // 红队科技核心：科技核心对接通信异常
    RedTechCore = 47,

    // 蓝队科技核心：科技核心对接通信异常
    BlueTechCore = 48,

    // 红队播报系统：播报系统通信异常
    RedBroadcast = 49,

    // 蓝队播报系统：播报系统通信异常
    BlueBroadcast = 50,

    // VTM（副）通信异常（3 个 VTM 之间无通信）
    VtmRcDisconnect = 51,

    //“通信异常”：国家码异常，需要重新开局
    VtmRcCountryCode = 52,

    // “手柄通信异常”：国家码异常，需要重新开局
    VtmIsoAbnormal = 53,

    // 工程车软件版本异常
    EngineVersionException = 54,

    // 底盘移动异常
    ChassisMoveAnomaly = 55,

    // 发射模块掉电仍发射
    ShooterPowerOffFire = 56,

    // 科技核心软急停时启动自动收矿
    TechCoreSoftStopAutoIncome = 57,

    // 科技核心机构禁止动作时启动兑换
    TechCoreAssemblyBlocked = 58,

    // 科技核心L4调压电机急停
    TechCoreL4EmergencyStop = 59,

    // 控制模块通信延迟偏高
    VtmControlHighDelay = 60,

    //机器人信息校验失败
    RobotInfoVerifyFail = 61,

    // 蓝队机器人1：步兵1裁判系统串口、底盘串口通信异常  V1.6.0新增
    ROBOT_BLUE1 = 101,

    // 蓝队机器人2：步兵2裁判系统串口、底盘串口通信异常
    ROBOT_BLUE2 = 102,

    // 蓝队机器人3：步兵3裁判系统串口、底盘串口通信异常
    ROBOT_BLUE3 = 103,

    // 蓝队机器人4：英雄裁判系统串口、底盘串口通信异常
    ROBOT_BLUE4 = 104,

    //蓝队机器人5：工程裁判系统串口、底盘串口通信异常
    ROBOT_BLUE5 = 105,

    //蓝队机器人6：无人机裁判系统串口、底盘串口通信异常
    ROBOT_BLUE6 = 106,

    //蓝队机器人7：哨兵警卫系统串口、底盘串口通信异常
    ROBOT_BLUE7 = 107,

    //蓝队机器人8：雷达裁判系统串口通信异常
    ROBOT_BLUE8 = 108,

    // 蓝队机器人9：哨兵边防系统串口、底盘串口通信异常
    ROBOT_BLUE9 = 109,
};
