/*
 * Builds a table that maps a numeric protocol id to the payload type carried under that id. Each
 * public static int field is initialized by calling DefType, which stores the type in the shared
 * typeArr slot for the id and returns the id. Each field therefore both names the id for senders
 * and registers its type. The runtime runs these initializers before GetType first reads typeArr.
 * A receiver then passes an incoming id to GetType to learn which type to unmarshal. It gets null
 * for ids outside 0–599, for unregistered ids, and for ids registered with no payload type.
 */
using System;
using UnityEngine;

public static partial class S0ProtoDef
{
	/// <summary>
	/// Bounds the table: valid ids run from 0 to 599, and every id declared in this class is below
	/// 492.
	/// </summary>
	public const int MAX_PROTOID = 600;

	/// <summary>
	/// Indexed directly by id and created lazily inside DefType rather than given an initializer.
	/// Static field initializers run in textual order, so an initializer placed after the first
	/// DefType field would replace the array and lose the entries already written.
	/// </summary>
	private static Type[] typeArr;

	/// <summary>
	/// For example, GetType(121) returns typeof(ServerSync). An out-of-range id returns null
	/// instead of throwing. That is the same result as an id never registered or one registered
	/// with null, so the return value alone cannot tell these cases apart.
	/// </summary>
	public static Type GetType(int id)
	{
		// The bounds test comes first, so a negative or too-large id never reaches the array
		// index.
		if (id >= 0 && id < MAX_PROTOID)
		{
			return typeArr[id];
		}
		return null;
	}

	/// <summary>
	/// Stores type under id and returns id unchanged, so the call can serve as a field initializer.
	/// Registering an id a second time overwrites the slot, and the later initializer in textual
	/// order wins.
	/// </summary>
	private static int DefType(int id, Type type)
	{
		// Only the first call allocates. Every later call writes into the same array.
		if (typeArr == null)
		{
			typeArr = new Type[MAX_PROTOID];
		}
		// An id outside 0–599 makes the store throw IndexOutOfRangeException, which is caught and
		// logged as a warning. An exception escaping a static field initializer would make the
		// whole type initializer fail and leave S0ProtoDef unusable. Catching it here lets the
		// remaining registrations carry on.
		try
		{
			typeArr[id] = type;
		}
		catch (Exception ex)
		{
			Debuger.Warning(DebugLogEnum.COMMON, ex.Message);
		}
		// Returned even when the store failed, so the field still holds the id while GetType
		// cannot resolve it.
		return id;
	}

	/// <summary>
	/// These fields are public static int rather than const because their values come from a method
	/// call. Reading any one of them, or calling GetType, first runs every DefType initializer in
	/// the class.
	/// </summary>
	public static int LoginClientReq = DefType(101, typeof(ClientLoginReq));

	public static int LoginClientAck = DefType(102, typeof(ClientLoginAck));

	public static int GMCommand = DefType(103, typeof(GameMangerCommand));

	public static int CurGameProgressAck = DefType(104, typeof(CurrentProgress));

	public static int FirstSyncAck = DefType(105, typeof(FirstSync));

	public static int RobotStatusNotifiy = DefType(106, typeof(RobotStatusNotify));

	public static int TeamNameAndLogoAck = DefType(107, typeof(S0ProtoTeamInfoNotify));

	public static int MapOffsetAck = DefType(108, typeof(MapAngleOffset));

	public static int ClientVersionQuery = DefType(109, typeof(ClientVersion));

	/// <summary>
	/// ClientVersion is registered at both 109 and 110, so the payload type alone cannot tell query
	/// from ack, and handlers must branch on the id.
	/// </summary>
	public static int ClientVersionAck = DefType(110, typeof(ClientVersion));

	public static int ClientHeartBeat = DefType(119, typeof(ClientHeartBeatData));

	public static int ClientHeartBeatAck = DefType(120, typeof(ClientHeartBeatDataAck));

