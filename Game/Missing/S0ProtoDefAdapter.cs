// S0ProtoDef ids the robot adapter (004) uses that S0ProtoDef.cs does not define. No file gives their values: 493 up are chosen, distinct.
// Where the adapter's handler reads the body, the line names its struct: the adapter declares it (Game cannot reference it), so GetTypeName gives the name and the adapter's decoder looks it up (in the adapter, else in Game); the type stays null.
public static partial class S0ProtoDef
{
	/// <summary>
	/// Names by proto id, null until the first DefTypeName call creates it with MAX_PROTOID slots;
	/// a slot stays null for an id given no name.
	/// </summary>
	private static string[] typeNameArr;

	/// <summary>
	/// GetTypeName(495) gives "RobotArmorLife"; an id below zero or at or above MAX_PROTOID, an id
	/// with no name, or any id before the array exists gives null, so a caller has to treat null as
	/// "no struct name known".
	/// </summary>
	public static string GetTypeName(int id)
	{
		// The range check comes before the ?. so an id past the array's end never indexes it.
		return id >= 0 && id < MAX_PROTOID ? typeNameArr?[id] : null;
	}

	/// <summary>
	/// Runs from the static field initializers below, one after another; the ??= makes whichever
	/// call comes first create the array, since typeNameArr has no initializer of its own. An id
	/// outside 0..MAX_PROTOID-1 throws IndexOutOfRangeException while the class initializes, so the
	/// whole S0ProtoDef type would fail to load.
	/// </summary>
	private static int DefTypeName(int id, string name)
	{
		(typeNameArr ??= new string[MAX_PROTOID])[id] = name;
		// Handing the id back lets one initializer both record the name and set the id field, as
		// in ArmorLifeNewResult = DefTypeName(495, ...), which stores 495.
		return id;
	}

	// The adapter reads BaseRobotDevReq's body as its baseStatus (BaseRobotDevStatus), not as the baseShellStatus S0ProtoDef.cs registers.
	private static int BaseRobotDevReqAdapterType = DefTypeName(58, "BaseRobotDevStatus");

