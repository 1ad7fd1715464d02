/*
 * Constant codes used across the program for hits, penalties, deaths, game phases, robot and
 * device types, teams, winners, buffs, rune states and supply faults, grouped into holder classes
 * with no behaviour. Only GameProgressType and RobotType add lookup tables keyed by their own
 * codes. Several groups reuse the same numbers for related states, so a value keeps its meaning
 * when it moves from one set to another.
 */
using UnityEngine;

public class HitType
{
	public const int Hit_17mm = 1;

	public const int Hit_42mm = 2;

	public const int Hit_Crash = 3;

	public const int Hit_Missile = 4;

	public const int Hit_ShootSpeed = 5;

	public const int Hit_ShootHeat = 6;

	public const int Hit_ChassisPower = 7;

	public const int Hit_ModuleOffline = 8;

	public const int Hit_RobotOffline = 9;

	public const int Hit_Warning = 10;

	public const int Hit_Penalty = 11;

	public const int Hit_GMEndGame = 12;

	/// <summary>
	/// Hit_Max sits one past the last hit code, Hit_GMEndGame = 12, so it can size an array indexed
	/// directly by hit code.
	/// </summary>
	public const int Hit_Max = 13;
}

/// <summary>
/// Punish codes are not in numeric order and leave gaps: SERVER_KILL is 4, and 9 is unused between
/// OVER_SPEED = 8 and MODULE_OFFLINE = 10.
/// </summary>
public class PunishType
{
	public const int WARNING = 5;

	public const int OVER_POWER = 6;

	public const int OVER_FREQ = 7;

	public const int OVER_SPEED = 8;

	public const int MODULE_OFFLINE = 10;

	public const int WIFI_OFFLINE = 11;

	public const int SERVER_KILL = 4;
}

public class DeathType
{
	public const int HIT_BULLET = 1;

	public const int HIT_GOLF = 2;

	public const int HIT_CRASH = 3;

	public const int HIT_MISSILE = 4;

	public const int OVER_POWER = 5;

	public const int OVER_SPEED = 6;

	public const int OVER_HEAT = 7;

	public const int MODULE_OFFLINE = 8;

	public const int WIFI_OFFLINE = 9;

	public const int SERVER_KILL = 10;

	/// <summary>
	/// MAx is one past SERVER_KILL = 10, the highest death code.
	/// </summary>
	public const int MAx = 11;
}

public class WarningLevel
{
	public const int LEVEL_ONE = 1;

	public const int LEVEL_TWO = 2;

	public const int LEVEL_THREE = 3;
}

public class GameProgressType
{
	public const int FREE = 1;

	public const int PREPARE = 2;

	public const int SELFCHECK = 3;

	public const int FREEZE = 4;

	public const int BATTLE = 5;

	public const int BATTLE_VALIDATE = 6;

	public const int BATTLE_CONFIRM = 7;

	public const int PAUSE = 8;

	/// <summary>
	/// Indexed by the progress codes above, with entry 0 as filler for no progress.
	/// Description[BATTLE], with BATTLE = 5, gives the sixth string, and the nine entries cover 0
	/// through PAUSE = 8.
	/// </summary>
	public static string[] Description = new string[]
	{
		"无",
		"未开始",
		"3min倒计时",
		"20s自检",
		"5s倒计时",
		"对战",
		"比赛结算",
		"比赛确认",
		"比赛暂停"
	};
}

public class RobotType
{
	/// <summary>
	/// Names exist only for codes 1 to 8, 35, 36, 37, 40 and 128. Reading the indexer with any
	/// other code, such as SERVERUI = 64, throws KeyNotFoundException, so use TryGetValue for other
	/// codes.
	/// </summary>
	public static System.Collections.Generic.Dictionary<byte, string> RobotTypeName = new System.Collections.Generic.Dictionary<byte, string>
	{
		{
			1,
			"步兵"
		},
		{
			2,
			"英雄"
		},
		{
			3,
			"工程"
		},
		{
			4,
			"哨兵"
		},
		{
			5,
			"空中"
		},
		{
			6,
			"飞镖"
		},
		{
			7,
			"雷达"
		},
		{
			8,
			"前哨站"
		},
		{
			35,
			"补给站"
		},
		{
			36,
			"升降机"
		},
		{
			37,
			"能量机关"
		},
		{
			40,
			"飞猫"
		},
		{
			128,
			"基地"
		}
	};

	public const byte INVALID = 0;

	public const byte INFANTRY = 1;

	public const byte HERO = 2;

	public const byte SAPPER = 3;