	/// <summary>
	/// ServerSync at 121 and ServerBaseSync at 142 both carry 22-element robot arrays of different
	/// element types, so only the id tells which layout to read.
	/// </summary>
	public static int ServerSyncAck = DefType(121, typeof(ServerSync));

	public static int ChatAck = DefType(122, typeof(chat_message));

	/// <summary>
	/// global:: makes typeof bind to the top-level HitNotify class rather than to any member of
	/// S0ProtoDef with the same name, such as this field. The same applies to first_blood and
	/// ShowMessage below.
	/// </summary>
	public static int HitNotify = DefType(123, typeof(global::HitNotify));

	public static int FirstBlood = DefType(124, typeof(global::first_blood));

	public static int WarningAck = DefType(125, typeof(WarningNotify));

	public static int OverLimit = DefType(126, typeof(OverLimitNotify));

	public static int WeaponFire = DefType(127, typeof(WeaponFireNotify));

	public static int BuffNotify = DefType(128, typeof(BuffNotify));

	public static int RobotDeathNotify = DefType(129, typeof(RobotDeathNotify));

	public static int ResultDataAck = DefType(130, typeof(ResultDataInfo));

	public static int JudgeMessage = DefType(131, typeof(JudgeMessage));

	public static int GameFinish = DefType(132, typeof(GameFinish));

	public static int AddBulletNotify = DefType(133, typeof(AddBulletNotify));

	public static int RobotUpgradeNotify = DefType(134, typeof(RobotUpgradeNotify));

	public static int RobotResurgenceNotify = DefType(135, typeof(RobotResurgenceNotify));

	public static int BaseDefenceNotify = DefType(136, typeof(BaseDefenceNotify));

	public static int AirplaneStatusInfo = DefType(137, typeof(AirplaneStatusNotify));

	public static int AirplaneCtrlReq = DefType(138, typeof(AirplaneCtrlReq));

	public static int KillAchievement = DefType(139, typeof(KillAchievementData));

	public static int ShowMessage = DefType(140, typeof(global::ShowMessage));

	public static int TuchuanSpeed = DefType(141, typeof(vtm_speed_sync));

	public static int ServerBaseSyncAck = DefType(142, typeof(ServerBaseSync));

	public static int RuneSyncAck = DefType(143, typeof(AttackRuneStatusSyncData));

	public static int MagazineSyncAck = DefType(144, typeof(MagazineStatusSyncData));

	public static int FirePointSyncAck = DefType(145, typeof(FirePointStatusSyncData));

	public static int GameModeAck = DefType(146, typeof(GameModeSync));

	public static int RobotConnectStatus = DefType(147, typeof(RobotConnectStatusSync));

	public static int ClientStatus = DefType(148, typeof(ClientStatusSync));

	public static int AllClientStatus = DefType(149, typeof(AllClientStatusSync));

	public static int ServerVersionAck = DefType(150, typeof(ServerVersion));

	public static int ICRAResultAck = DefType(151, typeof(ICRAResultSync));

	public static int ServerLogNotify = DefType(152, typeof(ServerLogNotify));

	public static int BaseRobotDevSyncAck = DefType(153, typeof(BaseRobotDevStatusSyncData));

	public static int ServerMapSync = DefType(154, typeof(ServerMapSync));

	public static int AmorLifeNotify = DefType(155, typeof(AmorLifeNotify));

	public static int GroundLightNotify = DefType(156, typeof(GroundLightStatusSyncData));

	public static int GameSysUploadResultNotify = DefType(157, typeof(GameResultUploadToGameSys));

	public static int UpdateSupplyDataSync = DefType(158, typeof(SupplySync));

	public static int SchoolNameToLog = DefType(159, typeof(SchoolNameTolog));

	public static int IslandEnergyDataSync = DefType(160, typeof(IslandEnergyData));

	public static int AILoginReq = DefType(161, typeof(AILoginReq));

	public static int AILogoutReq = DefType(162, typeof(AILogoutReq));

	public static int AICtrlReq = DefType(163, typeof(AICtrlReq));

