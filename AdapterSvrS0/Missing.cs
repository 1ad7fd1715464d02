/*
 * Types S0RobotTranslator uses that no file declares, written from its calls: the camera
 * major-version request/reply and the Redis writer of the adapter (002's NetworkingInitHandler
 * is not built here; only its RedisSet is called).
 */
// The adapter reads a base status report as baseStatus: 001's BaseRobotDevStatus, same fields.
global using baseStatus = global::BaseRobotDevStatus;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.InteropServices;
using StackExchange.Redis;

/// <summary>Camera major-version query to the robot: carries no data.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct brirerel_vt_get_camera_major_version_get_req
{
}

/// <summary>The robot's reply: the camera protocol's major version, in the robot's byte order.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct brirerel_vt_get_camera_major_version_get_rsp
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public byte[] major_version;
}

/// <summary>Server message 10284: the camera major version.</summary>
public class S1BattleProto2024CameraMajorVersionRsq : S1ProtoBase
{
    public List<byte> MajorVersion = new List<byte>();

    public override void Pack(ByteBuffer buffer)
    {
        foreach (byte b in MajorVersion)
            buffer.WriteByte(b);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        MajorVersion.Clear();
        for (int i = 0; i < 4; i++)
            MajorVersion.Add(buffer.ReadByte());
        return this;
    }

    public override int GetSize() => 4;
}

/// <summary>The adapter's Redis writer: RedisSet stores key/val in the hash named by the RedisHash setting, at RedisAddr.</summary>
public class NetworkingInitHandler
{
    private readonly ConnectionMultiplexer redis_connection;

    public NetworkingInitHandler()
    {
        redis_connection = ConnectionMultiplexer.Connect(ConfigurationManager.AppSettings["RedisAddr"]);
    }

    public void RedisSet(string key, string val)
    {
        redis_connection.GetDatabase().HashSet(ConfigurationManager.AppSettings["RedisHash"], key, val);
    }
}

/// <summary>Unit type of an S0 header's robot/sender. No file gives the values: these are chosen, distinct, clear of 1 (the server as sender) and 6 (the camera as receiver) that the code sends.</summary>
public enum E_S0_Unit_Type : byte
{
    hero = 0x10,
    engineer,
    sentry,
    general_sentry,
    uav,
    dart,
    radar,
    air_drop_control,
    decision_maker,
    gpc,
    lighting,
    command_exhange,
    supply,
    mech,
    power_management,
    vision_measurement,
    artificial_intelligence_challenge_dart_launch_device,
}

/// <summary>Referee command ids of the student data a robot relays (CommunicationByteData.cmd), as 002's StuComEventID (StuCom.cs, not built here) gives them: 0x0301 interaction, 0x0305 radar data, 0x0307 sentry path plan, 0x0308 custom message.</summary>
public enum StuCommunicationCmd : ushort
{
    SubstanceInteraction = 0x0301,
    RadarMarkPositionInfo = 0x0305,
    RobotPathPlanInfo = 0x0307,
    ClientRobotCustomMessage = 0x0308,
}

/// <summary>Sub-command ids (Communication.dataid) inside 0x0301: 002's StuComEventID SUBCMD_GUARD_AUTO_DECISION / SUBCMD_RADAR_AUTO_DECISION.</summary>
public enum StuCommunicationSubCmd : ushort
{
    GuardDecision = 0x0120,
    RadarDecision = 0x0121,
}

/// <summary>Robot type of an S0 header (m_s0_type) the adapter relays to. No file gives the value: 128 is chosen from the name.</summary>
public enum ProtoType : byte
{
    cid128Robot = 128,
}

// Namespaces 002's GameDataAndProto.cs names in `using` lines but no file here declares; they hold no types.
namespace RMServer.DrawTools { }
namespace RMServer.Helper { }
namespace RMServer.HttpHelper { }
namespace RMServer.Log { }
namespace RMServer.RMServerObject { }

