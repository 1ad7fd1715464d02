/*
 * Holds two sets of command numbers and translates between them. StuComEventID is a plain list of
 * hexadecimal integer constants, and nothing in this class reads or converts them.
 * RobotProtoIDConvertor fills an array once, in its static constructor. The array is indexed by
 * S0ProtoDef value and each slot holds the robot wire command number. It then builds a dictionary
 * that runs the other way. After that setup both tables are only read: GetRobotCmdID turns a
 * server id into a wire number through the array, GetProtoDefCmdID turns a wire number back
 * through the dictionary, and each returns 0 when it has no entry.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

/// <summary>
/// Only compile-time constants live here, so they are reached through the type name and an instance
/// carries no state. Two values sit in the 0x01xx range next to the field-event ids but are
/// commented as sub-command ids, so a number alone does not say which family it belongs to.
/// </summary>
public class StuComEventID
{
    #region Constructor


    /// <summary>
    /// 常规构建函数
    /// </summary>
    public StuComEventID()
    {

    }
    #endregion


    //   4.2.1 比赛状态
    public const int game_status = 0x0001;

    //   4.2.2 比赛结果
    public const int game_result = 0x0002;
    //   4.2.3 机器人血量数据
    public const int robot_current_hp = 0x0003;
    //   4.2.4 导弹发射状�?
    public const int missile_status = 0x0004;
    //   4.2.5 芯片未达状态数�?
    public const int icra_status = 0x0005;

    //   4.2.15.1 场地事件数据
    public const int env_status = 0x0101;
    //   4.2.15.2 场地补给站动作标识数据
    public const int supply_status = 0x0102;
    //   4.2.15.3 补血点数�?
    public const int supply_addbullets = 0x0103;
    //   4.2.15.4 裁判警告数据
    public const int warning_status = 0x0104;
    //   4.2.15.5 场地补给站动作标识数据
    public const int missile_remaining_time = 0x0105;

    //   4.2.10.1 状态数�?

    public const int robot_state = 0x0201;
    //   4.2.10.2 实时功率
    public const int robot_powerheat = 0x0202;
    //   4.2.10.3 位置数据
    public const int robot_pos = 0x0203;
    //   4.2.10.4 gains数据
    public const int robot_buff = 0x0204;
    //   4.2.10.5 飞行能量数据
    public const int airRobot_power = 0x0205;
    //   4.2.10.6 伤害状�?
    public const int hit_state = 0x0206;
    //   4.2.10.7 实时射击信息
    public const int robot_shoot = 0x0207;
    //   4.2.10.8 实时射击信息
    public const int robot_left_bullet = 0x0208;
    //   4.2.10.9 RFID（工程狗专用）
    public const int rfid_status = 0x0209;
    //   4.2.10.10 机器人料仓信息
    public const int silo_info = 0x020a;

    //   4.2.17.1 比赛间双方通信交互数据
    public const int communication = 0x0301;
    // 自定义控制器数据
    public const int CUSTOM_CONTROLLER_DATA = 0x0302;
    // 地图坐标消息数据
    public const int map_data = 0x0303;
    //   4.2.17.2 机器人基地坐标数据
    public const int key_mouse_data = 0x0304;
    //   4.2.17.3 雷达站数据
    public const int RADER_DATA_TO_CLIENT = 0x0305;
    //   4.2.17.3 哨兵自主决策导航数�?
    public const int GUARD_PATH_PLAN_TO_CLIENT = 0x0307;
    //   4.2.17.6 机器人自�?义信息�?
    public const int ROBOT_CUSTOM_MESSAGE = 0x0308;

    //   工程和步兵模型编号数据包(0x0120)的子命令ID
    public const int SUBCMD_GUARD_AUTO_DECISION = 0x0120;
    //   工程和步兵模型编号数据包(0x0120)的子命令ID
    public const int SUBCMD_RADAR_AUTO_DECISION = 0x0121;

    //   4.2.20.1 哨兵自主决策信息同步
    public const int GUARD_DECISION_INFO = 0x020D;
    //   4.2.20.2 雷达决策信息同步
    public const int RADAR_DECISION_INFO = 0x020E;
};

/// <summary>
/// Both tables are static and are filled in the static constructor, which the runtime runs once
/// before the first call to either getter, so callers need no setup step.
/// </summary>
public static class RobotProtoIDConvertor
{
    //  robot 通信协议字段  兑换成  proto 字段
    //  第一个字段存 robot 通信协议字段
    //  第二个字段存 proto   协议字段
    private static int[] m_arr;
    /// <summary>
    /// Reverse map from wire command number to S0ProtoDef value, built entirely from m_arr by
    /// ConvertProtoCmdId; when several slots share a wire number, the key keeps only the last index
    /// written.
    /// </summary>
    private static System.Collections.Generic.Dictionary<int, int> m_dic;

    /// <summary>
    /// Each assignment stores a wire number in the slot whose index is the S0ProtoDef value, so the
    /// order of the lines below only matters if one enum value were assigned twice, in which case
    /// the later line would win.
    /// </summary>
    static RobotProtoIDConvertor()
    {
        m_dic = new System.Collections.Generic.Dictionary<int, int>();
        // One thousand slots, all starting at 0. Every S0ProtoDef value used as an index below
        // must be under 1000; otherwise the assignment throws IndexOutOfRangeException inside the
        // static constructor and every later access to the type fails with
        // TypeInitializationException. A slot that is never assigned keeps 0, which is what
        // GetRobotCmdID reports as no mapping.
        m_arr = new int[1000];
        // Example: GetRobotCmdID((int)S0ProtoDef.RobotLoginReq) returns 0x20, and
        // GetProtoDefCmdID(0x20) returns (int)S0ProtoDef.RobotLoginReq, because no other slot
        // holds 0x20.
        m_arr[(int)S0ProtoDef.RobotLoginReq] = 0x20;
        m_arr[(int)S0ProtoDef.RobotLoginAck] = 0x21;
        m_arr[(int)S0ProtoDef.RobotStatusReq] = 0x01;
        m_arr[(int)S0ProtoDef.CustomDataReq] = 0x1800;
        m_arr[(int)S0ProtoDef.WeaponFireReq] = 0x26;
        m_arr[(int)S0ProtoDef.RobotDataSyncAck] = 0x24;
        m_arr[(int)S0ProtoDef.RobotControlAck] = 0x02;
        m_arr[(int)S0ProtoDef.OnHitReq] = 0x25;
        m_arr[(int)S0ProtoDef.OrderServerReq] = 0x9;
        m_arr[(int)S0ProtoDef.RfidReq] = 0x27;
        m_arr[(int)S0ProtoDef.ConfigTabReq] = 0x22; // 学生端配置表请求
        m_arr[(int)S0ProtoDef.ConfigTabAck] = 0x23; // 学生端配置表反馈
        m_arr[(int)S0ProtoDef.CMD_RobotBuffInfoReq] = 0x1415;   // 学生端请求BUFF数据
        m_arr[(int)S0ProtoDef.CMD_RobotBuffInfoAck] = 0x1416;   // 学生端反馈BUFF数据
        m_arr[(int)S0ProtoDef.CMD_RobotIRCheck] = 0x3901; //发起红外检测 射�?
        m_arr[(int)S0ProtoDef.IRArmorLightCtrl] = 0x3902; //红外检测射�? 
        m_arr[(int)S0ProtoDef.IRArmorSelfCheck] = 0x3903;
        m_arr[(int)S0ProtoDef.IRArmorSelfCheckAck] = 0x3904;
        m_arr[(int)S0ProtoDef.CAP_MeasureStartReq] = 0x1a03;
        m_arr[(int)S0ProtoDef.CAP_MeasureStartRsp] = 0x1a04;
        m_arr[(int)S0ProtoDef.CAP_MeasureStopReq] = 0x1a05;
        m_arr[(int)S0ProtoDef.CAP_MeasureStopRsp] = 0x1a06;
        m_arr[(int)S0ProtoDef.CAP_PushCAPInfo] = 0x1a07;
        m_arr[(int)S0ProtoDef.CAP_PushCAPRTInfo] = 0x1a08;
        m_arr[(int)S0ProtoDef.CAP_PushSensorInfo] = 0x1a09;
        m_arr[(int)S0ProtoDef.CAP_GetCheckCapReq] = 0x1a01;
        m_arr[(int)S0ProtoDef.CAP_GetCheckCapAck] = 0x1a02;
        m_arr[(int)S0ProtoDef.CAP_ClearEnergyValue] = 0x1a11;
        m_arr[(int)S0ProtoDef.CAP_SensorTotalEnergy] = 0x1a12;
        m_arr[(int)S0ProtoDef.LaserDetectSetting] = 0x1b00;  //镭射检测缩小后的解决方案，大能量单元
        m_arr[(int)S0ProtoDef.LaserDetectStatus] = 0x1b01;  //镭射检测缩小后的解决方案，大能量单元
        m_arr[(int)S0ProtoDef.LaserDetectRecvLightSetting] = 0x1b03;  //镭射检测缩小后的解决方案第二版，大能量单元
        m_arr[(int)S0ProtoDef.LaserDetectRecvLightStatus] = 0x1b04;  //镭射检测缩小后的解决方案第二版，大能量单元
        m_arr[(int)S0ProtoDef.NtpServerIpReq] = 0x36;
        m_arr[(int)S0ProtoDef.NtpServerIpAck] = 0x37;
        // 0x38 is also given to BigAttackBuffAck further down, so the reverse lookup of 0x38
        // yields whichever of the two has the larger S0ProtoDef value; the forward lookup of each
        // is unaffected.
        m_arr[(int)S0ProtoDef.LurkModeSet] = 0x38;
        m_arr[(int)S0ProtoDef.EnvDevicesDescripeReq] = 0x1417;
        m_arr[(int)S0ProtoDef.EnvDevicesDescripeAck] = 0x1418;
        m_arr[(int)S0ProtoDef.DeviceHMSCommonData] = 0x1429;
        m_arr[(int)S0ProtoDef.RobotChargeData] = 0x142a;
        m_arr[(int)S0ProtoDef.IOCtr_State] = 0x3A01;
        m_arr[(int)S0ProtoDef.IOCtr_CfgSet] = 0x3A02;
        m_arr[(int)S0ProtoDef.IOCtr_CfgAck] = 0x3A03;
        m_arr[(int)S0ProtoDef.IOCtr_SetVal] = 0x3A04;
        m_arr[(int)S0ProtoDef.IOCtr_TriggerUpload] = 0x3A06;
        m_arr[(int)S0ProtoDef.IOCtr_SetLightsRgbType1] = 0x3A07;
        m_arr[(int)S0ProtoDef.IOCtr_SetLightsRgbType1Ack] = 0x3A08;
        m_arr[(int)S0ProtoDef.IOCtr_SetLightsRgbType2] = 0x3A09;
        m_arr[(int)S0ProtoDef.IOCtr_SetLightsRgbType2Ack] = 0x3A0A;
        m_arr[(int)S0ProtoDef.IOCtr_SetLightsRgbType3] = 0x3A0B;
        m_arr[(int)S0ProtoDef.IOCtr_SetLightsRgbType3Ack] = 0x3A0C;

        m_arr[(int)S0ProtoDef.IOCtr_SetRmMotorsCfg] = 0x3A0D;
        m_arr[(int)S0ProtoDef.IOCtr_SetRmMotorsCfgAck] = 0x3A0E;
        m_arr[(int)S0ProtoDef.IOCtr_SetRmMotorsMoveVal] = 0x3A0F;
        m_arr[(int)S0ProtoDef.IOCtr_RmMotorsStatus] = 0x3A10;
        m_arr[(int)S0ProtoDef.IOCtr_SetActuator] = 0x3A11;
        m_arr[(int)S0ProtoDef.IOCtr_SetActuatorAck] = 0x3A12;
        m_arr[(int)S0ProtoDef.IOCtr_CfgReq] = 0x3A13;
        m_arr[(int)S0ProtoDef.ServerToExt] = 0x2A;
        m_arr[(int)S0ProtoDef.ExtToServer] = 0x29;

        m_arr[(int)S0ProtoDef.CommunicationTest] = 0x30;
        m_arr[(int)S0ProtoDef.CheckInTimeStampWrite] = 0x31;
        m_arr[(int)S0ProtoDef.CommunicationReport] = 0x31; // 001's mapping, kept when 002's table took its place
        // Robot_ArmorConfig_data shares 0x32 with CMD_MARK_DATE_REQ below, and the reverse map
        // keeps only the one with the larger enum value.
        m_arr[(int)S0ProtoDef.Robot_ArmorConfig_data] = 0x32;


        // Both entries below carry 0x80, so converting 0x80 back gives only one of them, the one
        // with the larger enum value; a receiver cannot tell a query from a query result by number
        // alone.
        m_arr[(int)S0ProtoDef.QueryInfoResult] = 0x80;//0202协议好像扩展卡没给ID赋值 这里使用0x80 
        m_arr[(int)S0ProtoDef.QueryInfo] = 0x80;
        m_arr[(int)S0ProtoDef.AmorLifeReq] = 0x1009;
        m_arr[(int)S0ProtoDef.ArmorLifeNewReq] = 0x101F;
        m_arr[(int)S0ProtoDef.ArmorLifeNewResult] = 0x1020;
        m_arr[(int)S0ProtoDef.ArmorHitedLightSetting] = 0x1021;
        m_arr[(int)S0ProtoDef.BaseAmorRestart] = 0x1506;
        m_arr[(int)S0ProtoDef.CMD_MoudleLifeReq] = 0x2F;

        m_arr[(int)S0ProtoDef.TestTimeDelayDownData] = 0x91; //环境车结果
        m_arr[(int)S0ProtoDef.TestTimeDelayDownComplete] = 0x92;
        m_arr[(int)S0ProtoDef.TestTimeDelayDownDataAck] = 0x93; //环境车结果
        m_arr[(int)S0ProtoDef.TestTimeDelayDownRecord] = 0x94; //学生机结果
        m_arr[(int)S0ProtoDef.TestTimeDelayUpStart] = 0x95; //环境车结果
        m_arr[(int)S0ProtoDef.TestTimeDelayUpData] = 0x96; //环境车结果
        m_arr[(int)S0ProtoDef.TestTimeDelayUpRecord] = 0x97; //学生机结果
        m_arr[(int)S0ProtoDef.TestTimeDelayUpDataAck] = 0x98; //环境车结果

        m_arr[(int)S0ProtoDef.TechRobotDeviceUploadReq] = 0x7e;
        m_arr[(int)S0ProtoDef.TechRobotDeviceCtrlAck] = 0x7f;

        // RobotResultAck and RobotBuffAck both go out as 0x28 (40). An incoming 0x28 converts back
        // to just one of them, chosen by enum order as for every shared number.
        m_arr[(int)S0ProtoDef.RobotResultAck] = 0x28;         //客户端请求判罚结果的回应   -2020-11-10 使用兑换机器人BUFF协议的ID兑换 robot  40 
        m_arr[(int)S0ProtoDef.RobotBuffAck] = 0x28;           //客户端请求BUFF的回应       -2020-11-10 统一了RobotBuffAck 的ID 为40 使用兑换表避免冲突

        m_arr[(int)S0ProtoDef.SetSupplyStateReq] = 0x3101;
        m_arr[(int)S0ProtoDef.SupplyStateReport] = 0x3102;
        m_arr[(int)S0ProtoDef.SupplyReloadReq] = 0x3103;
        m_arr[(int)S0ProtoDef.SupplyReloadAck] = 0x3104;
        m_arr[(int)S0ProtoDef.SupplyFreedReq] = 0x3105;
        m_arr[(int)S0ProtoDef.SupplyFreedAck] = 0x3106;
        m_arr[(int)S0ProtoDef.SupplyRestart] = 0x3107;
        m_arr[(int)S0ProtoDef.SupplyReset] = 0x3108;

        m_arr[(int)S0ProtoDef.Server2RadarRadioAllData] = 0x3750;
        m_arr[(int)S0ProtoDef.RadarRadioCtrl] = 0x3751;
        m_arr[(int)S0ProtoDef.RadarRadioStatus] = 0x3752;

        // MagazineReq shares 0x33 with CMD_MARK_DATE_RSP, so only the one with the larger enum
        // value comes back from GetProtoDefCmdID(0x33).
        m_arr[(int)S0ProtoDef.MagazineReq] = 0x33;
        m_arr[(int)S0ProtoDef.MagazineAck] = 0x34;
        m_arr[(int)S0ProtoDef.MagazineStatusReq] = 0x35;
        m_arr[(int)S0ProtoDef.BigAttackBuffAck] = 0x38;       //客户端发送的低优先级数据包最大ID 只能设置56以下的ID  3C是小能量端  3A是大能量端
        m_arr[(int)S0ProtoDef.TimeCountAck] = 0x39;

        m_arr[(int)S0ProtoDef.BaseRobotDevReq] = 0x2005;
        m_arr[(int)S0ProtoDef.BaseRobotDartTargetCtrl] = 0x2001;
        m_arr[(int)S0ProtoDef.BaseRobotDartTargetCtrlAck] = 0x2002;
        m_arr[(int)S0ProtoDef.BaseRobotDevCtlCmd] = 0x2003;
        m_arr[(int)S0ProtoDef.BaseRobotDevCtlCmdAck] = 0x2004;
        m_arr[(int)S0ProtoDef.BaseLightEffect] = 0x2007;
        m_arr[(int)S0ProtoDef.BaseLightEffectAck] = 0x2008;
        m_arr[(int)S0ProtoDef.DartTargetActionFeedBack] = 0x2006; //判断guard是否发射飞镖
        //新的地面端灯效光斑板 预警板协议
        m_arr[(int)S0ProtoDef.GroundLightEffectBlockHouse] = 0x2101;
        m_arr[(int)S0ProtoDef.GroundLightEffectRecoverPoint] = 0x2102;
        m_arr[(int)S0ProtoDef.GroundLightEffectBaseDevice] = 0x2103;
        m_arr[(int)S0ProtoDef.GroundLightEffectHeartBeat] = 0x2104;

        m_arr[(int)S0ProtoDef.BigAttackBuffHitReq] = 0x3C;
        m_arr[(int)S0ProtoDef.BigAttackHeartBeat] = 0x3D;
        m_arr[(int)S0ProtoDef.BigAttackErrorCode] = 0x3F;

        m_arr[(int)S0ProtoDef.AirPlaneParkingCtrlReq] = 0xF11;
        m_arr[(int)S0ProtoDef.AirplaneParkingReq] = 0xF12;
        m_arr[(int)S0ProtoDef.AirplaneParkingInit] = 0xF13;
        m_arr[(int)S0ProtoDef.AirplaneParkLedControl] = 0xF14;

        // 2019年能量机关
        m_arr[(int)S0ProtoDef.Energy2019StateReport] = 0x3202;
        m_arr[(int)S0ProtoDef.Energy2019SetArmLight] = 0x3203;
        m_arr[(int)S0ProtoDef.Energy2020SetArmRotate] = 0x3204;
        m_arr[(int)S0ProtoDef.Energy2020SetArmRotateAck] = 0x3205;
        m_arr[(int)S0ProtoDef.Energy2019ArmorHitUpload] = 0x3206;
        m_arr[(int)S0ProtoDef.Evengy2019AmorSelfCHeck] = 0x3207;
        m_arr[(int)S0ProtoDef.Energy2019LogoRGB] = 0x3208;
        m_arr[(int)S0ProtoDef.Evengy2020Reset] = 0x320A;
        m_arr[(int)S0ProtoDef.Evengy2020SetID] = 0x320B;
        m_arr[(int)S0ProtoDef.EvengyArmorLife] = 0x320C;
        m_arr[(int)S0ProtoDef.EvengyArmorLifeAck] = 0x320D;
        m_arr[(int)S0ProtoDef.EenrgyAngleReport] = 0x3210;
        m_arr[(int)S0ProtoDef.EenrgyTestModeSet] = 0x3212;

        m_arr[(int)S0ProtoDef.ElevatorReport] = 0x3302;
        m_arr[(int)S0ProtoDef.ElevatorControl_All] = 0x3303;
        m_arr[(int)S0ProtoDef.ElevatorControl_Single] = 0x3304;
        m_arr[(int)S0ProtoDef.ElevatorAck] = 0x3305;

        m_arr[(int)S0ProtoDef.CMD_SYCN_TIME_REQUEST] = 0xFD; // 工控机已经在使用这个ID发送数据故协议中修改0102，弃用0x1209
        m_arr[(int)S0ProtoDef.CMD_SYCN_TIME_INFO] = 0xFE;  // 工控机已经在使用这个ID发送数据故协议中修改0102，弃用0x120A

        m_arr[(int)S0ProtoDef.Safety_LiftControl] = 0x3503; // 安全检测系统 吊臂控制--上位机控制方式
        m_arr[(int)S0ProtoDef.Safety_LiftReport] = 0x3504;  // 安全检测系统 吊臂状态
        m_arr[(int)S0ProtoDef.Safety_LiftAck] = 0x3506;  // 安全检测系统 吊臂ack
        m_arr[(int)S0ProtoDef.Safety_FlycatAck] = 0x3505; //飞碟Ack
        m_arr[(int)S0ProtoDef.TestTimeDelayEnvData] = 0x99; //环境车结果
        m_arr[(int)S0ProtoDef.TestTimeDelayEnvComplete] = 0x9A; //环境车Complete

        m_arr[(int)S0ProtoDef.SupplyBulletDataSync] = 0x64; // 补弹数据同步new

        m_arr[(int)S0ProtoDef.EnvHeartBeatReq] = 0x1500; // 安全系统 心跳请求
        m_arr[(int)S0ProtoDef.EnvHeartBeatAck] = 0x1501; // 安全系统 心跳反馈

        m_arr[(int)S0ProtoDef.Safety_SetFlycatStatus] = 0x3501; // 安全检测系统 吊臂控制--上位机控制方式
        m_arr[(int)S0ProtoDef.Safety_FlycatStatus] = 0x3502;  // 安全检测系统 吊臂状态

        m_arr[(int)S0ProtoDef.SetFlyCatLight] = 0x3507;//设置飞碟灯效
        m_arr[(int)S0ProtoDef.SetFlyCatLightAck] = 0x3508;//设置飞碟灯效回复

        m_arr[(int)S0ProtoDef.AirplanePark_SetStatus] = 0x3401;
        m_arr[(int)S0ProtoDef.AirplanePark_Status] = 0x3402;

        //新加一个发弹基地通信
        m_arr[(int)S0ProtoDef.SiloDoorCtelCMD] = 0x3601;
        m_arr[(int)S0ProtoDef.SiloDoorCtelCMDACK] = 0x3602;
        m_arr[(int)S0ProtoDef.SiloStatusReq] = 0x3603;
        m_arr[(int)S0ProtoDef.MissileDataReq] = 0x3605;
        m_arr[(int)S0ProtoDef.FaShaJiaStatus] = 0x3607;
        m_arr[(int)S0ProtoDef.FaShaJiaStatusAck] = 0x3608;
        m_arr[(int)S0ProtoDef.SiloTimeSync] = 0x3609;
        m_arr[(int)S0ProtoDef.SiloCtrlLed] = 0x360A;
        m_arr[(int)S0ProtoDef.SiloCtrlLedACK] = 0x360B;

        m_arr[(int)S0ProtoDef.SiloEnvCamerasInfo] = 0x3604;//发射基地和视频服务器端数据交互  发射基地端->视频服务器

        m_arr[(int)S0ProtoDef.DartInfoToSiloEnv] = 0x360C; //飞镖信息包，主要是发布这轮可以发射飞镖的总数

        m_arr[(int)S0ProtoDef.EnvConnectACK] = 0x300;//注册机ack

        m_arr[(int)S0ProtoDef.CMDMotoDoorState] = 0x3C01;
        m_arr[(int)S0ProtoDef.CMDMotoDoorSetReq] = 0x3C02;
        m_arr[(int)S0ProtoDef.CMDMotoDoorSetAck] = 0x3C03;

        //能量机关2daobo
        m_arr[(int)S0ProtoDef.SetExchangeProPosition] = 0x3701;
        m_arr[(int)S0ProtoDef.SetExchangeProCtrCMD] = 0x3702;
        m_arr[(int)S0ProtoDef.SetExchangeProCtrCMDAck] = 0x3703;
        m_arr[(int)S0ProtoDef.ExchangeProRealPosition] = 0x3704;
        m_arr[(int)S0ProtoDef.ExchangeProLidarInfo] = 0x3705;
        m_arr[(int)S0ProtoDef.ExchangeProClearOreRes] = 0x3706;
        m_arr[(int)S0ProtoDef.ExchangeProSetArmSpeed] = 0x3707;
        m_arr[(int)S0ProtoDef.ExchangeProSetArmSpeedAck] = 0x3708;
        m_arr[(int)S0ProtoDef.ExchangeProErrorCodeInfo] = 0x3709;

        //兑换能量机关2daobo
        m_arr[(int)S0ProtoDef.TechCoreDockingDeviceCtrl] = 0x3710;
        m_arr[(int)S0ProtoDef.TechCoreDockingDeviceMagnetCtrl] = 0x3711;
        m_arr[(int)S0ProtoDef.TechCoreDockingDeviceState] = 0x3712;
        m_arr[(int)S0ProtoDef.TechCoreCtrCMD] = 0x3713;
        m_arr[(int)S0ProtoDef.TechCoreCtrCMDAck] = 0x3714;
        m_arr[(int)S0ProtoDef.TechCoreErrorInfo] = 0x3715;
        m_arr[(int)S0ProtoDef.TechCorePosition] = 0x3716;
        m_arr[(int)S0ProtoDef.TechCoreRealPosition] = 0x3717;
        m_arr[(int)S0ProtoDef.TechCoreSetArmRunSpeed] = 0x3718;
        m_arr[(int)S0ProtoDef.TechCoreSetArmRunSpeedAck] = 0x3719;
        m_arr[(int)S0ProtoDef.TechCoreSetLightEffect] = 0x3720;
        m_arr[(int)S0ProtoDef.VTM_Setting] = 0x1419;
        m_arr[(int)S0ProtoDef.CMD_MARK_DATE_REQ] = 0x32;
        m_arr[(int)S0ProtoDef.CMD_MARK_DATE_RSP] = 0x33;
        m_arr[(int)S0ProtoDef.NewHeartBeat_Req] = 0x1420;
        m_arr[(int)S0ProtoDef.NewHeartBeat_Rsp] = 0x1421;
        m_arr[(int)S0ProtoDef.RobotNetworkStatus_Req] = 0x1424;
        m_arr[(int)S0ProtoDef.RobotNetworkStatus_Rsp] = 0x1425;
        //前哨站
        m_arr[(int)S0ProtoDef.OutPostArmorResetReq] = 0x3801; // 前哨站装甲复位指令-请求，机器人->服务器
        m_arr[(int)S0ProtoDef.OutPostArmorResetAck] = 0x3802; // 前哨站装甲复位指令-请求-广播，服务器->机器人
        m_arr[(int)S0ProtoDef.OutPostArmorResetFinish] = 0x3803; // 前哨站装甲复位完成消息，服务器->机器人
        m_arr[(int)S0ProtoDef.OutPostStatus] = 0x3805; // 前哨站状态消息，用于医生机对 前哨站装甲状态和自动击打指令 的显示
        // 工设文件需要这个来开专用串口
        m_arr[(int)S0ProtoDef.StudentSerialPortInfos] = 0x3B;
        m_arr[(int)S0ProtoDef.NtpTimeReq] = 0x40;
        m_arr[(int)S0ProtoDef.NtpTimeAck] = 0x41;
        m_arr[(int)S0ProtoDef.RobotLoginType] = 0x3E; //机器人类型，用于云台手页面逻辑显示
        m_arr[(int)S0ProtoDef.ArmorLightInfoWatch] = 0x42; //装甲板灯效显示
        // From here on several request/response pairs use one wire number for both directions
        // (0x1426, 0x1312, 0x1303, 0x130C, 0x1427, 0x1428, 0xA1). The reverse lookup returns a
        // single member of each pair, so the direction has to come from context.
        m_arr[(int)S0ProtoDef.BrirerelVTM24Setting] = 0x1426; // 设置图传
        m_arr[(int)S0ProtoDef.BrirerelVTM24SettingRsp] = 0x1426; // 设置图传回复
        m_arr[(int)S0ProtoDef.CameraInfoPush] = 0x1311; // 推送摄像头信息
        m_arr[(int)S0ProtoDef.CameraMajorVersionReq] = 0x1312; // 请求摄像头协议主版本号
        m_arr[(int)S0ProtoDef.CameraMajorVersionRsq] = 0x1312; // 返回摄像头主版本号
        m_arr[(int)S0ProtoDef.CameraCountryReq] = 0x1303; // 请求摄像头国家
        m_arr[(int)S0ProtoDef.CameraCountryRsp] = 0x1303; // 返回摄像头国家信息
        m_arr[(int)S0ProtoDef.CameraVersionReq] = 0x130C; // 获取摄像头的版本号
        m_arr[(int)S0ProtoDef.CameraVersionRsp] = 0x130C; // 返回摄像头版本号
        m_arr[(int)S0ProtoDef.BrirerelMcSetExchangesMatchModeSetReq] = 0x1427;//设置兑换赛模式
        m_arr[(int)S0ProtoDef.BrirerelMcExchangesMatchModeSetRsp] = 0x1427;//返回设置兑换赛模式信息
        m_arr[(int)S0ProtoDef.BrirerelMcSetExchangesMatchMatchfreq] = 0x1428;//设置比赛频点
        m_arr[(int)S0ProtoDef.BrirerelMcSetExchangesMatchMatchfreqRsp] = 0x1428;//返回设置比赛频点信息
        m_arr[(int)S0ProtoDef.RobotSNCodes_Req] = 0xA1;//请求当前机器人SN码
        m_arr[(int)S0ProtoDef.RobotSNCodes_Rsp] = 0xA1;//返回当前机器人SN码
        m_arr[(int)S0ProtoDef.RobotChassisEnergySegmentData] = 0x1815;
        // Must stay the last step: it copies whatever the array holds at that moment into the
        // dictionary, so an assignment placed after it would convert forward but never backward.
        ConvertProtoCmdId();
    }

    /// <summary>
    /// Walks the array in ascending index order and records wire number to index, so a later index
    /// overwrites an earlier one with the same wire number. Index 0 is not visited, which matches
    /// GetRobotCmdID rejecting 0. Slots still at 0 are skipped, so key 0 never enters the
    /// reverse map.
    /// </summary>
    static void ConvertProtoCmdId()
    {
        for (int i = 1; i < m_arr.Length; i++)
        {
            // Index 15 never enters the reverse map, so GetProtoDefCmdID cannot return 15;
            // whatever number slot 15 holds maps back to some other index or to nothing.
            if (i == 15)
                continue;
            if (m_arr[i] == 0)
                continue;
            // Assigning through the indexer rather than Add means repeated wire numbers replace
            // the old entry instead of throwing ArgumentException; for 0x28, for example, the
            // index visited last survives.
            m_dic[m_arr[i]] = i;
        }
    }

    /// <summary>
    /// Returns the S0ProtoDef value, as an int, for a wire number. Querying 0 itself returns 0,
    /// because ConvertProtoCmdId never records key 0.
    /// </summary>
    public static int GetProtoDefCmdID(int robotCmdID)
    {
        int result;
        // On a miss TryGetValue sets result to default(int), so an unknown wire number yields 0;
        // the bool it returns is not checked.
        m_dic.TryGetValue(robotCmdID, out result);
        return result;
    }

    /// <summary>
    /// Looks up the wire number by array index. In-range values that were never assigned return 0,
    /// the same answer as the range checks below give, so callers see one value for both out of
    /// range and not mapped.
    /// </summary>
    public static int GetRobotCmdID(int protoDefCmdID)
    {
        // Rejects zero and negatives before indexing, so a negative id returns 0 instead of
        // throwing IndexOutOfRangeException.
        if (protoDefCmdID <= 0)
            return 0;
        if (protoDefCmdID >= m_arr.Length)
            return 0;

        return m_arr[protoDefCmdID];
    }
}
#endregion Designer generated code