	public static int AIDataSync = DefType(164, typeof(AIDataSync));

	public static int AIRoboEmer = DefType(165, typeof(AIRoboEmer));

	public static int TechRoboCtrlReq = DefType(166, typeof(TechRoboCtrlReq));

	public static int TechRoboEmer = DefType(167, typeof(TechRoboEmer));

	public static int TechStudentDataSync = DefType(168, typeof(TechStudentDataSyncToClient));

	public static int MessageToServerUI = DefType(169, typeof(ServerUIMessage));

	public static int ConfirmResendOrder = DefType(170, typeof(ConfirmResendOrder));

	public static int RuneSync = DefType(205, typeof(RuneSync));

	public static int RuneControl = DefType(206, typeof(RuneControl));

	public static int RuneNotify = DefType(207, typeof(RuneNotify));

	public static int ElevatorSync = DefType(208, typeof(ElevatorSync));

	public static int ElevatorNotify = DefType(211, typeof(ElevatorNotify));

	public static int AirportSync = DefType(212, typeof(AirportSync));

	public static int SafetySync = DefType(215, typeof(FlycatStatusSync));

	public static int SyncRobotModuleErrorInfo = DefType(217, typeof(RobotModuleErrorInfo));

	public static int StieLightEffect = DefType(218, typeof(SiteLight_Ack_Report));

	public static int LightStatusNotify = DefType(219, typeof(Device_LightEffect_Commond));

	public static int TestTimeDelayClientData = DefType(220, typeof(TestTimeDelayClientData));

	public static int TestTimeDelayClientComplete = DefType(221, typeof(TestTimeDelayClientComplete));

	/// <summary>
	/// TestTimeDelayClientData serves both 220 and 222, so the data and its ack differ only by id.
	/// </summary>
	public static int TestTimeDelayClientDataAck = DefType(222, typeof(TestTimeDelayClientData));

	public static int TestTimeDelayClientRecord = DefType(223, typeof(TestTimeDelayClientRecord));

	public static int CustomControlData = DefType(224, typeof(ClientCustomControlData));

	public static int SundryInfoSync = DefType(225, typeof(SundryInfo));

	public static int RFIDEffect = DefType(226, typeof(RFIDEffectSync));

	public static int RobotHurtValue = DefType(227, typeof(RobotHurtData));

	public static int ScreenHeartTick = DefType(228, typeof(Screen_Heart_Tick));

	public static int SchoolName = DefType(229, typeof(SchoolNameToScreenCap));

	public static int PerformanceSync = DefType(230, typeof(PerformanceSync));

	public static int ShieldData = DefType(231, typeof(SHIELDDATA));

	public static int SiloDevDataSync = DefType(232, typeof(SiloDevStatusSyncData));

	public static int TestModeAck = DefType(233, typeof(TestModeAckData));

	public static int IslandNotify = DefType(234, typeof(IslandNotify));

	public static int RFIDSync = DefType(235, typeof(RFIDSync));

	public static int SiloCtrlReq = DefType(236, typeof(SiloCtrlReq));

	public static int RobotEXPNotify = DefType(237, typeof(RobotExpAddData));

	public static int MotoDoorSyncAck = DefType(238, typeof(MotoDoorDevStatusSyncData));

	public static int CapException = DefType(239, typeof(ExceptionCapData));

	public static int RecoverCardException = DefType(240, typeof(ExceptionRecoverCardData));

	public static int RecoverCardStatus = DefType(241, typeof(RecoverCardStatus));

	public static int FeipoDataSync = DefType(242, typeof(FeipoData));

	/// <summary>
	/// typeof accepts only a type name, so it resolves to the class even though the field beside it
	/// has the same identifier.
	/// </summary>
	public static int S2C_性能体系_Notify_数据 = DefType(243, typeof(S2C_性能体系_Notify_数据));

	public static int C2S_性能体系_Req_设置性能类型 = DefType(244, typeof(C2S_性能体系_Req_设置性能类型));

