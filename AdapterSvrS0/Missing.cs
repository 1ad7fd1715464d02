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


// Namespaces 002's GameDataAndProto.cs names in `using` lines but no file here declares; they hold no types.
namespace RMServer.DrawTools { }
namespace RMServer.Helper { }
namespace RMServer.HttpHelper { }
namespace RMServer.Log { }
namespace RMServer.RMServerObject { }
