/*
 * Translates between the program's own protocol numbers (the S0ProtoDef values, used as array
 * indices below 600) and the command IDs carried on the robot link, in both directions. The static
 * constructor fills m_arr so that each S0ProtoDef slot holds its link command ID. It then calls
 * ConvertProtoCmdId to build m_dic, the reverse map from link ID back to slot. Both tables are
 * built once, on first use of the class, and are only read afterwards through GetRobotCmdID and
 * GetProtoDefCmdID. Each of those returns 0 when there is no mapping.
 */
using System.Collections.Generic;

public static class RobotProtoIDConvertor
{
    // 协议数组
    static int[] m_arr = new int[600];

    // 反向查找字典
    static Dictionary<int, int> m_dic = new Dictionary<int, int>();
    /// <summary>
    /// Runs once, before the first use of any member. Every S0ProtoDef constant used as an index
    /// must lie between 0 and 599; otherwise the assignment throws and the class fails to
    /// initialise. Slots that are never assigned stay 0, which both lookups treat as no mapping.
    /// </summary>
    static RobotProtoIDConvertor()
    {
        // 机器人登录及状态
        m_arr[S0ProtoDef.RobotLoginReq] = 0x20;
        m_arr[S0ProtoDef.RobotLoginAck] = 0x21;
        m_arr[S0ProtoDef.RobotStatusReq] = 0x01;
        m_arr[S0ProtoDef.CustomDataReq] = 0x1800;
        m_arr[S0ProtoDef.WeaponFireReq] = 0x26;
        m_arr[S0ProtoDef.RobotDataSyncAck] = 0x24;
        m_arr[S0ProtoDef.RobotControlAck] = 0x02;
        m_arr[S0ProtoDef.OnHitReq] = 0x25;
        m_arr[S0ProtoDef.OrderServerReq] = 0x09;
        m_arr[S0ProtoDef.RfidReq] = 0x27;
        m_arr[S0ProtoDef.ConfigTabReq] = 0x22;
        m_arr[S0ProtoDef.ConfigTabAck] = 0x23;
        m_arr[S0ProtoDef.CMD_RobotBuffInfoReq] = 0x1415;
        m_arr[S0ProtoDef.CMD_RobotBuffInfoAck] = 0x1416;

        // 新增红外充能/校验
        m_arr[S0ProtoDef.CMD_RobotIRCheck] = 0x3901;

        m_arr[S0ProtoDef.CAP_MeasureStartReq] = 0x1A03;
        m_arr[S0ProtoDef.CAP_MeasureStartRsp] = 0x1A04;
         m_arr[S0ProtoDef.CAP_MeasureStopReq] = 0x1A05;
        m_arr[S0ProtoDef.CAP_MeasureStopRsp] = 0x1A06;
        m_arr[S0ProtoDef.CAP_PushCAPInfo] = 0x1A07;
        m_arr[S0ProtoDef.CAP_PushCAPRTInfo] = 0x1A08;
        m_arr[S0ProtoDef.CAP_PushSensorInfo] = 0x1A09;
        m_arr[S0ProtoDef.CAP_GetCheckCapReq] = 0x1A01;
        m_arr[S0ProtoDef.CAP_GetCheckCapAck] = 0x1A02;

        m_arr[S0ProtoDef.NtpServerIpReq] = 0x36;
        m_arr[S0ProtoDef.NtpServerIpAck] = 0x37;
        // LurkModeSet shares link ID 0x38 with BigAttackBuffAck below. The forward lookup gives
        // 0x38 for both, but the reverse map can hold only one of them.
        m_arr[S0ProtoDef.LurkModeSet] = 0x38;
        m_arr[S0ProtoDef.EnvDevicesDescripeReq] = 0x1417;
        m_arr[S0ProtoDef.EnvDevicesDescripeAck] = 0x1418;

        // 双方环境机通信IO协议
        m_arr[S0ProtoDef.IOCtr_State] = 0x3A01;
        m_arr[S0ProtoDef.IOCtr_CfgSet] = 0x3A02;
        m_arr[S0ProtoDef.IOCtr_CfgAck] = 0x3A03;
        m_arr[S0ProtoDef.IOCtr_SetVal] = 0x3A04;
        m_arr[S0ProtoDef.IOCtr_TriggerUpload] = 0x3A06;
        m_arr[S0ProtoDef.IOCtr_SetLightsRgbType1] = 0x3A07;
        m_arr[S0ProtoDef.IOCtr_SetLightsRgbType1Ack] = 0x3A08;
        m_arr[S0ProtoDef.IOCtr_SetLightsRgbType2] = 0x3A09;
        m_arr[S0ProtoDef.IOCtr_SetLightsRgbType2Ack] = 0x3A0A;
        m_arr[S0ProtoDef.IOCtr_SetLightsRgbType3] = 0x3A0B;
        m_arr[S0ProtoDef.IOCtr_SetLightsRgbType3Ack] = 0x3A0C;
        m_arr[S0ProtoDef.IOCtr_SetRmMotorsCfg] = 0x3A0D;
        m_arr[S0ProtoDef.IOCtr_SetRmMotorsCfgAck] = 0x3A0E;
        m_arr[S0ProtoDef.IOCtr_SetRmMotorsMoveVal] = 0x3A0F;
        m_arr[S0ProtoDef.IOCtr_RmMotorsStatus] = 0x3A10;
        m_arr[S0ProtoDef.IOCtr_SetActuator] = 0x3A11;
        m_arr[S0ProtoDef.IOCtr_SetActuatorAck] = 0x3A12;
        m_arr[S0ProtoDef.IOCtr_CfgReq] = 0x3A13;

        m_arr[S0ProtoDef.ServerToExt] = 0x2A;
        m_arr[S0ProtoDef.ExtToServer] = 0x29;
        m_arr[S0ProtoDef.CommunicationTest] = 0x30;
        m_arr[S0ProtoDef.CommunicationReport] = 0x31;
        m_arr[S0ProtoDef.Robot_ArmorConfig_data] = 0x32;
        //装甲状态及配置查询返回
        m_arr[S0ProtoDef.QueryInfoResult] = 0x80;
        // QueryInfoResult and QueryInfo both map to 0x80, so GetRobotCmdID returns 0x80 for
        // either. GetProtoDefCmdID(0x80) returns whichever of the two has the larger S0ProtoDef
        // value, because later indices overwrite earlier ones in ConvertProtoCmdId.
        m_arr[S0ProtoDef.QueryInfo] = 0x80;
        m_arr[S0ProtoDef.AmorLifeReq] = 0x1009;
        m_arr[S0ProtoDef.BaseAmorRestart] = 0x1506;
        //中心机查询子系统生命周期应答
        m_arr[S0ProtoDef.CMD_MoudleLifeReq] = 0x2F;

        //视频延时测试相关
        m_arr[S0ProtoDef.TestTimeDelayDownData] = 0x0091;
        m_arr[S0ProtoDef.TestTimeDelayDownComplete] = 0x0092;
        m_arr[S0ProtoDef.TestTimeDelayDownDataAck] = 0x0093;
        m_arr[S0ProtoDef.TestTimeDelayDownRecord] = 0x0094;
        m_arr[S0ProtoDef.TestTimeDelayUpStart] = 0x0095;
        m_arr[S0ProtoDef.TestTimeDelayUpData] = 0x0096;
        m_arr[S0ProtoDef.TestTimeDelayUpRecord] = 0x0097;
        m_arr[S0ProtoDef.TestTimeDelayUpDataAck] = 0x0098;
        // 技术机器人设备操作指令
        m_arr[S0ProtoDef.TechRobotDeviceUploadReq] = 0x7E;
        m_arr[S0ProtoDef.TechRobotDeviceCtrlAck] = 0x7F;
        //机器人属性更改
        m_arr[S0ProtoDef.RobotResultAck] = 0x28;
        // Same shared-ID case as 0x80: link ID 0x28 resolves back to only one of RobotResultAck
        // and RobotBuffAck.
        m_arr[S0ProtoDef.RobotBuffAck] = 0x28;
        //补给站
        m_arr[S0ProtoDef.SetSupplyStateReq] = 0x3101;
        m_arr[S0ProtoDef.SupplyStateReport] = 0x3102;
        m_arr[S0ProtoDef.SupplyReloadReq] = 0x3103;
        m_arr[S0ProtoDef.SupplyReloadAck] = 0x3104;
        m_arr[S0ProtoDef.SupplyFreedReq] = 0x3105;
        m_arr[S0ProtoDef.SupplyFreedAck] = 0x3106;
        m_arr[S0ProtoDef.SupplyRestart] = 0x3107;
        m_arr[S0ProtoDef.SupplyReset] = 0x3108;
        //储弹机构应答
        m_arr[S0ProtoDef.MagazineReq] = 0x33;
        m_arr[S0ProtoDef.MagazineAck] = 0x34;
        m_arr[S0ProtoDef.MagazineStatusReq] = 0x35;
        //大能量机关Buff+30攻击
        m_arr[S0ProtoDef.BigAttackBuffAck] = 0x38;
        //大能量机关倒计时时间请求
        m_arr[S0ProtoDef.TimeCountAck] = 0x39;
        //基地机器人设备
        m_arr[S0ProtoDef.BaseRobotDevReq] = 0x2005;
        m_arr[S0ProtoDef.BaseRobotDevCtlCmd] = 0x2003;
        // Request and acknowledgement use the same link ID 0x2003, so an incoming 0x2003 maps back
        // to just one of them.
        m_arr[S0ProtoDef.BaseRobotDevCtlCmdAck] = 0x2003;
        //空中支援基地灯光效果
        m_arr[S0ProtoDef.BaseLightEffect] = 0x2007;
        m_arr[S0ProtoDef.BaseLightEffectAck] = 0x2008;
        //空中支援基地/补给站/飞机停机坪/燃料站请求红蓝双方设备状态
        m_arr[S0ProtoDef.GroundLightEffectBlockHouse] = 0x2101;
        m_arr[S0ProtoDef.GroundLightEffectRecoverPoint] = 0x2102;
        m_arr[S0ProtoDef.GroundLightEffectBaseDevice] = 0x2103;
        m_arr[S0ProtoDef.GroundLightEffectHeartBeat] = 0x2104;
        
        // 大能量机关装甲操作
        m_arr[S0ProtoDef.BigAttackBuffHitReq] = 0x3C; 
		// 心跳通知.  
		m_arr[S0ProtoDef.BigAttackHeartBeat] = 0x3D; 
		// 大能量机关异常编码.  
		m_arr[S0ProtoDef.BigAttackErrorCode] = 0x3F; 

        //停机坪控制请求
        m_arr[S0ProtoDef.AirPlaneParkingCtrlReq] = 0x0F11;
        //反制飞机的控制指令和状态
        m_arr[S0ProtoDef.AirplaneParkingReq] = 0x0F12;
        //反制飞机的状态
        m_arr[S0ProtoDef.AirplaneParkingInit] = 0x0F13;
        //反制飞机led 的控制
        m_arr[S0ProtoDef.AirplaneParkLedControl] = 0x0F14;
        //能量机关
        m_arr[S0ProtoDef.Energy2019StateReport] = 0x3202;
        m_arr[S0ProtoDef.Energy2019SetArmLight] = 0x3203;
        m_arr[S0ProtoDef.Energy2020SetArmRotate] = 0x3204;
        m_arr[S0ProtoDef.Energy2020SetArmRotateAck] = 0x3205;
        m_arr[S0ProtoDef.Energy2019ArmorHitUpload] = 0x3206;
        m_arr[S0ProtoDef.Evengy2019AmorSelfCHeck] = 0x3207;
        m_arr[S0ProtoDef.Energy2019LogoRGB] = 0x3208;
        m_arr[S0ProtoDef.Evengy2020SetID] = 0x320B;
        m_arr[S0ProtoDef.Evengy2020Reset] = 0x320A;
        //升降机构反馈
        m_arr[S0ProtoDef.ElevatorReport] = 0x3302;
        //升降机构控制(一键设置所有)
        m_arr[S0ProtoDef.ElevatorControl_All] = 0x3303;
        //升降机构单个控制
        m_arr[S0ProtoDef.ElevatorControl_Single] = 0x3304;
        //升降机构应答
        m_arr[S0ProtoDef.ElevatorAck] = 0x3305; 

        //时间同步相关指令
        m_arr[S0ProtoDef.CMD_SYCN_TIME_REQUEST] = 0x00FD;
        m_arr[S0ProtoDef.CMD_SYCN_TIME_INFO] = 0x00FE;

        //飞车仓
        //飞车仓控制指令
        m_arr[S0ProtoDef.Safety_LiftControl] = 0x3503;
        //飞车仓状态
        m_arr[S0ProtoDef.Safety_LiftReport] = 0x3504;
        m_arr[S0ProtoDef.Safety_LiftAck] = 0x3506;
        //飞车仓应答指令
        m_arr[S0ProtoDef.Safety_FlycatAck] = 0x3505;

        //环境机延时测试及心跳
        m_arr[S0ProtoDef.TestTimeDelayEnvData] = 0x0099;
        m_arr[S0ProtoDef.TestTimeDelayEnvComplete] = 0x009A;
        m_arr[S0ProtoDef.SupplyBulletDataSync] = 0x64;
        m_arr[S0ProtoDef.EnvHeartBeatReq] = 0x1500;
        m_arr[S0ProtoDef.EnvHeartBeatAck] = 0x1501;

        //飞车大雾灯控制指令
        m_arr[S0ProtoDef.Safety_SetFlycatStatus] = 0x3501;
        //飞车大雾灯设置状态应答指令
        m_arr[S0ProtoDef.Safety_FlycatStatus] = 0x3502;

        //飞车仓百叶灯控制指令
        m_arr[S0ProtoDef.SetFlyCatLight] = 0x3507;
        //飞车仓百叶灯控制指令应答
        m_arr[S0ProtoDef.SetFlyCatLightAck] = 0x3508;

        //基地 停机坪灯控制
        m_arr[S0ProtoDef.AirplanePark_SetStatus] = 0x3401;
        m_arr[S0ProtoDef.AirplanePark_Status] = 0x3402;
        //基地发射架
        m_arr[S0ProtoDef.SiloDoorCtelCMD] = 0x3601;
        m_arr[S0ProtoDef.SiloDoorCtelCMDACK] = 0x3602;
        m_arr[S0ProtoDef.SiloStatusReq] = 0x3603;
        m_arr[S0ProtoDef.MissileDataReq] = 0x3605;
        m_arr[S0ProtoDef.FaShaJiaStatus] = 0x3607;
        m_arr[S0ProtoDef.FaShaJiaStatusAck] = 0x3608;
        m_arr[S0ProtoDef.SiloTimeSync] = 0x3609;
        m_arr[S0ProtoDef.SiloCtrlLed] = 0x360A;
        m_arr[S0ProtoDef.SiloCtrlLedACK] = 0x360B;
        //多机多连
        m_arr[S0ProtoDef.EnvConnectACK] = 0x300;

        //基地前哨站门电机
        m_arr[S0ProtoDef.CMDMotoDoorState] = 0x3C01;
        m_arr[S0ProtoDef.CMDMotoDoorSetReq] = 0x3C02;
        m_arr[S0ProtoDef.CMDMotoDoorSetAck] = 0x3C03;

        //属性相关
        m_arr[S0ProtoDef.SetExchangeProPosition] = 0x03701;  //裁判系统服务器向兑弹清障机构发送预备拨杆设置 对应兑弹清障机构的预备拨杆
        m_arr[S0ProtoDef.SetExchangeProCtrCMD] = 0x03702;    //裁判系统服务器向兑弹清障机构发送清障机构控制指令对应兑弹清障机构的清障机构
        m_arr[S0ProtoDef.SetExchangeProCtrCMDAck] = 0x03703;   //裁判系统服务器向兑弹清障机构发送清障机构控制指令对应兑弹清障机构的清障机构应答
        m_arr[S0ProtoDef.ExchangeProRealPosition] = 0x03704;   //兑弹清障机构上传自身的预备拨杆数据
        m_arr[S0ProtoDef.ExchangeProLidarInfo] = 0x03705;      //兑弹清障机构上传雷达信息
        m_arr[S0ProtoDef.ExchangeProClearOreRes] = 0x03706;    //兑弹清障机构向裁判系统服务器上传清障结果
        m_arr[S0ProtoDef.VTM_Setting] = 0x1419;              //选手端VTM设置

        m_arr[S0ProtoDef.CMD_MARK_DATE_REQ] = 0x0032;        //查询标记进度
        m_arr[S0ProtoDef.CMD_MARK_DATE_RSP] = 0x0033;        //查询标记进度回复    
        m_arr[S0ProtoDef.NewHeartBeat_Req] = 0x1420;  //客户端-服务器握手信令
        m_arr[S0ProtoDef.NewHeartBeat_Rsp] = 0x1421; //客户端-服务器握手信令应答

        // Must stay the last step. The reverse map is a snapshot of m_arr, so an entry assigned
        // after this call would be reachable through GetRobotCmdID but not through
        // GetProtoDefCmdID.
        ConvertProtoCmdId();
    }