	public static int S2C_性能体系_Ack_设置性能类型 = DefType(245, typeof(S2C_性能体系_Ack_设置性能类型));

	public static int S2C_中心增益点_Notify_添加血包 = DefType(246, typeof(S2C_中心增益点_Notify_添加血包));

	public static int LineupWarning = DefType(247, typeof(LineupWarning));

	public static int TeamLogoNotify = DefType(248, typeof(S0ProtoTeamLogoNotify));

	public static int KickOffRobotNotify = DefType(249, typeof(KickOffRobotNotify));

	public static int S2C_中心增益点_Notify_状态切换 = DefType(250, typeof(S2C_中心增益点_Notify_状态切换));

	public static int SendEventTileZone = DefType(421, typeof(EventTitleAndZoneNotify));

	public static int ExchangeStateNotify = DefType(440, typeof(ExchangeStateNotify));

	public static int GripperStateNotify = DefType(441, typeof(GripperStateNotify));

	public static int GripperReleasePreNotify = DefType(442, typeof(GripperReleasePreNotify));

	public static int RaderInfoToClient = DefType(443, typeof(RaderInfoToClient));

	public static int MissleInfoNotify = DefType(444, typeof(MissleInfoNotify));

	public static int MapClickInfo = DefType(445, typeof(MapClickInfoNotify));

	public static int MissleOverSpeedNotify = DefType(446, typeof(MissleOverSpeedNotify));

	public static int MineralExchangeNotify = DefType(447, typeof(MineralExchangeNotify));

	public static int MineralInfoSync = DefType(448, typeof(MineralInfoSync));

	public static int C2S_经济系统_Req_兑换子弹 = DefType(474, typeof(C2S_经济系统_Req_兑换子弹));

	public static int S2C_经济系统_Ack_兑换子弹 = DefType(475, typeof(S2C_经济系统_Ack_兑换子弹));

	public static int S2C_经济系统_Notify_数据 = DefType(476, typeof(S2C_经济系统_Notify_数据));

	public static int S2C_设备上电状态_Notify = DefType(477, typeof(S2C_设备上电状态_Notify));

	public static int MissileHitNotify = DefType(478, typeof(MissileHitNotify));

	public static int SiloEnvDoorOpenCloseNotify = DefType(482, typeof(SiloEnvDoorOpenCloseNotify));

	public static int CheckInTimeStampNotify = DefType(483, typeof(CheckInTimeStampNotifyData));

	public static int BuffDataSync = DefType(484, typeof(BuffDataSync));

	public static int ReLoginDataSync = DefType(485, typeof(ReLoginDataSync));

	public static int RFIDNotify = DefType(486, typeof(RFIDNotify));

	public static int OutpostDeviceNotify = DefType(487, typeof(OutpostDeviceStatusSync));

	public static int ExchangeProStateNotify = DefType(488, typeof(ExchangeProState));

	/// <summary>
	/// Ids 51 to 100 are declared after the 400-range block. Each call writes its own index, so
	/// their position in source does not affect lookups.
	/// </summary>
	public static int MagazineReq = DefType(51, typeof(tMagazineUpLinkData));

	public static int MagazineAck = DefType(52, typeof(tMagazineDownLinkData));

	public static int MagazineStatusReq = DefType(53, typeof(tMagazineUpStatus));

	public static int BigAttackBuffAck = DefType(56, typeof(tMainBuffDownLinkData));

	public static int TimeCountAck = DefType(57, typeof(tTimeCounterLinkData));

	public static int BaseRobotDevReq = DefType(58, typeof(baseShellStatus));

	public static int BaseRobotDevCtlCmd = DefType(59, typeof(baseShellControl));

	public static int BigAttackBuffHitReq = DefType(60, typeof(AttackRuneHitReq));

	public static int BigAttackHeartBeat = DefType(61, typeof(HeartBeat));

	public static int GroundLightEffectBlockHouse = DefType(62, typeof(LightEffectBlockHouse));