	public const byte GUARD = 4;

	public const byte AIRPLANE = 5;

	public const byte MISSILE_LAUNCHER = 6;

	public const byte RADAR = 7;

	public const byte OUTPOST = 8;

	public const byte SUPPLY = 35;

	public const byte ISLAND = 36;

	public const byte MAIN_BUFF = 37;

	public const byte AIRPORT = 38;

	public const byte LIFT = 39;

	public const byte FLYCAT = 40;

	public const byte SUPPLYSCREEN = 41;

	public const byte FIREPOINT = 52;

	public const byte TIMNECOUNT = 53;

	public const byte GROUNDLIGHTEFFECT = 54;

	public const byte SERVERUI = 64;

	public const byte PCCLIENT = 80;

	public const byte BASESTATION = 128;

	/// <summary>
	/// These two take the top byte values, above every concrete type code.
	/// </summary>
	public const byte ROBOT_BUT_BASE = 254;

	public const byte ROBOT_TYPE_ALL = 255;
}

public class DeviceType
{
	public const byte MAIN_CONTROLLER = 1;

	public const byte STRIKE_SENSOR = 2;

	public const byte SPEED_CHECKER = 3;

	public const byte RFID = 4;

	public const byte BLOOD_BAR = 5;

	public const byte CAMERA = 6;

	public const byte VIDEO_TRANSFER = 7;

	public const byte WIRELESS_LINK = 8;

	public const byte MOTOR_DRIVER = 9;

	public const byte ROBOT_CONTROL = 10;

	public const byte BLOOD_POOL = 11;

	public const byte TRAP = 12;

	public const byte AIRCRAFT_TRIGGER = 13;

	public const byte UWB = 14;

	public const byte POWERMGR = 15;

	/// <summary>
	/// BASEROBOT_MODULE = 147 and PC = 128 sit outside the 1 to 15 run, and ALL takes the top byte
	/// value.
	/// </summary>
	public const byte BASEROBOT_MODULE = 147;

	public const byte PC = 128;

	public const byte ALL = 255;

	// Ids after here: used by the robot adapter (004), which uses a newer protocol; their values are chosen.
	public const byte dart_aero = 16;

	public const byte gun_aero = 17;

	public const byte dart_alive = 18;
}

public class GameWinType
{
	public const int WINNER_RED = 1;

	public const int WINNER_BLUE = 2;

	public const int Tie = 3;
}

public class WinMode
{
	public const int BASEBLOOD = 1;

	public const int ALLROBOTBLOOD = 2;

	public const int ROBOTALIVENUMBER = 3;
}

public class GameModeType
{
	public const string STANDARD_MODE = "STANDARD_MODE";

	public const string ICRA_MODE = "ICRA_MODE";

	public const string TECH_CHANLLENGE_MODE = "TECH_CHANLLENGE_MODE";

	public const string STUDENT_MODE = "STUDENT_MODE";

	public const string USER_A_MODE = "USER_A_MODE";

	public const string USER_B_MODE = "USER_B_MODE";

	public const string Individual_MODE = "Individual_MODE";

	/// <summary>
	/// This value differs from its identifier, so code matching a mode string must compare against
	/// the constant's value.
	/// </summary>
	public const string Miner_MODE = "S0Scene2022_RMUT_Engineer";
}

/// <summary>
/// NOT_JOIN_BATTLE is negative, so the status must be held in a signed type.
/// </summary>
public class RobotStatusType
{
	public const int NOT_JOIN_BATTLE = -1;

	public const int DEATH = 0;

	public const int ALIVE = 1;
}

public class ClientStatus
{
	public const int ONLINE = 1;

	public const int OFFLINE = 0;
}

/// <summary>
/// Buff ids run contiguously from 1 to 25, with no zero entry.
/// </summary>
public class BuffID
{
	public const int BuffID_AddHPStatVal_LV1 = 1;

	public const int BuffID_AddHPStatVal_LV2 = 2;

	public const int BuffID_AddHPStatPCT_LV1 = 3;

	public const int BuffID_AddHPStatPCT_LV2 = 4;

	public const int BuffID_AddHPStatPCT_LV3 = 5;

	public const int BuffID_AddHPContVal_LV1 = 6;

	public const int BuffID_AddHPContVal_LV2 = 7;

	public const int BuffID_AddHPContPCT_LV1 = 8;

	public const int BuffID_AddHPContPCT_LV2 = 9;

	public const int BuffID_SubADPCT_LV1 = 10;

	public const int BuffID_SubADPCT_LV2 = 11;