	/// <summary>
	/// Ids here run 493 to 560, one per field in order with none repeated; a new id goes on at 561
	/// and must stay below MAX_PROTOID. Fields set through DefType(..., null) get no name in this
	/// file, so GetTypeName returns null for them.
	/// </summary>
	public static int ArmorHitedLightSetting = DefType(493, null);
	public static int ArmorLifeNewReq = DefType(494, null);
	/// <summary>
	/// The name is the struct the adapter decodes into, not the field's name: id 495 maps to
	/// "RobotArmorLife".
	/// </summary>
	public static int ArmorLifeNewResult = DefTypeName(495, "RobotArmorLife");
	public static int ArmorLightInfoWatch = DefTypeName(496, "ArmorLightInfoWatch");
	public static int BaseRobotDartTargetCtrl = DefType(497, null);
	public static int BaseRobotDartTargetCtrlAck = DefTypeName(498, "baseDartTargetControlAck");
	public static int BrirerelMcExchangesMatchModeSetRsp = DefType(499, null);
	public static int BrirerelMcSetExchangesMatchMatchfreq = DefType(500, null);
	public static int BrirerelMcSetExchangesMatchMatchfreqRsp = DefType(501, null);
	public static int BrirerelMcSetExchangesMatchModeSetReq = DefType(502, null);
	public static int BrirerelVTM24Setting = DefType(503, null);
	/// <summary>
	/// Names are matched as written, so snake-case names such as this one must keep their exact
	/// spelling for the decoder's lookup.
	/// </summary>
	public static int BrirerelVTM24SettingRsp = DefTypeName(504, "brirerel_mc_camera2024_cfg_table_set_rsp");
	public static int CAP_ClearEnergyValue = DefType(505, null);
	public static int CAP_SensorTotalEnergy = DefTypeName(506, "SensorTotalEnergy");
	public static int CameraCountryReq = DefType(507, null);
	public static int CameraCountryRsp = DefTypeName(508, "brirerel_vt_get_camera_country_rsp");
	public static int CameraInfoPush = DefTypeName(509, "CameraInfoPush");
	public static int CameraMajorVersionReq = DefType(510, null);
	public static int CameraMajorVersionRsq = DefTypeName(511, "brirerel_vt_get_camera_major_version_get_rsp");
	public static int CameraVersionReq = DefType(512, null);
	public static int CameraVersionRsp = DefTypeName(513, "brirerel_vt_get_camera_version_rsp");
	public static int CheckInTimeStampWrite = DefType(514, null);
	public static int DartInfoToSiloEnv = DefType(515, null);
	public static int DartTargetActionFeedBack = DefTypeName(516, "baseDartTargetActionFeedBack");
	public static int DeviceHMSCommonData = DefTypeName(517, "DeviceHMSCommonData");
	public static int EenrgyAngleReport = DefTypeName(518, "energy_angle_report");
	public static int EenrgyTestModeSet = DefType(519, null);
	public static int EvengyArmorLife = DefType(520, null);
	public static int EvengyArmorLifeAck = DefTypeName(521, "energy_armor_life_ack");
	public static int ExchangeProErrorCodeInfo = DefTypeName(522, "ExchangeProErrorInfo");
	public static int ExchangeProSetArmSpeed = DefType(523, null);
	public static int ExchangeProSetArmSpeedAck = DefTypeName(524, "ExchangeProSetArmRunSpeedAck");
	public static int IRArmorLightCtrl = DefType(525, null);
	public static int IRArmorSelfCheck = DefType(526, null);
	public static int IRArmorSelfCheckAck = DefTypeName(527, "IRArmorSelfCheckAck");
	public static int LaserDetectRecvLightSetting = DefType(528, null);
	public static int LaserDetectRecvLightStatus = DefTypeName(529, "LaserDetectRecvLightStatus");
	public static int LaserDetectSetting = DefType(530, null);
	public static int LaserDetectStatus = DefTypeName(531, "LaserDetectStatus");
	public static int NtpTimeAck = DefType(532, null);
	/// <summary>
	/// Here the Req gets a struct name and the Ack (532) does not, so which side of a pair has a
	/// name is set per field, not by a rule.
	/// </summary>
	public static int NtpTimeReq = DefTypeName(533, "NtpTimeReq");
	public static int OutPostArmorResetAck = DefTypeName(534, "OutPostArmorResetAck");
	public static int OutPostArmorResetFinish = DefTypeName(535, "OutPostArmorResetFinish");
	public static int OutPostArmorResetReq = DefType(536, null);
	public static int OutPostStatus = DefTypeName(537, "OutPostStatus");
	public static int RadarRadioCtrl = DefType(538, null);
	public static int RadarRadioStatus = DefTypeName(539, "RadarRadioStatus");
	public static int RobotChargeData = DefTypeName(540, "RobotChargeData");
	public static int RobotChassisEnergySegmentData = DefTypeName(541, "RobotChassisEnergySegmentData");
	public static int RobotLoginType = DefTypeName(542, "RobotLoginType");
	public static int RobotNetworkStatus_Req = DefType(543, null);
	public static int RobotNetworkStatus_Rsp = DefTypeName(544, "RobotNetworkStatus");
	public static int RobotSNCodes_Req = DefType(545, null);
	public static int RobotSNCodes_Rsp = DefTypeName(546, "RobotSNCodes");
	public static int Server2RadarRadioAllData = DefType(547, null);
	public static int SiloEnvCamerasInfo = DefTypeName(548, "SiloEnvCamerasInfo");
	public static int StudentSerialPortInfos = DefTypeName(549, "StudentSerialPortInfos");
	public static int TechCoreCtrCMD = DefType(550, null);
	public static int TechCoreCtrCMDAck = DefTypeName(551, "TechCoreCtrCMDAck");
	public static int TechCoreDockingDeviceCtrl = DefType(552, null);
	public static int TechCoreDockingDeviceMagnetCtrl = DefType(553, null);
	public static int TechCoreDockingDeviceState = DefTypeName(554, "TechCoreDockingDeviceState");
	public static int TechCoreErrorInfo = DefTypeName(555, "TechCoreErrorInfo");
	public static int TechCorePosition = DefType(556, null);
	public static int TechCoreRealPosition = DefTypeName(557, "TechCoreRealPosition");
	public static int TechCoreSetArmRunSpeed = DefType(558, null);
	public static int TechCoreSetArmRunSpeedAck = DefTypeName(559, "TechCoreSetArmRunSpeedAck");
	public static int TechCoreSetLightEffect = DefType(560, null);
}