	public static int BigAttackErrorCode = DefType(63, typeof(ErrorInfo));

	public static int GroundLightEffectRecoverPoint = DefType(64, typeof(LightEffectRecoverPoint));

	public static int GroundLightEffectBaseDevice = DefType(65, typeof(LightEffectBaseDevice));

	public static int GroundLightEffectHeartBeat = DefType(66, typeof(LightEffectHeartBeat));

	public static int SetSupplyStateReq = DefType(67, typeof(SetSupplyStateReq));

	public static int SupplyStateReport = DefType(68, typeof(SupplyReport));

	public static int SupplyReloadReq = DefType(69, typeof(SupplyReloadReq));

	public static int SupplyReloadAck = DefType(70, typeof(SupplyReloadAck));

	public static int SupplyFreedReq = DefType(71, typeof(SupplyFreedReq));

	public static int SupplyFreedAck = DefType(72, typeof(SupplyFreedAck));

	public static int SupplyRestart = DefType(73, typeof(SupplyRestartReq));

	public static int SupplyReset = DefType(74, typeof(SupplyResetReq));

	public static int EnvHeartBeatReq = DefType(75, typeof(Env_Heart_Beat));

	public static int EnvHeartBeatAck = DefType(76, typeof(Env_Heart_Beat_Ack));

	public static int AirPlaneParkingCtrlReq = DefType(80, typeof(AirPlaneParkingControl));

	public static int AirplaneParkingReq = DefType(81, typeof(AirplaneParkingStatus));

	public static int AirplaneParkingSet = DefType(82, typeof(AirplaneParkingAck));

	public static int AirplaneParkingInit = DefType(83, typeof(AirplaneParkingCalib));

	public static int AirplaneParkLedControl = DefType(84, typeof(AirPlaneParkLed));

	public static int Energy2019StateReport = DefType(85, typeof(energy_state_upload_t));

	public static int Energy2019SetArmLight = DefType(86, typeof(energy_set_arm_light));

	public static int Energy2020SetArmRotate = DefType(87, typeof(energy_set_rotate));

	public static int Energy2019ArmorHitUpload = DefType(88, typeof(energy_armor_hit_upload_t));

	public static int ElevatorReport = DefType(89, typeof(ElevatorReport));

	public static int ElevatorControl_All = DefType(90, typeof(ElevatorReq_ControlAll));

	public static int ElevatorControl_Single = DefType(91, typeof(ElevatorReq_ControlSingle));

	public static int Safety_LiftControl = DefType(92, typeof(LiftControlReq));

	public static int Safety_LiftReport = DefType(93, typeof(LiftReport));

	public static int Safety_FlycatControl = DefType(94, typeof(FlycatControlReq));

	public static int Safety_FlycatReport = DefType(95, typeof(FlycatReport));

	public static int Safety_LiftAck = DefType(96, typeof(LiftAck));

	public static int Safety_FlycatAck = DefType(97, typeof(FlycatAck));

	public static int Evengy2019AmorSelfCHeck = DefType(98, typeof(energy_armor_self_check));

	public static int Energy2019LogoRGB = DefType(99, typeof(enery_set_logo_r_light));

	public static int SupplyBulletDataSync = DefType(100, typeof(SupplyBulletData));

	public static int Safety_SetFlycatStatus = DefType(450, typeof(Safety_SetFlycatStatus));

	public static int Safety_FlycatStatus = DefType(451, typeof(Safety_FlycatStatus));

	public static int AirplanePark_SetStatus = DefType(452, typeof(AirplanePark_SetStatus));

	public static int AirplanePark_Status = DefType(453, typeof(AirplanePark_Status));

	public static int SiloDoorCtelCMD = DefType(454, typeof(SiloCtrlDoor));

	public static int SiloStatusReq = DefType(455, typeof(SiloStatus));

	public static int MissileDataReq = DefType(456, typeof(MissleData));

	public static int FaShaJiaStatus = DefType(457, typeof(FaSheJiaStatus));

