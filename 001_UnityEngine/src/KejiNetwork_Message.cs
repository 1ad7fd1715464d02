/*
 * Message bodies exchanged over the network, each a class with sequential layout and Pack = 1, so
 * fields are marshaled in declaration order with no padding and the managed class maps byte for
 * byte onto a packet body. S0ProtoDef pairs these classes with protocol ids, for example
 * ClientLoginReq with 101 and ServerSync with 121. The two plain constant classes give names to
 * login result codes and to GM command words.
 */
using System.Runtime.InteropServices;

public class ClientLoginResult
{
	public const int LOGIN_OK = 0;

	public const int LOGIN_ALREADY_EXISTS = 1;

	public const int LOGIN_PERMISSION_DENIED = 2;
}
/// <summary>
/// With Pack = 1 this body is 22 bytes: 16 inline name bytes, a 4-byte version, then two
/// single-byte ids.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ClientLoginReq
{
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
	public byte[] client_name;

	public uint client_version;

	public byte teamid;

	public byte user_id;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ClientLoginAck
{
	public uint result;
}
/// <summary>
/// Registered as id 103. The body is one length byte followed by a 128-byte command buffer, 129
/// bytes in all. The marshaler writes the whole buffer whatever len holds.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class GameMangerCommand
{
	public byte len;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
	public byte[] cmd;
}
public class GM_COMMAND
{
	public const string GM_CMD_STARTGAME = "STARTGAME";

	public const string GM_CMD_RESETGAME = "RESETGAME";

	public const string GM_CMD_SELFCHECK = "SELFCHECK";

	public const string GM_CMD_PREPAREGAME = "PREPAREGAME";

	public const string GM_CMD_RESETALLROBOTS = "RESETALLROBOTS";

	public const string GM_CMD_KILLALLROBOTS = "KILLALLROBOTS";

	public const string GM_CMD_WIN = "WIN";

	public const string GM_CMD_WARNING = "WARNING";

	public const string GM_CMD_PENALTY = "PENALTY";

	public const string GM_CMD_ADDBUFF = "ADDBUFF";

	public const string GM_CMD_REMOVEBUFF = "REMOVEBUFF";

	public const string GM_CMD_REMOVEALLBUFF = "REMOVEALLBUFF";
}
/// <summary>
/// Count bytes precede their slot bytes, such as rfidNum before rfid0 and rfid1, or strikeNum
/// before strike0 to strike9. All of them follow the 4-byte robotId with no padding, and the
/// trailing error_code is laid out by its own type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotModuleErrorInfo
{
	public int robotId;

	public byte powerNum;

	public byte power;

	public byte rfidNum;

	public byte rfid0;

	public byte rfid1;

	public byte bloodNum;

	public byte blood0;

	public byte blood1;

	public byte blood2;

	public byte ishasExShooter;

	public byte samllShooterDetectNum;

	public byte samllshooterDetect0;

	public byte samllshooterDetect1;

	public byte bigShooterDetectNum;

	public byte bigshooterDetect;

	public byte uwbNum;

	public byte uwb;

	public byte strikeNum;

	public byte strike0;

	public byte strike1;

	public byte strike2;

	public byte strike3;

	public byte strike4;

	public byte strike5;

	public byte strike6;

	public byte strike7;

	public byte strike8;

	public byte strike9;

	public byte cameraNum;

	public byte camera;

	public byte capNum;

	public byte cap;

	public module_errorcode error_code;
}
/// <summary>
/// Three 4-byte floats open the body, followed by exactly 2 TeamInfo and 22 RobotSyncData elements
/// inline, as fixed by SizeConst.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerSync
{
	public float passTime;

	public float leftTime;

	public float 中心增益点冷却时间;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	public TeamInfo[] teaminfo;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
	public RobotSyncData[] robotsSyncData;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerBaseSync
{
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
	public RobotBaseDataSync[] robotsBaseSyncData;
}
/// <summary>
/// The body is 262 bytes: two id bytes, a 4-byte enum value and a 256-byte parameter buffer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ShowMessage
{
	public byte teamid;

	public byte msg_type;

	public uint msg_enum;

	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
	public byte[] msg_params;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ClientHeartBeatData
{
	public byte clientid;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ClientHeartBeatDataAck
{
	public byte clientid;
}
/// <summary>
/// Pack = 1 puts the three ints right after the three bytes, at offsets 3, 7 and 11, giving 15
/// bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class HitNotify
{
	public byte robotId;

	public byte onHitType;

	public byte armorNumber;

	public int hpReduce;

	public int hpCurr;

	public int hpMax;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class first_blood
{
	public byte diedRobotID;

	public byte smoteRobotID;
}
/// <summary>
/// Without padding the float starts at offset 1, unaligned, and the whole body is 5 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OverLimitNotify
{
	public byte type;

	public float value;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class BuffNotify
{
	public byte excute;

	public byte buffid;

	public byte robotUserid;
}