/// <summary>Server message ids the adapter sends under these names: the same messages' ids in 001's enumS1BattleProtoID.</summary>
public static class S1BattleProtoCmd
{
    public const int UNINTEL_S1_CMD_ENERGY2019ARMORHITUPLOAD = (int)enumS1BattleProtoID.ID_S1BattleProto2022Energy2019ArmorHitUpload;
    public const int UNINTEL_S1_CMD_ENERGYARMORLIFEACK = (int)enumS1BattleProtoID.ID_S1BattleProto2022EnergyArmorLifeAck;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_BASE_STATUS = (int)enumS1BattleProtoID.ID_S1BattleProto2022BaseStatus;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_IOCTRSETRMMOTORSCFGACK = (int)enumS1BattleProtoID.ID_S1BattleProto2022_IOCtrSetRmMotorsCfgAck;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_IOCTRTRIGGERVAL = (int)enumS1BattleProtoID.ID_S1BattleProto2022IOCtrTriggerVal;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_QUERY_ROBOT_INFO_RESULT = (int)enumS1BattleProtoID.ID_S1BattleProto2022QueryRobotInfoResult;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_ROBOT_IR_CHECK_REQ = (int)enumS1BattleProtoID.ID_S1BattleProto2022RobotIRCheckReq;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_ROBOT_NTP_IP_REQ = (int)enumS1BattleProtoID.ID_S1BattleProto2022RobotNtpServerIpReq;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_SILOSTATUS = (int)enumS1BattleProtoID.ID_S1BattleProto2022_SiloEnvStatus;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_STU_COMMUNICATION_BYTEDATA = (int)enumS1BattleProtoID.ID_S1BattleProto2022StuCommunicationByteData;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_STU_GUARD_DECISION = (int)enumS1BattleProtoID.ID_S1BattleProto2022StuGuardDecision;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_STU_RADAR_DECISION = (int)enumS1BattleProtoID.ID_S1BattleProto2022StuRadarDecision;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_STU_RADAR_MARK_POSITION_INFO = (int)enumS1BattleProtoID.ID_S1BattleProto2022StuRadarMarkPositionInfo;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_SUPPLY_FREED_ACK = (int)enumS1BattleProtoID.ID_S1BattleProto2022SupplyFreedAck;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_SUPPLY_RELOAD_ACK = (int)enumS1BattleProtoID.ID_S1BattleProto2022SupplyReloadAck;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2022_SUPPLY_REPORT = (int)enumS1BattleProtoID.ID_S1BattleProto2022SupplyReport;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2023_CLIENT_ROBOT_CUSTOM_MESSAGE = (int)enumS1BattleProtoID.ID_S1BattleProto2023ClientRobotCustomMessage;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2023_CLIENT_ROBOT_PATH_PLAN_INFO = (int)enumS1BattleProtoID.ID_S1BattleProto2023ClientRobotPathPlanInfo;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2023_ENERGY_ANGLE_REPORT = (int)enumS1BattleProtoID.ID_S1BattleProto2023EnergyAngleReport;
    public const int UNINTEL_S1_CMD_S1BATTLE_PROTO2023_IR_ARMOR_SELF_CHECK_ACK = (int)enumS1BattleProtoID.ID_S1BattleProto2023IRArmorSelfCheckAck;
    public const int UNINTEL_S1_CMD_S1_BATTLE_V1_PROTO2022_FLY_CAT_STATUS = (int)enumS1BattleProtoID.ID_S1BattleProto2022FlyCatStatus;
    public const int UNINTEL_S1_CMD_S1_BATTLE_V1_PROTO2022_SET_FLY_CAT_LIGHT_ACK = (int)enumS1BattleProtoID.ID_S1BattleProto2022SetFlyCatLightAck;
    public const int UNINTEL_S1_CMD_S1_BATTLE_V1_PROTO2022_SET_FLY_CAT_STATUS_ACK = (int)enumS1BattleProtoID.ID_S1BattleProto2022SetFlyCatStatusAck;
}