	public static int Energy2020SetArmRotateAck = DefType(458, typeof(energy_set_rotate_ack));

	public static int ElevatorAck = DefType(459, typeof(ElevatorAck));

	/// <summary>
	/// This ack and those at 461 to 464 and 472 register the primitive byte type instead of a
	/// message class. For example, GetType(460) returns typeof(byte).
	/// </summary>
	public static int BaseRobotDevCtlCmdAck = DefType(460, typeof(byte));

	public static int BaseLightEffectAck = DefType(461, typeof(byte));

	public static int SiloDoorCtelCMDACK = DefType(462, typeof(byte));

	public static int FaShaJiaStatusAck = DefType(463, typeof(byte));

	public static int EnvConnectACK = DefType(464, typeof(byte));

	public static int CMDMotoDoorState = DefType(465, typeof(MotoDoorPush));

	public static int CMDMotoDoorSetReq = DefType(466, typeof(MotoDoorSetReq));

	public static int CMDMotoDoorSetAck = DefType(467, typeof(MotoDoorSetAck));

	public static int Evengy2020SetID = DefType(468, typeof(energy_set_id));

	public static int Evengy2020Reset = DefType(469, typeof(energy_reset));

	/// <summary>
	/// tTimeCounterLinkData is also registered at 57 for TimeCountAck, so both ids resolve to the
	/// same type.
	/// </summary>
	public static int SiloTimeSync = DefType(470, typeof(tTimeCounterLinkData));

	public static int SiloCtrlLed = DefType(471, typeof(siloctrlleddata));

	public static int SiloCtrlLedACK = DefType(472, typeof(byte));

	public static int BaseLightEffect = DefType(473, typeof(BaseLightingEffect));

	public static int SetFlyCatLight = DefType(479, typeof(SetFlyCatLight));

	public static int SetFlyCatLightAck = DefType(480, typeof(SetFlyCatLightAck));

	public static int SetExchangeProPosition = DefType(481, typeof(ExchangeProPosition));

	public static int SetExchangeProCtrCMD = DefType(487, typeof(ExchangeProCtrCMD));

	public static int SetExchangeProCtrCMDAck = DefType(491, typeof(ExchangeProCtrCMDAck));

	public static int ExchangeProRealPosition = DefType(489, typeof(ExchangeProRealPosition));

	public static int ExchangeProLidarInfo = DefType(490, typeof(ExchangeProLidarInfo));

	public static int ExchangeProClearOreRes = DefType(492, typeof(ExchangeProClearOreRes));

	/// <summary>
	/// Ids 1 to 50 and 251 to 281 are declared last but fill the same table. For example,
	/// RobotLoginReq becomes 1, and GetType(1) returns typeof(RobotLoginReq).
	/// </summary>
	public static int RobotLoginReq = DefType(1, typeof(RobotLoginReq));

	public static int RobotLoginAck = DefType(2, typeof(RobotLoginAck));

	public static int RobotStatusReq = DefType(3, typeof(pkg_robot_status_t));

	public static int CustomDataReq = DefType(4, typeof(student_custom));

	public static int WeaponFireReq = DefType(6, typeof(weapon_fire_event_t));

	public static int RobotDataSyncAck = DefType(7, typeof(robots_data_sync));

	public static int RobotControlAck = DefType(8, typeof(CONTROL_CMD_T));

	public static int OnHitReq = DefType(9, typeof(on_hit_event_t));

	public static int OrderServerReq = DefType(10, typeof(order_server_event_t));

	public static int RfidReq = DefType(11, typeof(RobotRfidData2020));

	public static int ConfigTabAck = DefType(12, typeof(RobotInitCfgTab));

	public static int ConfigTabReq = DefType(13, typeof(RobotInitCfgTabReq));

	public static int QueryInfoResult = DefType(14, typeof(QueryRobotInfoResult));