    /// <summary>
    /// 转换协议
    /// </summary>
    private static void ConvertProtoCmdId()
    {
        // The loop starts at 1, so slot 0 never enters the reverse map. Slot 0 is also unreachable
        // through GetRobotCmdID, which rejects 0.
        for (var i = 1; i < m_arr.Length; ++i)
        {
            var id = m_arr[i];

            // 跳过不参与反向查找的协议
            if (i == 15)
            { continue; }

            // Slots 15 and 59 are excluded from the reverse map by index, whatever ID they hold. A
            // link ID stored only in one of those slots therefore makes GetProtoDefCmdID return 0.
            if (i == 59)
            { continue; }

            // Unassigned slots hold 0. Skipping them keeps link ID 0 out of the dictionary, so
            // GetProtoDefCmdID(0) returns 0 rather than some unused slot.
            if (id == 0)
            { continue; }

            // Uses indexer assignment rather than Add, so a link ID shared by several slots does
            // not throw. The slot with the highest index is the one kept.
            m_dic[id] = i;
        }
    }

    /// <summary>
    /// 获取机器人补充协议号
    /// </summary>
    /// <param name="robotCmdID"></param>
    /// <returns></returns>
    public static int GetProtoDefCmdID(int robotCmdID)
    {
        // On a miss, TryGetValue writes the default 0 into cmdID, so an unknown link ID yields 0.
        // Since no value of 0 is ever stored, 0 always means not found. Example: 0x21 returns the
        // value of S0ProtoDef.RobotLoginAck, the only slot set to 0x21, as long as that value is
        // not 15 or 59.
        int cmdID = 0;
        m_dic.TryGetValue(robotCmdID, out cmdID);
        return cmdID;
    }

    /// <summary>
    /// 获取机器人补充协议号
    /// </summary>
    /// <param name="protoDefCmdID"></param>
    /// <returns></returns>
    public static int GetRobotCmdID(int protoDefCmdID)
    {
        // Guards both ends of m_arr, so out-of-range numbers return 0 instead of throwing
        // IndexOutOfRangeException. An in-range but unassigned slot also returns 0.
        if (protoDefCmdID <= 0)
        {
            return 0;
        }
        if (protoDefCmdID >= m_arr.Length)
        {
            return 0;
        }
        // Example: passing S0ProtoDef.CustomDataReq returns 0x1800.
        return m_arr[protoDefCmdID];
    }
}