	public const int BuffID_SubADPCT_LV3 = 12;

	public const int BuffID_SubADPCT_LV4 = 13;

	public const int BuffID_InCincibilityForever = 14;

	public const int BuffID_SubDefendence_LV1 = 15;

	public const int BuffID_SubDefendence_LV2 = 16;

	public const int BuffID_AccCoolRatePCT = 17;

	public const int BuffID_Giddy = 18;

	public const int BuffID_DeathDuration = 19;

	public const int BuffID_InCincibilityInTime = 20;

	public const int BuffID_RestorePCT = 21;

	public const int BuffID_SubADPCT_BaseNoGuard = 22;

	public const int BuffID_SubADPCT_BaseWithGuard = 23;

	public const int BuffID_SmallRune = 24;

	public const int BuffID_BigRune = 25;
}

public class BuffExcuteType
{
	public const int ADD_BUFF = 1;

	public const int REMOVE_BUFF = 2;

	public const int CLR_BUFF = 3;
}

/// <summary>
/// Colours are packed as 0xRRGGBB: Red 16711680 is 0xFF0000 and Blue 255 is 0x0000FF. Each Half
/// variant uses 0x7F where the full colour has 0xFF, so HalfRed 8323072 is 0x7F0000.
/// </summary>
public class EnergyRune_LightColor
{
	public static uint Black = 0U;

	public static uint White = 16777215U;

	public static uint HalfWhite = 8355711U;

	public static uint Red = 16711680U;

	public static uint HalfRed = 8323072U;

	public static uint Blue = 255U;

	public static uint HalfBlue = 127U;

	public static uint Orange = 9375744U;

	public static uint Cyan = 8211U;
}

/// <summary>
/// Each big state is its small state plus 4, so a state equals the ATTACKRUNE_TYPE value times 4
/// plus the phase: Big_Available = 1 * 4 + 1 = 5.
/// </summary>
public class AttackRuneLogicState
{
	public const byte Small_Disable = 0;

	public const byte Small_Available = 1;

	public const byte Small_Activating = 2;

	public const byte Small_Achieved = 3;

	public const byte Big_Disable = 4;

	public const byte Big_Available = 5;

	public const byte Big_Activating = 6;

	public const byte Big_Achieved = 7;
}

public class ATTACKRUNE_TYPE
{
	public const byte SmallRune = 0;

	public const byte BigRune = 1;
}

public class AirportType
{
	public const byte NoPlane = 0;

	public const byte HavePlane = 1;
}

/// <summary>
/// Team ids start at 0 while GameWinType starts at 1, so WINNER_RED = TeamRed + 1 and WINNER_BLUE =
/// TeamBlue + 1. Tie = 3 matches no team.
/// </summary>
public class TeamIDType
{
	public const byte TeamRed = 0;

	public const byte TeamBlue = 1;

	public const byte TeamNeutral = 2;
}

/// <summary>
/// Reliving, CanRelive, DeathInterval and DeathByServerKill share 5, 6, 7 and 10 with uiReliving,
/// uiCanRelive, uiDeathResult and uiDeathByServerKill in UIExceptionType, so one value names the
/// matching state in both sets.
/// </summary>
public class RobotDeathType
{
	public const int Normal = 0;

	public const int Reliving = 5;

	public const int CanRelive = 6;

	public const int DeathInterval = 7;

	public const int DeathByServerKill = 10;
}

public class UIExceptionType
{
	public const int uiNormal = 0;

	public const int uiBatteryWeak = 1;

	public const int uiWifiWeak = 2;

	public const int uiModuleOffline = 3;

	public const int uiWifiOffline = 4;

	public const int uiReliving = 5;

	public const int uiCanRelive = 6;

	public const int uiDeathResult = 7;

	public const int uiDeathByServerKill = 10;
}

public class UIRobotBkImgType
{
	public const int uiRbNoJoin = 1;

	public const int uiRbSurvivalJoin = 2;

	public const int uiRbDeadJoin = 3;
}

/// <summary>
/// None is 0 in both supply classes, so a zeroed field reads as no failure.
/// </summary>
public class SupplyFailType
{
	public const byte None = 0;

	public const byte Warning = 1;

	public const byte Error = 2;
}

public class SupplyErrorCodeType
{
	public const byte None = 0;

	public const byte BulletGear0 = 1;

	public const byte BulletGear1 = 2;

	public const byte Loadselector0 = 3;

	public const byte Box0 = 4;

	public const byte Box1 = 5;

	public const byte Box2 = 6;

	public const byte Relase = 7;

	public const byte Scales = 8;
}