	/// <summary>
	/// Registered with null: QueryInfo still gets 15, but GetType(15) returns null, exactly as for
	/// an unknown id, so a receiver cannot obtain a payload type for it from the table.
	/// </summary>
	public static int QueryInfo = DefType(15, null);

	public static int TechRobotDeviceCtrlAck = DefType(16, typeof(TechSeverToDevice_t));

	public static int TechRobotDeviceUploadReq = DefType(17, typeof(TechDeviceToServer_t));

	public static int TestTimeDelayDownData = DefType(20, typeof(TestTimeDelayDownData));

	public static int TestTimeDelayDownComplete = DefType(21, typeof(TestTimeDelayDownComplete));

	/// <summary>
	/// TestTimeDelayDownData serves both 20 and 22, just as TestTimeDelayUpData serves both 25 and
	/// 27.
	/// </summary>
	public static int TestTimeDelayDownDataAck = DefType(22, typeof(TestTimeDelayDownData));

	public static int TestTimeDelayDownRecord = DefType(23, typeof(TestTimeDelayDownRecord));

	public static int TestTimeDelayUpStart = DefType(24, typeof(TestTimeDelayUpStartAck));

	public static int TestTimeDelayUpData = DefType(25, typeof(TestTimeDelayUpData));

	public static int TestTimeDelayUpRecord = DefType(26, typeof(TestTimeDelayUpRecord));

	public static int TestTimeDelayUpDataAck = DefType(27, typeof(TestTimeDelayUpData));

	public static int RobotResultAck = DefType(28, typeof(RobotResultAck));

	public static int RobotBuffAck = DefType(29, typeof(RobotBuffAck));

	public static int AmorLifeReq = DefType(30, typeof(AmorLife));

	/// <summary>
	/// BaseAmorRestart at 31 and CMD_SYCN_TIME_REQUEST at 34 are also registered with null, while
	/// the reply at 35 carries syncTimeInfo.
	/// </summary>
	public static int BaseAmorRestart = DefType(31, null);

	public static int CMD_SYCN_TIME_REQUEST = DefType(34, null);

	public static int CMD_SYCN_TIME_INFO = DefType(35, typeof(syncTimeInfo));

	public static int CMD_MoudleLifeReq = DefType(36, typeof(RobotMoudleLife));

	public static int Robot_ArmorConfig_data = DefType(37, typeof(RobotArmorConfigData));

	public static int TestTimeDelayEnvData = DefType(38, typeof(TestTimeDelayEnvData));

	public static int TestTimeDelayEnvComplete = DefType(39, typeof(TestTimeDelayEnvComplete));

	public static int TestEnvStick = DefType(40, typeof(TestEnvStickIndex));

	public static int CMD_RobotBuffInfoReq = DefType(41, typeof(RobotBuffInfoReq));

	public static int CMD_RobotBuffInfoAck = DefType(42, typeof(RobotBuffInfoAck));

	public static int CMD_RobotIRCheck = DefType(43, typeof(RobotIRCheckReq));

	public static int CAP_MeasureStartReq = DefType(44, typeof(MeasureStartReq));

	public static int CAP_MeasureStartRsp = DefType(45, typeof(MeasureStartRsp));

	public static int CAP_MeasureStopReq = DefType(46, typeof(MeasureStopReq));

	public static int CAP_MeasureStopRsp = DefType(47, typeof(MeasureStopRsp));

	public static int CAP_PushCAPInfo = DefType(48, typeof(PushCAPInfo));

	public static int CAP_PushCAPRTInfo = DefType(49, typeof(PushCAPRTInfo));

	public static int CAP_PushSensorInfo = DefType(50, typeof(PushSensorInfo));

	public static int CAP_GetCheckCapReq = DefType(251, typeof(GetCheckCapReq));

	public static int CAP_GetCheckCapAck = DefType(252, typeof(GetCheckCapAck));

	public static int NtpServerIpReq = DefType(253, typeof(NtpServerIpReq));

	public static int NtpServerIpAck = DefType(254, typeof(NtpServerIpAck));

	public static int EnvDevicesDescripeReq = DefType(255, typeof(EnvDevicesDescripeReq));

	public static int EnvDevicesDescripeAck = DefType(256, typeof(EnvDevicesDescripeAck));

	public static int IOCtr_State = DefType(257, typeof(IOCtrState));

	public static int IOCtr_CfgSet = DefType(258, typeof(IOCtrCfgSet));

	public static int IOCtr_CfgAck = DefType(259, typeof(IOCtrCfgSetAck));

	public static int IOCtr_SetVal = DefType(260, typeof(IOCtrSetVal));

	public static int IOCtr_SetValAck = DefType(261, typeof(IOCtrSetValAck));

	public static int IOCtr_TriggerUpload = DefType(262, typeof(IOCtrTriggerVal));

	public static int LurkModeSet = DefType(263, typeof(LURK_MODE_SET));

	public static int IOCtr_SetLightsRgbType1 = DefType(264, typeof(IOCtrSetLightsRgbType1));

	public static int IOCtr_SetLightsRgbType1Ack = DefType(265, typeof(IOCtrSetLightsRgbType1Ack));

	public static int IOCtr_SetLightsRgbType2 = DefType(266, typeof(IOCtrSetLightsRgbType2));

	public static int IOCtr_SetLightsRgbType2Ack = DefType(267, typeof(IOCtrSetLightsRgbType2Ack));

	public static int IOCtr_SetRmMotorsCfg = DefType(268, typeof(IOCtrSetRmMotorsCfg));

	public static int IOCtr_SetRmMotorsCfgAck = DefType(269, typeof(IOCtrSetRmMotorsCfgAck));

	public static int IOCtr_SetRmMotorsMoveVal = DefType(270, typeof(IOCtrSetRmMotorsMoveVal));

	public static int IOCtr_RmMotorsStatus = DefType(271, typeof(IOCtrRmMotorsStatus));

	public static int IOCtr_SetActuator = DefType(272, typeof(IOCtrSetActuator));

	public static int IOCtr_SetActuatorAck = DefType(273, typeof(IOCtrSetActuatorAck));

	/// <summary>
	/// This field takes 281 although it is declared between 273 and 274. Declaration order never
	/// changes which slot a call writes.
	/// </summary>
	public static int IOCtr_CfgReq = DefType(281, typeof(IOCtrCfgReq));

	public static int IOCtr_SetLightsRgbType3 = DefType(274, typeof(IOCtrSetLightsRgbType3));

	public static int IOCtr_SetLightsRgbType3Ack = DefType(275, typeof(IOCtrSetLightsRgbType3Ack));

	public static int VTM_Setting = DefType(276, typeof(VTMSettingFull));

	/// <summary>
	/// The request and response at 277 and 278 share flash_timestamp_t, as 279 and 280 share
	/// newheartbeat, so direction is known only from the id.
	/// </summary>
	public static int CMD_MARK_DATE_REQ = DefType(277, typeof(flash_timestamp_t));

	public static int CMD_MARK_DATE_RSP = DefType(278, typeof(flash_timestamp_t));

	public static int NewHeartBeat_Req = DefType(279, typeof(newheartbeat));

	public static int NewHeartBeat_Rsp = DefType(280, typeof(newheartbeat));

	/// <summary>
	/// Ids 32, 33, 111, 112 and 113 all register CommunicationByteData. The type is identical, so
	/// the receiver learns which path a payload took only from its id.
	/// </summary>
	public static int ServerToExt = DefType(32, typeof(CommunicationByteData));

	public static int ExtToServer = DefType(33, typeof(CommunicationByteData));

	public static int ServerToClient = DefType(111, typeof(CommunicationByteData));

	public static int ClientToServer = DefType(112, typeof(CommunicationByteData));

	public static int StudentPCToClient = DefType(113, typeof(CommunicationByteData));

	public static int CommunicationTest = DefType(114, typeof(CommunicationTest));

	public static int CommunicationReport = DefType(115, typeof(CommunicationReport));
}
