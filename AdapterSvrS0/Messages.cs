/*
 * Robot structs and server messages S0RobotTranslator uses that no file declares, written from its
 * reads and writes (field widths from how the values are used; no file gives the wire layout).
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

/// <summary>
/// Marshalled in declaration order with no padding (Pack = 1), so the struct is four ints, 16
/// bytes. S1BattleProto2023RobotArmorHitedLightSetting carries the same four values in the same
/// order and adds ModuleType and ModuleID after them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ArmorHitedLightSetting
{
    public int serverControll;
    public int setSmallAttack;
    public int setGolfAttack;
    public int setCollisionAttack;
}

/// <summary>
/// Nine ints, 36 bytes with no padding. S1BattleProto2024ArmorLightInfoWatch packs the same nine
/// values in this order, so the two match position for position only while neither one is
/// reordered.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ArmorLightInfoWatch
{
    public int server_lightmask;
    public int robot_lightmask;
    public int curHP;
    public int armor_ctr_light_enable;
    public int armor_ctr_light_cnt;
    public int armor_monitor_change;
    public int armor_monitor_enable;
    public int robot_use_light_priority;
    public int armor_use_func;
}

/// <summary>
/// One int, 4 bytes. It holds the value S1BattleProto2024BrirerelMcSetExchangesMatchMatchfreq
/// carries as FrequencyChannel.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BrirerelMcSetExchangesMatchMatchfreq
{
    public int frequency_channel;
}

/// <summary>
/// Declares no fields, so the layout gives a caller nothing to fill in before marshalling.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BrirerelMcSetExchangesMatchModeSetReq
{
}

/// <summary>
/// Two ints, 8 bytes. They come in the same order as FanSpeed and Temperature in
/// S1BattleProto2024BRIRERELCameraInfoPush.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CameraInfoPush
{
    public int FanSpeed;
    public int Temperature;
}

/// <summary>
/// One int, 4 bytes. It is the res value S1BattleProto2023RobotClearEnergyValue also carries.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ClearEnergyValue
{
    public int res;
}

/// <summary>
/// 40 bytes: sender_id at offset 0, receiver_id at 4, then data as eight ints stored inline from
/// offset 8 (ByValArray). The marshaller needs data to hold exactly eight elements.
/// S1BattleProto2023ClientRobotCustomMessage carries a list with its own DataLen instead of a fixed
/// eight.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CustomMessage
{
    public int sender_id;
    public int receiver_id;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public int[] data;
}

/// <summary>
/// One int, 4 bytes. It is the same value S1BattleProto2022DartInfoToSiloEnv packs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct DartInfoToSiloEnv
{
    public int dart_robot_connected_state;
}

/// <summary>
/// Three ints, 12 bytes, in the order S1BattleProto2022DeviceHMSCommonData packs them. The third
/// field's name differs between the two types, but the values line up by position, not by name.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct DeviceHMSCommonData
{
    public int heartbeat_loss_rate;
    public int theory_heartbeat_count;
    public int real_heatbeat_count;
}

/// <summary>
/// With Pack = 1 the two ushorts sit where they fall. StackErrorCode and Reserved take bytes 0–7,
/// speed takes bytes 8–9, and seq starts at 10 rather than at a padded 12. The struct is 13 ints
/// and 2 ushorts, 56 bytes in all. ExchangeProSetArmRunSpeedAck, OutPostArmorResetAck,
/// OutPostArmorResetFinish and TechCoreSetArmRunSpeedAck declare the same fields in the same order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ExchangeProErrorInfo
{
    public int StackErrorCode;
    public int Reserved;
    public ushort speed;
    public int seq;
    public int last_recved_cmd;
    public int running_cmd;
    public int state;
    public int x;
    public int y;
    public int z;
    public int pitch;
    public int yaw;
    public int roll;
    /// <summary>
    /// cmd follows roll, which ends at offset 50, so cmd takes bytes 50–51 and position takes
    /// 52–55. Moving cmd would shift position for every reader of this layout.
    /// </summary>
    public ushort cmd;
    public int position;
}

/// <summary>
/// One ushort, 2 bytes. S1BattleProto2022ExchangeProSetArmRunSpeed carries the same Speed and adds
/// ModuleType and ModuleID after it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ExchangeProSetArmRunSpeed
{
    public ushort speed;
}

/// <summary>
/// Field for field the same 56-byte layout as ExchangeProErrorInfo, so a change to one leaves the
/// two out of step.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ExchangeProSetArmRunSpeedAck
{
    public int StackErrorCode;
    public int Reserved;
    public ushort speed;
    public int seq;
    public int last_recved_cmd;
    public int running_cmd;
    public int state;
    public int x;
    public int y;
    public int z;
    public int pitch;
    public int yaw;
    public int roll;
    public ushort cmd;
    public int position;
}

/// <summary>
/// 32 bytes: the 16-byte key at offsets 0–15, value at offset 16 and timeStamp at offset 24. The
/// key array must hold exactly 16 bytes for the marshaller to accept it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct HMSPushData
{
    // Widths as the server message 001's S1ProtoRobotHMSPushData takes them: a 16-byte key, a double value.
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public byte[] key;
    public double value;
    public ulong timeStamp;
}

/// <summary>
/// One int, 4 bytes. It holds the value S1BattleProto2023IRArmorLightCtrl carries as Brightness.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IRArmorLightCtrl
{
    public int brightness;
}

/// <summary>
/// One ushort, 2 bytes. It matches the Cmd that S1BattleProto2023IRArmorSelfCheck packs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IRArmorSelfCheck
{
    public ushort cmd;
}

/// <summary>
/// Three ints, 12 bytes, in the order S1BattleProto2023IRArmorSelfCheckAck packs State and the two
/// status values.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IRArmorSelfCheckAck
{
    public int state;
    public int rxIrLedStatusLeft;
    public int rxIrLedStatusRight;
}

/// <summary>
/// One int, 4 bytes. It matches S1BattleProto2023LaserDetectRecvLightSetting.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct LaserDetectRecvLightSetting
{
    public int tiggerThresholder;
}

/// <summary>
/// Two ints, 8 bytes, in the order S1BattleProto2023LaserDetectRecvLightStatus packs them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct LaserDetectRecvLightStatus
{
    public int tiggerThresholder;
    public int res;
}

/// <summary>
/// One int, 4 bytes. It matches S1BattleProto2023LaserDetectSetting.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct LaserDetectSetting
{
    public int tiggerSetArea;
}

/// <summary>
/// Three ints, 12 bytes. timeStamp here is a 4-byte int, unlike the 8-byte ulong stamps in
/// HMSPushData and NtpTimeAck.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct LaserDetectStatus
{
    public int tiggerSetArea;
    public int timeStamp;
    public int isTrigger;
}

// A module's node type, as the header's sender.type byte.
public enum ModuleNodeType : byte
{
}

/// <summary>
/// t1 is an int and t2 and t3 are ulongs. With Pack = 1, t2 starts at offset 4 instead of a padded
/// 8, giving 20 bytes rather than 24.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct NtpTimeAck
{
    public int t1;
    public ulong t2;
    public ulong t3;
}

/// <summary>
/// Only t1, 4 bytes, the same width as NtpTimeAck.t1, so the value can be copied across without a
/// conversion.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct NtpTimeReq
{
    public int t1;
}

/// <summary>
/// Field for field the same 56-byte layout as ExchangeProErrorInfo.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OutPostArmorResetAck
{
    public int StackErrorCode;
    public int Reserved;
    public ushort speed;
    public int seq;
    public int last_recved_cmd;
    public int running_cmd;
    public int state;
    public int x;
    public int y;
    public int z;
    public int pitch;
    public int yaw;
    public int roll;
    public ushort cmd;
    public int position;
}

/// <summary>
/// Field for field the same 56-byte layout as ExchangeProErrorInfo and OutPostArmorResetAck.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OutPostArmorResetFinish
{
    public int StackErrorCode;
    public int Reserved;
    public ushort speed;
    public int seq;
    public int last_recved_cmd;
    public int running_cmd;
    public int state;
    public int x;
    public int y;
    public int z;
    public int pitch;
    public int yaw;
    public int roll;
    public ushort cmd;
    public int position;
}

/// <summary>
/// A ushort then an int: 6 bytes with Pack = 1, with seq at offset 2.
/// S1BattleProto2023_OutPostArmorResetReq packs the same two values and appends ModuleType and
/// ModuleId, for 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OutPostArmorResetReq
{
    public ushort cmd;
    public int seq;
}

/// <summary>
/// Two ints, 8 bytes. They come in the order S1BattleProto2023_OutPostStatus packs them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OutPostStatus
{
    public int error_over_current;
    public int error_over_speedgap;
}

/// <summary>
/// 24 ushorts, 48 bytes. They form an x then y pair for each slot: the first twelve values for the
/// six named robots, then twelve friend_ values in the same robot order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RadarMarkPositionInfo
{
    public ushort hero_pos_x;
    public ushort hero_pos_y;
    public ushort engineer_pos_x;
    public ushort engineer_pos_y;
    public ushort infan_3_pos_x;
    public ushort infan_3_pos_y;
    public ushort infan_4_pos_x;
    public ushort infan_4_pos_y;
    public ushort uav_pos_x;
    public ushort uav_pos_y;
    public ushort sentry_pos_x;
    public ushort sentry_pos_y;
    public ushort friend_hero_pos_x;
    public ushort friend_hero_pos_y;
    public ushort friend_engineer_pos_x;
    public ushort friend_engineer_pos_y;
    public ushort friend_infan_3_pos_x;
    public ushort friend_infan_3_pos_y;
    public ushort friend_infan_4_pos_x;
    public ushort friend_infan_4_pos_y;
    public ushort friend_uav_pos_x;
    public ushort friend_uav_pos_y;
    public ushort friend_sentry_pos_x;
    public ushort friend_sentry_pos_y;
}

/// <summary>
/// Two ints, 8 bytes. They match S1BattleProto2022RadarRadioCtrl.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RadarRadioCtrl
{
    public int pushOnOff;
    public int interferenceLevel;
}

/// <summary>
/// Nine ints, 36 bytes. They come in the order S1BattleProto2022RadarRadioStatus packs them,
/// including the two rate pairs at the end.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RadarRadioStatus
{
    public int pushOnOff;
    public int interferenceLevel;
    public int errorCode;
    public int lossrate_info;
    public int lossrate_intereference;
    public int tx_rate_info;
    public int rx_rate_info;
    public int tx_rate_intereference;
    public int rx_rate_intereference;
}

/// <summary>
/// An ID byte then six ints. With Pack = 1 that is 25 bytes, with target_mcu starting at offset 1
/// instead of a padded 4. S1BattleProto2023RobotArmorLife carries these values under other names,
/// with module fields added.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RobotArmorLife
{
    public byte ID;
    public int target_mcu;
    public int periph_version;
    public int sensor_version;
    public int error_code;
    public int bullet_count;
    public int golf_count;
}

/// <summary>
/// Two ints, 8 bytes. They match S1BattleProto2023RobotChargeData.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RobotChargeData
{
    public int averageCurrent;
    public int chargingEnergy;
}

/// <summary>
/// One int, 4 bytes. It matches S1BattleProto2024RobotChassisEnergySegmentData.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RobotChassisEnergySegmentData
{
    public int chassisEnergy;
}

/// <summary>
/// One int, 4 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RobotLoginType
{
    public int loginType;
}

/// <summary>
/// Two ushorts, 4 bytes: vt_downlink_PLR is at offset 2.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RobotNetworkStatus
{
    public ushort wifi_downlink_PLR;
    public ushort vt_downlink_PLR;
}

/// <summary>
/// intention, start_pos_x and start_pos_y take 12 bytes. offset_x and offset_y follow as eight
/// inline ints each, 64 bytes, then sender_id, for 80 bytes in all. Both arrays must hold exactly
/// eight elements when marshalled.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RobotPathPlanInfo
{
    public int intention;
    public int start_pos_x;
    public int start_pos_y;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public int[] offset_x;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public int[] offset_y;
    public int sender_id;
}

/// <summary>
/// 14 bytes and nothing else. sn_code must be exactly 14 long for the marshaller.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RobotSNCodes
{
    // 14 bytes, as 001's S1ProtoRobotSNCodesAck carries the code.
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
    public byte[] sn_code;
}

/// <summary>
/// Two ints. GetSize gives 8, and the order matches the baseDartTargetActionFeedBack struct.
/// </summary>
public class S1BattleProto2022BaseDartTargetActionFeedBack : S1ProtoBase
{
    public int cost_time;
    public int errorcode;

    /// <summary>
    /// Pack writes the fields in declaration order and UnPack reads them back in that same order.
    /// Pack, UnPack and GetSize have to change together, or the reader's offsets drift from the
    /// writer's.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(cost_time);
        buffer.WriteInt(errorcode);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        cost_time = buffer.ReadInt();
        errorcode = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4;
}

/// <summary>
/// Cmd (ushort), Position (int), then ModuleType and ModuleID bytes, for a GetSize of 8. The
/// baseDartTargetControl struct instead starts with a ulong timestamp and has no module bytes, so
/// the handler maps fields by name rather than copying bytes.
/// </summary>
public class S1BattleProto2022BaseDartTargetControl : S1ProtoBase
{
    public ushort Cmd;
    public int Position;
    public byte ModuleType;
    public byte ModuleID;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(Cmd);
        buffer.WriteInt(Position);
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(ModuleID);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Cmd = buffer.ReadUShort();
        Position = buffer.ReadInt();
        ModuleType = buffer.ReadByte();
        ModuleID = buffer.ReadByte();
        return this;
    }

    public override int GetSize() => 2 + 4 + 1 + 1;
}

/// <summary>
/// GetSize gives 16. ModuleID comes before ModuleType here, the reverse of
/// S1BattleProto2022BaseDartTargetControl, so each class's own Pack order decides its bytes.
/// </summary>
public class S1BattleProto2022BaseDartTargetControlAck : S1ProtoBase
{
    public int Errorcode;
    public byte ModuleID;
    public byte ModuleType;
    public int RecvTimestamp;
    public int SendTimestamp;
    public ushort Cmd;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(Errorcode);
        buffer.WriteByte(ModuleID);
        buffer.WriteByte(ModuleType);
        buffer.WriteInt(RecvTimestamp);
        buffer.WriteInt(SendTimestamp);
        buffer.WriteUShort(Cmd);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Errorcode = buffer.ReadInt();
        ModuleID = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        RecvTimestamp = buffer.ReadInt();
        SendTimestamp = buffer.ReadInt();
        Cmd = buffer.ReadUShort();
        return this;
    }

    public override int GetSize() => 4 + 1 + 1 + 4 + 4 + 2;
}

/// <summary>
/// Forty ints, so GetSize gives 160. DartboardServoErrorcode sits between the first and second
/// shell-motor groups. The reader depends on that position, not on how the names group.
/// </summary>
public class S1BattleProto2022BaseStatus : S1ProtoBase
{
    public int ShellStatus;
    public int DartTargetIsInplace;
    public int DartTargetPosition;
    public int ErrorCode;
    public int base_shell_one_sensor_status;
    public int base_shell_two_sensor_status;
    public int base_shell_three_sensor_status;
    public int base_dartboard_sensor_status;
    public int base_shell_moto_one_block_status;
    public int base_shell_moto_one_online_status;
    public int base_shell_moto_one_over_current;
    public int base_shell_moto_one_over_heat;
    public int base_shell_moto_one_unexpect_speed;
    public int DartboardServoErrorcode;
    public int base_shell_moto_two_block_status;
    public int base_shell_moto_two_online_status;
    public int base_shell_moto_two_over_current;
    public int base_shell_moto_two_over_heat;
    public int base_shell_moto_two_unexpect_speed;
    public int base_shell_moto_three_block_status;
    public int base_shell_moto_three_online_status;
    public int base_shell_moto_three_over_current;
    public int base_shell_moto_three_over_heat;
    public int base_shell_moto_three_unexpect_speed;
    public int base_dartboard_moto_block_status;
    public int base_dartboard_moto_online_status;
    public int base_dartboard_moto_over_current;
    public int base_dartboard_moto_over_heat;
    public int base_dartboard_moto_unexpect_speed;
    public int base_dartboard_selfcheck_status;
    public int base_shell_selfcheck_status;
    public int base_shell_close_timeout;
    public int base_shell_open_timeout;
    public int base_dartboard_move_timeout;
    public int DartTargetMotorTemp;
    public int ntp_unconnect_error;
    public int led_current_error;
    public int DartTargetMotorlCurrent;
    public int LedCurrent;
    public int dartboard_servo_error;

    /// <summary>
    /// An int inserted in the middle of this sequence would shift every later field by 4 for any
    /// reader that follows the old order.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(ShellStatus);
        buffer.WriteInt(DartTargetIsInplace);
        buffer.WriteInt(DartTargetPosition);
        buffer.WriteInt(ErrorCode);
        buffer.WriteInt(base_shell_one_sensor_status);
        buffer.WriteInt(base_shell_two_sensor_status);
        buffer.WriteInt(base_shell_three_sensor_status);
        buffer.WriteInt(base_dartboard_sensor_status);
        buffer.WriteInt(base_shell_moto_one_block_status);
        buffer.WriteInt(base_shell_moto_one_online_status);
        buffer.WriteInt(base_shell_moto_one_over_current);
        buffer.WriteInt(base_shell_moto_one_over_heat);
        buffer.WriteInt(base_shell_moto_one_unexpect_speed);
        buffer.WriteInt(DartboardServoErrorcode);
        buffer.WriteInt(base_shell_moto_two_block_status);
        buffer.WriteInt(base_shell_moto_two_online_status);
        buffer.WriteInt(base_shell_moto_two_over_current);
        buffer.WriteInt(base_shell_moto_two_over_heat);
        buffer.WriteInt(base_shell_moto_two_unexpect_speed);
        buffer.WriteInt(base_shell_moto_three_block_status);
        buffer.WriteInt(base_shell_moto_three_online_status);
        buffer.WriteInt(base_shell_moto_three_over_current);
        buffer.WriteInt(base_shell_moto_three_over_heat);
        buffer.WriteInt(base_shell_moto_three_unexpect_speed);
        buffer.WriteInt(base_dartboard_moto_block_status);
        buffer.WriteInt(base_dartboard_moto_online_status);
        buffer.WriteInt(base_dartboard_moto_over_current);
        buffer.WriteInt(base_dartboard_moto_over_heat);
        buffer.WriteInt(base_dartboard_moto_unexpect_speed);
        buffer.WriteInt(base_dartboard_selfcheck_status);
        buffer.WriteInt(base_shell_selfcheck_status);
        buffer.WriteInt(base_shell_close_timeout);
        buffer.WriteInt(base_shell_open_timeout);
        buffer.WriteInt(base_dartboard_move_timeout);
        buffer.WriteInt(DartTargetMotorTemp);
        buffer.WriteInt(ntp_unconnect_error);
        buffer.WriteInt(led_current_error);
        buffer.WriteInt(DartTargetMotorlCurrent);
        buffer.WriteInt(LedCurrent);
        buffer.WriteInt(dartboard_servo_error);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ShellStatus = buffer.ReadInt();
        DartTargetIsInplace = buffer.ReadInt();
        DartTargetPosition = buffer.ReadInt();
        ErrorCode = buffer.ReadInt();
        base_shell_one_sensor_status = buffer.ReadInt();
        base_shell_two_sensor_status = buffer.ReadInt();
        base_shell_three_sensor_status = buffer.ReadInt();
        base_dartboard_sensor_status = buffer.ReadInt();
        base_shell_moto_one_block_status = buffer.ReadInt();
        base_shell_moto_one_online_status = buffer.ReadInt();
        base_shell_moto_one_over_current = buffer.ReadInt();
        base_shell_moto_one_over_heat = buffer.ReadInt();
        base_shell_moto_one_unexpect_speed = buffer.ReadInt();
        DartboardServoErrorcode = buffer.ReadInt();
        base_shell_moto_two_block_status = buffer.ReadInt();
        base_shell_moto_two_online_status = buffer.ReadInt();
        base_shell_moto_two_over_current = buffer.ReadInt();
        base_shell_moto_two_over_heat = buffer.ReadInt();
        base_shell_moto_two_unexpect_speed = buffer.ReadInt();
        base_shell_moto_three_block_status = buffer.ReadInt();
        base_shell_moto_three_online_status = buffer.ReadInt();
        base_shell_moto_three_over_current = buffer.ReadInt();
        base_shell_moto_three_over_heat = buffer.ReadInt();
        base_shell_moto_three_unexpect_speed = buffer.ReadInt();
        base_dartboard_moto_block_status = buffer.ReadInt();
        base_dartboard_moto_online_status = buffer.ReadInt();
        base_dartboard_moto_over_current = buffer.ReadInt();
        base_dartboard_moto_over_heat = buffer.ReadInt();
        base_dartboard_moto_unexpect_speed = buffer.ReadInt();
        base_dartboard_selfcheck_status = buffer.ReadInt();
        base_shell_selfcheck_status = buffer.ReadInt();
        base_shell_close_timeout = buffer.ReadInt();
        base_shell_open_timeout = buffer.ReadInt();
        base_dartboard_move_timeout = buffer.ReadInt();
        DartTargetMotorTemp = buffer.ReadInt();
        ntp_unconnect_error = buffer.ReadInt();
        led_current_error = buffer.ReadInt();
        DartTargetMotorlCurrent = buffer.ReadInt();
        LedCurrent = buffer.ReadInt();
        dartboard_servo_error = buffer.ReadInt();
        return this;
    }

    /// <summary>
    /// Forty terms of 4, one per field. A new field needs another term here as well as a line in
    /// Pack and UnPack.
    /// </summary>
    public override int GetSize() => 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4;
}

/// <summary>
/// One int. GetSize gives 4, and it carries the DartInfoToSiloEnv struct's only value.
/// </summary>
public class S1BattleProto2022DartInfoToSiloEnv : S1ProtoBase
{
    public int dart_robot_connected_state;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(dart_robot_connected_state);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        dart_robot_connected_state = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4;
}

/// <summary>
/// Three ints. GetSize gives 12, in the same order as the DeviceHMSCommonData struct.
/// </summary>
public class S1BattleProto2022DeviceHMSCommonData : S1ProtoBase
{
    public int heartbeat_loss_rate;
    public int theory_heartbeat_count;
    public int real_heartbeat_count;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(heartbeat_loss_rate);
        buffer.WriteInt(theory_heartbeat_count);
        buffer.WriteInt(real_heartbeat_count);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        heartbeat_loss_rate = buffer.ReadInt();
        theory_heartbeat_count = buffer.ReadInt();
        real_heartbeat_count = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4;
}

/// <summary>
/// Declares no fields. Pack writes nothing, UnPack consumes nothing and GetSize is 0, so on the
/// wire the message is only its header.
/// </summary>
public class S1BattleProto2022EnergyArmorLife : S1ProtoBase
{

    public override void Pack(ByteBuffer buffer)
    {
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        return this;
    }

    public override int GetSize() => 0;
}

/// <summary>
/// teamId and ArmorCnt come first, then each ArmorsInfo entry's 12 bytes back to back. GetSize is 8
/// plus 12 per entry; for example, three entries give 44.
/// </summary>
public class S1BattleProto2022EnergyArmorLifeAck : S1ProtoBase
{
    public int teamId;
    public int ArmorCnt;
    public List<S1BattleProto2022EnergyArmorLifeInfo> ArmorsInfo = new List<S1BattleProto2022EnergyArmorLifeInfo>();

    /// <summary>
    /// ArmorCnt is written as stored, not taken from ArmorsInfo.Count. The caller keeps the two
    /// equal so the count describes the entries that follow.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(teamId);
        buffer.WriteInt(ArmorCnt);
        foreach (var v in ArmorsInfo) v.Pack(buffer);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        teamId = buffer.ReadInt();
        ArmorCnt = buffer.ReadInt();
        ArmorsInfo.Clear();
        return this;
    }

    /// <summary>
    /// The total comes from the entries actually in ArmorsInfo, through each one's own GetSize, not
    /// from ArmorCnt.
    /// </summary>
    public override int GetSize() => 4 + 4 + ArmorsInfo.Sum(v => v.GetSize());
}

/// <summary>
/// Three ints, 12 bytes. Inside S1BattleProto2022EnergyArmorLifeAck each entry is packed with no
/// prefix of its own.
/// </summary>
public class S1BattleProto2022EnergyArmorLifeInfo : S1ProtoBase
{
    public int ErrCode;
    public int HitCntBig;
    public int HitCntSmall;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(ErrCode);
        buffer.WriteInt(HitCntBig);
        buffer.WriteInt(HitCntSmall);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ErrCode = buffer.ReadInt();
        HitCntBig = buffer.ReadInt();
        HitCntSmall = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4;
}

/// <summary>
/// Speed then two module bytes. GetSize gives 4, twice the 2-byte ExchangeProSetArmRunSpeed struct.
/// </summary>
public class S1BattleProto2022ExchangeProSetArmRunSpeed : S1ProtoBase
{
    public ushort Speed;
    public byte ModuleType;
    public byte ModuleID;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(Speed);
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(ModuleID);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Speed = buffer.ReadUShort();
        ModuleType = buffer.ReadByte();
        ModuleID = buffer.ReadByte();
        return this;
    }

    public override int GetSize() => 2 + 1 + 1;
}

// The arm motor state the exchange, tech core and outpost messages carry alike (the adapter's handlers read the same fields from each).
public abstract class S1BattleProtoArmMotorState : S1ProtoBase
{
    /// <summary>
    /// Each list goes on the wire after its own ...ListLen int. Pack writes that int as stored,
    /// while GetSize counts the list's elements. The two agree only when each length field equals
    /// its list's Count.
    /// </summary>
    public int RealAngleListLen;
    public List<int> RealAngles = new List<int>();
    public int RealPositionListLen;
    public List<int> RealPositions = new List<int>();
    public int RealSpeedListLen;
    public List<int> RealSpeeds = new List<int>();
    public int RealTemperatureListLen;
    public List<int> RealTemperatures = new List<int>();
    public int RealCurrentListLen;
    public List<int> RealCurrent = new List<int>();
    public int RealOnlineListLen;
    public List<int> OnlineState = new List<int>();
    /// <summary>
    /// ModuleId here and ModuleID further down are separate fields. Both are packed: ModuleId right
    /// after the lists, and ModuleID right after Seq.
    /// </summary>
    public byte ModuleId;
    public byte ModuleType;
    /// <summary>
    /// ErrCode and err_code, and SeqAck and seq_ack, are likewise distinct ints, each written at
    /// its own position.
    /// </summary>
    public int ErrCode;
    public int SeqAck;
    public int actuator0;
    public int actuator1;
    public int err_code;
    public int seq_ack;
    public int status;
    public int Dp1Gpio0;
    public int Dp1Gpio1;
    public int Dp1Gpio2;
    public int Dp1Gpio3;
    public int Dp1Gpio4;
    public int Dp1Gpio5;
    public int Dp1Gpio6;
    public int Dp1Gpio7;
    public int Dp3Adc1In0;
    public int Dp3Adc1In1;
    public int Dp3Adc1In2;
    public int Dp3Adc1In3;
    public int Dp3Adc1In4;
    public int Dp3Adc1In5;
    public int Dp3Adc1In6;
    public int Dp3Adc1In7;
    public int Dp3AdcValsListLen;
    public List<int> Dp3AdcVals = new List<int>();
    public int IsPwmDp2Io0;
    public int IsPwmDp2Io1;
    public int IsPwmDp2Io2;
    public int IsPwmDp2Io3;
    public int IsPwmDp2Io4;
    public int IsPwmDp2Io5;
    public int IsPwmDp2Io6;
    public int IsPwmDp2Io7;
    public int Dp2OutValsListLen;
    public List<int> Dp2OutVars = new List<int>();
    public int Dp2PwmFrq;
    public int Error;
    public int res;
    /// <summary>
    /// From StackErrorCode to Position the fields follow the 56-byte robot ack structs' order, with
    /// a ModuleID byte inserted after Seq.
    /// </summary>
    public int StackErrorCode;
    public int Reserved;
    public ushort Speed;
    public int Seq;
    public byte ModuleID;
    public int LastRecvedCmd;
    public int RunningCmd;
    public int State;
    public int X;
    public int Y;
    public int Z;
    public int Pitch;
    public int Yaw;
    public int Roll;
    public ushort Cmd;
    public int Position;

    /// <summary>
    /// With every list empty, GetSize, counting 4 per int, gives 227 for what Pack writes. That
    /// total breaks down as six length ints (24), two bytes (2), 24 ints through Dp3AdcValsListLen
    /// (96), nine through Dp2OutValsListLen (36), five ints (20), then Speed, Seq, ModuleID, nine
    /// ints, Cmd and Position (49). Each list element adds 4.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(RealAngleListLen);
        foreach (var v in RealAngles) buffer.WriteInt(v);
        buffer.WriteInt(RealPositionListLen);
        foreach (var v in RealPositions) buffer.WriteInt(v);
        buffer.WriteInt(RealSpeedListLen);
        foreach (var v in RealSpeeds) buffer.WriteInt(v);
        buffer.WriteInt(RealTemperatureListLen);
        foreach (var v in RealTemperatures) buffer.WriteInt(v);
        buffer.WriteInt(RealCurrentListLen);
        foreach (var v in RealCurrent) buffer.WriteInt(v);
        buffer.WriteInt(RealOnlineListLen);
        foreach (var v in OnlineState) buffer.WriteInt(v);
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
        buffer.WriteInt(ErrCode);
        buffer.WriteInt(SeqAck);
        buffer.WriteInt(actuator0);
        buffer.WriteInt(actuator1);
        buffer.WriteInt(err_code);
        buffer.WriteInt(seq_ack);
        buffer.WriteInt(status);
        buffer.WriteInt(Dp1Gpio0);
        buffer.WriteInt(Dp1Gpio1);
        buffer.WriteInt(Dp1Gpio2);
        buffer.WriteInt(Dp1Gpio3);
        buffer.WriteInt(Dp1Gpio4);
        buffer.WriteInt(Dp1Gpio5);
        buffer.WriteInt(Dp1Gpio6);
        buffer.WriteInt(Dp1Gpio7);
        buffer.WriteInt(Dp3Adc1In0);
        buffer.WriteInt(Dp3Adc1In1);
        buffer.WriteInt(Dp3Adc1In2);
        buffer.WriteInt(Dp3Adc1In3);
        buffer.WriteInt(Dp3Adc1In4);
        buffer.WriteInt(Dp3Adc1In5);
        buffer.WriteInt(Dp3Adc1In6);
        buffer.WriteInt(Dp3Adc1In7);
        buffer.WriteInt(Dp3AdcValsListLen);
        foreach (var v in Dp3AdcVals) buffer.WriteInt(v);
        buffer.WriteInt(IsPwmDp2Io0);
        buffer.WriteInt(IsPwmDp2Io1);
        buffer.WriteInt(IsPwmDp2Io2);
        buffer.WriteInt(IsPwmDp2Io3);
        buffer.WriteInt(IsPwmDp2Io4);
        buffer.WriteInt(IsPwmDp2Io5);
        buffer.WriteInt(IsPwmDp2Io6);
        buffer.WriteInt(IsPwmDp2Io7);
        buffer.WriteInt(Dp2OutValsListLen);
        foreach (var v in Dp2OutVars) buffer.WriteInt(v);
        buffer.WriteInt(Dp2PwmFrq);
        buffer.WriteInt(Error);
        buffer.WriteInt(res);
        buffer.WriteInt(StackErrorCode);
        buffer.WriteInt(Reserved);
        buffer.WriteUShort(Speed);
        buffer.WriteInt(Seq);
        buffer.WriteByte(ModuleID);
        buffer.WriteInt(LastRecvedCmd);
        buffer.WriteInt(RunningCmd);
        buffer.WriteInt(State);
        buffer.WriteInt(X);
        buffer.WriteInt(Y);
        buffer.WriteInt(Z);
        buffer.WriteInt(Pitch);
        buffer.WriteInt(Yaw);
        buffer.WriteInt(Roll);
        buffer.WriteUShort(Cmd);
        buffer.WriteInt(Position);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        RealAngleListLen = buffer.ReadInt();
        RealAngles.Clear();
        RealPositionListLen = buffer.ReadInt();
        RealPositions.Clear();
        RealSpeedListLen = buffer.ReadInt();
        RealSpeeds.Clear();
        RealTemperatureListLen = buffer.ReadInt();
        RealTemperatures.Clear();
        RealCurrentListLen = buffer.ReadInt();
        RealCurrent.Clear();
        RealOnlineListLen = buffer.ReadInt();
        OnlineState.Clear();
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        ErrCode = buffer.ReadInt();
        SeqAck = buffer.ReadInt();
        actuator0 = buffer.ReadInt();
        actuator1 = buffer.ReadInt();
        err_code = buffer.ReadInt();
        seq_ack = buffer.ReadInt();
        status = buffer.ReadInt();
        Dp1Gpio0 = buffer.ReadInt();
        Dp1Gpio1 = buffer.ReadInt();
        Dp1Gpio2 = buffer.ReadInt();
        Dp1Gpio3 = buffer.ReadInt();
        Dp1Gpio4 = buffer.ReadInt();
        Dp1Gpio5 = buffer.ReadInt();
        Dp1Gpio6 = buffer.ReadInt();
        Dp1Gpio7 = buffer.ReadInt();
        Dp3Adc1In0 = buffer.ReadInt();
        Dp3Adc1In1 = buffer.ReadInt();
        Dp3Adc1In2 = buffer.ReadInt();
        Dp3Adc1In3 = buffer.ReadInt();
        Dp3Adc1In4 = buffer.ReadInt();
        Dp3Adc1In5 = buffer.ReadInt();
        Dp3Adc1In6 = buffer.ReadInt();
        Dp3Adc1In7 = buffer.ReadInt();
        Dp3AdcValsListLen = buffer.ReadInt();
        Dp3AdcVals.Clear();
        IsPwmDp2Io0 = buffer.ReadInt();
        IsPwmDp2Io1 = buffer.ReadInt();
        IsPwmDp2Io2 = buffer.ReadInt();
        IsPwmDp2Io3 = buffer.ReadInt();
        IsPwmDp2Io4 = buffer.ReadInt();
        IsPwmDp2Io5 = buffer.ReadInt();
        IsPwmDp2Io6 = buffer.ReadInt();
        IsPwmDp2Io7 = buffer.ReadInt();
        Dp2OutValsListLen = buffer.ReadInt();
        Dp2OutVars.Clear();
        Dp2PwmFrq = buffer.ReadInt();
        Error = buffer.ReadInt();
        res = buffer.ReadInt();
        StackErrorCode = buffer.ReadInt();
        Reserved = buffer.ReadInt();
        Speed = buffer.ReadUShort();
        Seq = buffer.ReadInt();
        ModuleID = buffer.ReadByte();
        LastRecvedCmd = buffer.ReadInt();
        RunningCmd = buffer.ReadInt();
        State = buffer.ReadInt();
        X = buffer.ReadInt();
        Y = buffer.ReadInt();
        Z = buffer.ReadInt();
        Pitch = buffer.ReadInt();
        Yaw = buffer.ReadInt();
        Roll = buffer.ReadInt();
        Cmd = buffer.ReadUShort();
        Position = buffer.ReadInt();
        return this;
    }

    /// <summary>
    /// Mirrors Pack term by term, with each list's Count taking the place of its elements. With all
    /// lists empty it gives the 227 bytes traced above.
    /// </summary>
    public override int GetSize() => 4 + RealAngles.Count * 4 + 4 + RealPositions.Count * 4 + 4 + RealSpeeds.Count * 4 + 4 + RealTemperatures.Count * 4 + 4 + RealCurrent.Count * 4 + 4 + OnlineState.Count * 4 + 1 + 1 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + Dp3AdcVals.Count * 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + Dp2OutVars.Count * 4 + 4 + 4 + 4 + 4 + 4 + 2 + 4 + 1 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 2 + 4;
}

/// <summary>
/// Adds nothing, so it packs exactly as S1BattleProtoArmMotorState. Five subclasses here share that
/// one wire layout and differ only in type.
/// </summary>
public class S1BattleProto2022ExchangeProSetArmRunSpeedAck : S1BattleProtoArmMotorState { }

/// <summary>
/// Two ints. GetSize gives 8, in the order of the RadarRadioCtrl struct.
/// </summary>
public class S1BattleProto2022RadarRadioCtrl : S1ProtoBase
{
    public int pushOnOff;
    public int interferenceLevel;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(pushOnOff);
        buffer.WriteInt(interferenceLevel);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        pushOnOff = buffer.ReadInt();
        interferenceLevel = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4;
}

/// <summary>
/// Nine ints. GetSize gives 36, in the same order as the RadarRadioStatus struct.
/// </summary>
public class S1BattleProto2022RadarRadioStatus : S1ProtoBase
{
    public int pushOnOff;
    public int interferenceLevel;
    public int errorCode;
    public int lossrate_info;
    public int lossrate_intereference;
    public int tx_rate_info;
    public int rx_rate_info;
    public int tx_rate_intereference;
    public int rx_rate_intereference;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(pushOnOff);
        buffer.WriteInt(interferenceLevel);
        buffer.WriteInt(errorCode);
        buffer.WriteInt(lossrate_info);
        buffer.WriteInt(lossrate_intereference);
        buffer.WriteInt(tx_rate_info);
        buffer.WriteInt(rx_rate_info);
        buffer.WriteInt(tx_rate_intereference);
        buffer.WriteInt(rx_rate_intereference);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        pushOnOff = buffer.ReadInt();
        interferenceLevel = buffer.ReadInt();
        errorCode = buffer.ReadInt();
        lossrate_info = buffer.ReadInt();
        lossrate_intereference = buffer.ReadInt();
        tx_rate_info = buffer.ReadInt();
        rx_rate_info = buffer.ReadInt();
        tx_rate_intereference = buffer.ReadInt();
        rx_rate_intereference = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4;
}

/// <summary>
/// Pack turns each part into bytes with ProtoManager.StructToBytes in a fixed order: position, hp,
/// bullets, resource, buffs, secret key. UnPack reads them back in that same order.
/// </summary>
public class S1BattleProto2022Server2RadarRadioAllData : S1ProtoBase
{
    // The six parts are the robot message's own structs (the handler copies them field for field),
    // each carried in its struct layout.
    public Server2RadarRadioEnemyPosition positionInfo;
    public Server2RadarRadioEnemyHp hpInfo;
    public Server2RadarRadioEnemyBullet bulletsInfo;
    public Server2RadarRadioEnemyResource resourceInfo;
    public Server2RadarRadioEnemyRobotBuffs buffInfo;
    public Server2RadarRadioSecretKey secretKeyInfo;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteBytes(ProtoManager.StructToBytes(positionInfo));
        buffer.WriteBytes(ProtoManager.StructToBytes(hpInfo));
        buffer.WriteBytes(ProtoManager.StructToBytes(bulletsInfo));
        buffer.WriteBytes(ProtoManager.StructToBytes(resourceInfo));
        buffer.WriteBytes(ProtoManager.StructToBytes(buffInfo));
        buffer.WriteBytes(ProtoManager.StructToBytes(secretKeyInfo));
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        positionInfo = Read<Server2RadarRadioEnemyPosition>(buffer);
        hpInfo = Read<Server2RadarRadioEnemyHp>(buffer);
        bulletsInfo = Read<Server2RadarRadioEnemyBullet>(buffer);
        resourceInfo = Read<Server2RadarRadioEnemyResource>(buffer);
        buffInfo = Read<Server2RadarRadioEnemyRobotBuffs>(buffer);
        secretKeyInfo = Read<Server2RadarRadioSecretKey>(buffer);
        return this;
    }

    /// <summary>
    /// Takes exactly Marshal.SizeOf(T) bytes for one part before converting them, so the next
    /// part's read starts where this one ends. A layout change in any part's struct moves every
    /// part after it.
    /// </summary>
    static T Read<T>(ByteBuffer buffer) => ProtoManager.ByteToStructure<T>(buffer.ReadBytes(Marshal.SizeOf(typeof(T))));

    /// <summary>
    /// Adds the six Marshal.SizeOf values. With the structs declared below that is 48 + 24 + 20 +
    /// 60 + 124 + 7 = 283 bytes.
    /// </summary>
    public override int GetSize() => Marshal.SizeOf(typeof(Server2RadarRadioEnemyPosition)) + Marshal.SizeOf(typeof(Server2RadarRadioEnemyHp))
        + Marshal.SizeOf(typeof(Server2RadarRadioEnemyBullet)) + Marshal.SizeOf(typeof(Server2RadarRadioEnemyResource))
        + Marshal.SizeOf(typeof(Server2RadarRadioEnemyRobotBuffs)) + Marshal.SizeOf(typeof(Server2RadarRadioSecretKey));
}

/// <summary>
/// Cmd then five x/y int pairs, 2 + 40 = 42 bytes by GetSize.
/// </summary>
public class S1BattleProto2022StuTeamRobotsPos : S1ProtoBase
{
    public ushort Cmd;
    public int x1;
    public int y1;
    public int x2;
    public int y2;
    public int x3;
    public int y3;
    public int x4;
    public int y4;
    public int x5;
    public int y5;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(Cmd);
        buffer.WriteInt(x1);
        buffer.WriteInt(y1);
        buffer.WriteInt(x2);
        buffer.WriteInt(y2);
        buffer.WriteInt(x3);
        buffer.WriteInt(y3);
        buffer.WriteInt(x4);
        buffer.WriteInt(y4);
        buffer.WriteInt(x5);
        buffer.WriteInt(y5);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Cmd = buffer.ReadUShort();
        x1 = buffer.ReadInt();
        y1 = buffer.ReadInt();
        x2 = buffer.ReadInt();
        y2 = buffer.ReadInt();
        x3 = buffer.ReadInt();
        y3 = buffer.ReadInt();
        x4 = buffer.ReadInt();
        y4 = buffer.ReadInt();
        x5 = buffer.ReadInt();
        y5 = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 2 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4;
}

/// <summary>
/// Four ints then two module bytes, 18 bytes by GetSize. The TechCoreCtrCMD struct carries only the
/// four ints, 16 bytes.
/// </summary>
public class S1BattleProto2022TechCoreCtrCMD : S1ProtoBase
{
    public int Seq;
    public int Command;
    public int Reserved2;
    public int Reserved1;
    public byte ModuleType;
    public byte ModuleID;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(Seq);
        buffer.WriteInt(Command);
        buffer.WriteInt(Reserved2);
        buffer.WriteInt(Reserved1);
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(ModuleID);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Seq = buffer.ReadInt();
        Command = buffer.ReadInt();
        Reserved2 = buffer.ReadInt();
        Reserved1 = buffer.ReadInt();
        ModuleType = buffer.ReadByte();
        ModuleID = buffer.ReadByte();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4 + 4 + 1 + 1;
}

/// <summary>
/// GetSize gives 14. ModuleID and ModuleType sit between RunningCmd and Seq here, while the
/// TechCoreCtrCMDAck struct puts seq directly after running_cmd.
/// </summary>
public class S1BattleProto2022TechCoreCtrCMDAck : S1ProtoBase
{
    public int LastRecvedCmd;
    public int RunningCmd;
    public byte ModuleID;
    public byte ModuleType;
    public int Seq;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(LastRecvedCmd);
        buffer.WriteInt(RunningCmd);
        buffer.WriteByte(ModuleID);
        buffer.WriteByte(ModuleType);
        buffer.WriteInt(Seq);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        LastRecvedCmd = buffer.ReadInt();
        RunningCmd = buffer.ReadInt();
        ModuleID = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        Seq = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4 + 1 + 1 + 4;
}

/// <summary>
/// A ushort cmd and two module bytes, 4 bytes. The TechCoreDockingDeviceCtrl struct is the 2-byte
/// cmd alone.
/// </summary>
public class S1BattleProto2022TechCoreDockingDeviceCtrl : S1ProtoBase
{
    public ushort cmd;
    public byte ModuleType;
    public byte ModuleID;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(cmd);
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(ModuleID);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        cmd = buffer.ReadUShort();
        ModuleType = buffer.ReadByte();
        ModuleID = buffer.ReadByte();
        return this;
    }

    public override int GetSize() => 2 + 1 + 1;
}

/// <summary>
/// Adds nothing. The magnet control packs exactly as the docking device control: cmd, ModuleType,
/// ModuleID.
/// </summary>
public class S1BattleProto2022TechCoreDockingDeviceMagnetCtrl : S1BattleProto2022TechCoreDockingDeviceCtrl { }

/// <summary>
/// Thirteen ints, 52 bytes. vertical_pitch_rotation_pos stands where the TechCoreDockingDeviceState
/// struct has vertical_rotation_pos, and the values match by position.
/// </summary>
public class S1BattleProto2022TechCoreDockingDeviceState : S1ProtoBase
{
    public int innerData;
    public int ctrlMode;
    public int errCode;
    public int sensor1State;
    public int sensor2State;
    public int sensor3State;
    public int magnetState;
    public int vertical_pos;
    public int rotation_pos;
    public int vertical_pitch_rotation_pos;
    public int lastRecvDeviceCmd;
    public int lastRecvMagnetCmd;
    public int sensor4State;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(innerData);
        buffer.WriteInt(ctrlMode);
        buffer.WriteInt(errCode);
        buffer.WriteInt(sensor1State);
        buffer.WriteInt(sensor2State);
        buffer.WriteInt(sensor3State);
        buffer.WriteInt(magnetState);
        buffer.WriteInt(vertical_pos);
        buffer.WriteInt(rotation_pos);
        buffer.WriteInt(vertical_pitch_rotation_pos);
        buffer.WriteInt(lastRecvDeviceCmd);
        buffer.WriteInt(lastRecvMagnetCmd);
        buffer.WriteInt(sensor4State);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        innerData = buffer.ReadInt();
        ctrlMode = buffer.ReadInt();
        errCode = buffer.ReadInt();
        sensor1State = buffer.ReadInt();
        sensor2State = buffer.ReadInt();
        sensor3State = buffer.ReadInt();
        magnetState = buffer.ReadInt();
        vertical_pos = buffer.ReadInt();
        rotation_pos = buffer.ReadInt();
        vertical_pitch_rotation_pos = buffer.ReadInt();
        lastRecvDeviceCmd = buffer.ReadInt();
        lastRecvMagnetCmd = buffer.ReadInt();
        sensor4State = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4;
}

/// <summary>
/// Two ints then two module bytes, 10 bytes. The TechCorePosition struct is the two ints alone, 8
/// bytes.
/// </summary>
public class S1BattleProto2022TechCorePosition : S1ProtoBase
{
    public int PositionIndex;
    public int Seq;
    public byte ModuleType;
    public byte ModuleID;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(PositionIndex);
        buffer.WriteInt(Seq);
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(ModuleID);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        PositionIndex = buffer.ReadInt();
        Seq = buffer.ReadInt();
        ModuleType = buffer.ReadByte();
        ModuleID = buffer.ReadByte();
        return this;
    }

    public override int GetSize() => 4 + 4 + 1 + 1;
}

/// <summary>
/// Six ints, then the ModuleID and ModuleType bytes, then Seq: 30 bytes. The TechCoreRealPosition
/// struct keeps the same six in the same roll, yaw, pitch order, with seq straight after, 28 bytes.
/// </summary>
public class S1BattleProto2022TechCoreRealPosition : S1ProtoBase
{
    public int X;
    public int Y;
    public int Z;
    public int Roll;
    public int Yaw;
    public int Pitch;
    public byte ModuleID;
    public byte ModuleType;
    public int Seq;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(X);
        buffer.WriteInt(Y);
        buffer.WriteInt(Z);
        buffer.WriteInt(Roll);
        buffer.WriteInt(Yaw);
        buffer.WriteInt(Pitch);
        buffer.WriteByte(ModuleID);
        buffer.WriteByte(ModuleType);
        buffer.WriteInt(Seq);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        X = buffer.ReadInt();
        Y = buffer.ReadInt();
        Z = buffer.ReadInt();
        Roll = buffer.ReadInt();
        Yaw = buffer.ReadInt();
        Pitch = buffer.ReadInt();
        ModuleID = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        Seq = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4 + 4 + 4 + 4 + 1 + 1 + 4;
}

/// <summary>
/// Speed (ushort), Seq, then two module bytes, 8 bytes by GetSize. The TechCoreSetArmRunSpeed
/// struct is 6 bytes with Pack = 1.
/// </summary>
public class S1BattleProto2022TechCoreSetArmRunSpeed : S1ProtoBase
{
    public ushort Speed;
    public int Seq;
    public byte ModuleType;
    public byte ModuleID;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(Speed);
        buffer.WriteInt(Seq);
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(ModuleID);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Speed = buffer.ReadUShort();
        Seq = buffer.ReadInt();
        ModuleType = buffer.ReadByte();
        ModuleID = buffer.ReadByte();
        return this;
    }

    public override int GetSize() => 2 + 4 + 1 + 1;
}

public class S1BattleProto2022TechCoreSetArmRunSpeedAck : S1BattleProtoArmMotorState { }

/// <summary>
/// Two module bytes, LightLen, then LightLen entries back to back. UnPack loops LightLen times, so
/// the LightLen that Pack writes must equal LightCtrls.Count. With LightLen 2 and three entries, a
/// reader stops after two and leaves the third entry's bytes unread.
/// </summary>
public class S1BattleProto2022TechCoreSetLightEffect : S1ProtoBase
{
    public byte ModuleType;
    public byte ModuleID;
    public int LightLen;
    public List<S1BattleProto2022TechCoreLightCtrl> LightCtrls = new List<S1BattleProto2022TechCoreLightCtrl>();

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(ModuleID);
        buffer.WriteInt(LightLen);
        foreach (var v in LightCtrls) v.Pack(buffer);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ModuleType = buffer.ReadByte();
        ModuleID = buffer.ReadByte();
        LightLen = buffer.ReadInt();
        LightCtrls.Clear();
        // Each entry is built fresh and unpacked in place, and its nested Color reads its own
        // bytes before the next entry begins.
        for (int i = 0; i < LightLen; i++) LightCtrls.Add((S1BattleProto2022TechCoreLightCtrl)new S1BattleProto2022TechCoreLightCtrl().UnPack(header, buffer));
        return this;
    }

    /// <summary>
    /// 6 bytes of prefix plus each entry's GetSize, which is 20 plus its Color's size.
    /// </summary>
    public override int GetSize() => 1 + 1 + 4 + LightCtrls.Sum(v => v.GetSize());
}

/// <summary>
/// Five ints then Color, in the same order as the TechCoreLightEffect struct. The colour's width
/// comes from its own GetSize.
/// </summary>
public class S1BattleProto2022TechCoreLightCtrl : S1ProtoBase
{
    public int Effect;
    public int Penrod;
    public int FlowShiftTimeMs;
    public int TargetAngel;
    public int BreathTimeMs;
    public S1BattleProto2022_LedColor Color = new S1BattleProto2022_LedColor();

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(Effect);
        buffer.WriteInt(Penrod);
        buffer.WriteInt(FlowShiftTimeMs);
        buffer.WriteInt(TargetAngel);
        buffer.WriteInt(BreathTimeMs);
        Color.Pack(buffer);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Effect = buffer.ReadInt();
        Penrod = buffer.ReadInt();
        FlowShiftTimeMs = buffer.ReadInt();
        TargetAngel = buffer.ReadInt();
        BreathTimeMs = buffer.ReadInt();
        Color.UnPack(header, buffer);
        return this;
    }

    public override int GetSize() => 4 + 4 + 4 + 4 + 4 + Color.GetSize();
}

/// <summary>
/// Ten ints, 40 bytes. unix_time_gap stands where the SiloEnvCameraStatus struct has
/// time_gap_camera2IOCtrl.
/// </summary>
public class S1BattleProto2022_SiloEnvCameraStatus : S1ProtoBase
{
    public int errorcode;
    public int frame_rate;
    public int unix_time_gap;
    public int error_offline;
    public int error_mark_disable;
    public int error_work_abnormally;
    public int error_overheat;
    public int error_timestamp;
    public int error_ntp_unconnected;
    public int temperature;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(errorcode);
        buffer.WriteInt(frame_rate);
        buffer.WriteInt(unix_time_gap);
        buffer.WriteInt(error_offline);
        buffer.WriteInt(error_mark_disable);
        buffer.WriteInt(error_work_abnormally);
        buffer.WriteInt(error_overheat);
        buffer.WriteInt(error_timestamp);
        buffer.WriteInt(error_ntp_unconnected);
        buffer.WriteInt(temperature);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        errorcode = buffer.ReadInt();
        frame_rate = buffer.ReadInt();
        unix_time_gap = buffer.ReadInt();
        error_offline = buffer.ReadInt();
        error_mark_disable = buffer.ReadInt();
        error_work_abnormally = buffer.ReadInt();
        error_overheat = buffer.ReadInt();
        error_timestamp = buffer.ReadInt();
        error_ntp_unconnected = buffer.ReadInt();
        temperature = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4;
}

/// <summary>
/// Pack writes the statuses back to back first, 40 bytes each, and only then unixtimeStamp and
/// listLen, so no count precedes the list. GetSize is 40 per status plus 8; for example, eight
/// statuses give 328. The SiloEnvCamerasInfo struct instead puts its stamp before a fixed eight
/// statuses.
/// </summary>
public class S1BattleProto2022_SiloEnvCamerasInfo : S1ProtoBase
{
    public List<S1BattleProto2022_SiloEnvCameraStatus> siloEnvCameraStatuses = new List<S1BattleProto2022_SiloEnvCameraStatus>();
    public int unixtimeStamp;
    public int listLen;

    public override void Pack(ByteBuffer buffer)
    {
        foreach (var v in siloEnvCameraStatuses) v.Pack(buffer);
        buffer.WriteInt(unixtimeStamp);
        buffer.WriteInt(listLen);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        siloEnvCameraStatuses.Clear();
        unixtimeStamp = buffer.ReadInt();
        listLen = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => siloEnvCameraStatuses.Sum(v => v.GetSize()) + 4 + 4;
}

/// <summary>
/// A ulong stamp then two ushorts, 12 bytes by GetSize.
/// </summary>
public class S1BattleProto2022_SiloEnvMissleData : S1ProtoBase
{
    public ulong unix_time_stamp;
    public ushort speed;
    public ushort angle;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(unix_time_stamp);
        buffer.WriteUShort(speed);
        buffer.WriteUShort(angle);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        unix_time_stamp = buffer.ReadULong();
        speed = buffer.ReadUShort();
        angle = buffer.ReadUShort();
        return this;
    }

    public override int GetSize() => 8 + 2 + 2;
}

/// <summary>
/// Three ints then 4 bytes per element. DataLen is written as stored, so the caller keeps it equal
/// to Data.Count. With Data holding 8 values, GetSize gives 44.
/// </summary>
public class S1BattleProto2023ClientRobotCustomMessage : S1ProtoBase
{
    public int SenderId;
    public int ReceiverId;
    public int DataLen;
    public List<int> Data = new List<int>();

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(SenderId);
        buffer.WriteInt(ReceiverId);
        buffer.WriteInt(DataLen);
        foreach (var v in Data) buffer.WriteInt(v);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        SenderId = buffer.ReadInt();
        ReceiverId = buffer.ReadInt();
        DataLen = buffer.ReadInt();
        Data.Clear();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4 + Data.Count * 4;
}

/// <summary>
/// A single count, OffsetXListNum, precedes both OffsetX and OffsetY, which Pack writes back to
/// back before SenderID. Both lists need OffsetXListNum elements for that count to hold. With three
/// each, GetSize gives 16 + 12 + 12 + 4 = 44.
/// </summary>
public class S1BattleProto2023ClientRobotPathPlanInfo : S1ProtoBase
{
    public int Intention;
    public int StartPosX;
    public int StartPosY;
    public int OffsetXListNum;
    public List<int> OffsetX = new List<int>();
    public List<int> OffsetY = new List<int>();
    public int SenderID;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(Intention);
        buffer.WriteInt(StartPosX);
        buffer.WriteInt(StartPosY);
        buffer.WriteInt(OffsetXListNum);
        foreach (var v in OffsetX) buffer.WriteInt(v);
        foreach (var v in OffsetY) buffer.WriteInt(v);
        buffer.WriteInt(SenderID);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Intention = buffer.ReadInt();
        StartPosX = buffer.ReadInt();
        StartPosY = buffer.ReadInt();
        OffsetXListNum = buffer.ReadInt();
        OffsetX.Clear();
        OffsetY.Clear();
        SenderID = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4 + 4 + OffsetX.Count * 4 + OffsetY.Count * 4 + 4;
}

/// <summary>
/// A ulong time then an int, 12 bytes by GetSize.
/// </summary>
public class S1BattleProto2023EnergyAngleReport : S1ProtoBase
{
    public ulong UnixTimeMs;
    public int RotateDeg;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(UnixTimeMs);
        buffer.WriteInt(RotateDeg);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        UnixTimeMs = buffer.ReadULong();
        RotateDeg = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 8 + 4;
}

public class S1BattleProto2023ExchangeProErrorInfo : S1BattleProtoArmMotorState { }

/// <summary>
/// One int, 4 bytes, the IRArmorLightCtrl struct's brightness.
/// </summary>
public class S1BattleProto2023IRArmorLightCtrl : S1ProtoBase
{
    public int Brightness;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(Brightness);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Brightness = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4;
}

/// <summary>
/// One ushort, 2 bytes.
/// </summary>
public class S1BattleProto2023IRArmorSelfCheck : S1ProtoBase
{
    public ushort Cmd;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(Cmd);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Cmd = buffer.ReadUShort();
        return this;
    }

    public override int GetSize() => 2;
}

/// <summary>
/// Three ints, 12 bytes, the IRArmorSelfCheckAck struct's values in its order.
/// </summary>
public class S1BattleProto2023IRArmorSelfCheckAck : S1ProtoBase
{
    public int State;
    public int RxIrLedStatusLeft;
    public int RxIrLedStatusRight;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(State);
        buffer.WriteInt(RxIrLedStatusLeft);
        buffer.WriteInt(RxIrLedStatusRight);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        State = buffer.ReadInt();
        RxIrLedStatusLeft = buffer.ReadInt();
        RxIrLedStatusRight = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4;
}

/// <summary>
/// One int, 4 bytes.
/// </summary>
public class S1BattleProto2023LaserDetectRecvLightSetting : S1ProtoBase
{
    public int tiggerThresholder;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(tiggerThresholder);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        tiggerThresholder = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4;
}

/// <summary>
/// Two ints, 8 bytes.
/// </summary>
public class S1BattleProto2023LaserDetectRecvLightStatus : S1ProtoBase
{
    public int tiggerThresholder;
    public int res;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(tiggerThresholder);
        buffer.WriteInt(res);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        tiggerThresholder = buffer.ReadInt();
        res = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4;
}

/// <summary>
/// One int, 4 bytes.
/// </summary>
public class S1BattleProto2023LaserDetectSetting : S1ProtoBase
{
    public int tiggerSetArea;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(tiggerSetArea);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        tiggerSetArea = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4;
}

/// <summary>
/// Three ints, 12 bytes, in the LaserDetectStatus struct's order.
/// </summary>
public class S1BattleProto2023LaserDetectStatus : S1ProtoBase
{
    public int tiggerSetArea;
    public int timeStamp;
    public int isTrigger;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(tiggerSetArea);
        buffer.WriteInt(timeStamp);
        buffer.WriteInt(isTrigger);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        tiggerSetArea = buffer.ReadInt();
        timeStamp = buffer.ReadInt();
        isTrigger = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4;
}

/// <summary>
/// The four ArmorHitedLightSetting values followed by two module bytes, 18 bytes by GetSize.
/// </summary>
public class S1BattleProto2023RobotArmorHitedLightSetting : S1ProtoBase
{
    public int serverControll;
    public int setSmallAttack;
    public int setGolfAttack;
    public int setCollisionAttack;
    public byte ModuleType;
    public byte ModuleID;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(serverControll);
        buffer.WriteInt(setSmallAttack);
        buffer.WriteInt(setGolfAttack);
        buffer.WriteInt(setCollisionAttack);
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(ModuleID);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        serverControll = buffer.ReadInt();
        setSmallAttack = buffer.ReadInt();
        setGolfAttack = buffer.ReadInt();
        setCollisionAttack = buffer.ReadInt();
        ModuleType = buffer.ReadByte();
        ModuleID = buffer.ReadByte();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4 + 4 + 1 + 1;
}

/// <summary>
/// Pack writes the two module bytes first, then eight ints, 34 bytes, which is the total GetSize
/// gives.
/// </summary>
public class S1BattleProto2023RobotArmorLife : S1ProtoBase
{
    public byte ModuleType;
    public byte ModuleId;
    public int TargetMcu;
    public int AckModuleId;
    public int AckModuleType;
    public int PeriphVersion;
    public int SensorVersion;
    public int ErrorCode;
    public int BulletCount;
    public int GolfCount;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(ModuleId);
        buffer.WriteInt(TargetMcu);
        buffer.WriteInt(AckModuleId);
        buffer.WriteInt(AckModuleType);
        buffer.WriteInt(PeriphVersion);
        buffer.WriteInt(SensorVersion);
        buffer.WriteInt(ErrorCode);
        buffer.WriteInt(BulletCount);
        buffer.WriteInt(GolfCount);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ModuleType = buffer.ReadByte();
        ModuleId = buffer.ReadByte();
        TargetMcu = buffer.ReadInt();
        AckModuleId = buffer.ReadByte();
        AckModuleType = buffer.ReadByte();
        PeriphVersion = buffer.ReadInt();
        SensorVersion = buffer.ReadInt();
        ErrorCode = buffer.ReadInt();
        BulletCount = buffer.ReadInt();
        GolfCount = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 1 + 1 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4;
}

/// <summary>
/// Two ints, 8 bytes.
/// </summary>
public class S1BattleProto2023RobotChargeData : S1ProtoBase
{
    public int averageCurrent;
    public int chargingEnergy;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(averageCurrent);
        buffer.WriteInt(chargingEnergy);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        averageCurrent = buffer.ReadInt();
        chargingEnergy = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4;
}

/// <summary>
/// One int, 4 bytes.
/// </summary>
public class S1BattleProto2023RobotClearEnergyValue : S1ProtoBase
{
    public int res;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(res);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        res = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4;
}

/// <summary>
/// One int, 4 bytes, the SensorTotalEnergy struct's total_energy.
/// </summary>
public class S1BattleProto2023RobotSensorTotalEnergy : S1ProtoBase
{
    public int TotalEnergy;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(TotalEnergy);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        TotalEnergy = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4;
}

/// <summary>
/// Seventeen ushorts, 34 bytes: Cmd, six opponent progress values, six own marks, then four UAV
/// values.
/// </summary>
public class S1BattleProto2023StuRadarMarkProgress : S1ProtoBase
{
    public ushort Cmd;
    public ushort opponent_1_marked_progress;
    public ushort opponent_2_marked_progress;
    public ushort opponent_3_marked_progress;
    public ushort opponent_4_marked_progress;
    public ushort opponent_6_marked_progress;
    public ushort opponent_7_marked_progress;
    public ushort own_1_robot_special_mark;
    public ushort own_2_robot_special_mark;
    public ushort own_3_robot_special_mark;
    public ushort own_4_robot_special_mark;
    public ushort own_6_robot_special_mark;
    public ushort own_7_robot_special_mark;
    public ushort enemy_uav_laser_targeted;
    public ushort enemy_uav_jammed;
    public ushort own_uav_laser_targeted;
    public ushort own_uav_jammed;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(Cmd);
        buffer.WriteUShort(opponent_1_marked_progress);
        buffer.WriteUShort(opponent_2_marked_progress);
        buffer.WriteUShort(opponent_3_marked_progress);
        buffer.WriteUShort(opponent_4_marked_progress);
        buffer.WriteUShort(opponent_6_marked_progress);
        buffer.WriteUShort(opponent_7_marked_progress);
        buffer.WriteUShort(own_1_robot_special_mark);
        buffer.WriteUShort(own_2_robot_special_mark);
        buffer.WriteUShort(own_3_robot_special_mark);
        buffer.WriteUShort(own_4_robot_special_mark);
        buffer.WriteUShort(own_6_robot_special_mark);
        buffer.WriteUShort(own_7_robot_special_mark);
        buffer.WriteUShort(enemy_uav_laser_targeted);
        buffer.WriteUShort(enemy_uav_jammed);
        buffer.WriteUShort(own_uav_laser_targeted);
        buffer.WriteUShort(own_uav_jammed);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Cmd = buffer.ReadUShort();
        opponent_1_marked_progress = buffer.ReadUShort();
        opponent_2_marked_progress = buffer.ReadUShort();
        opponent_3_marked_progress = buffer.ReadUShort();
        opponent_4_marked_progress = buffer.ReadUShort();
        opponent_6_marked_progress = buffer.ReadUShort();
        opponent_7_marked_progress = buffer.ReadUShort();
        own_1_robot_special_mark = buffer.ReadUShort();
        own_2_robot_special_mark = buffer.ReadUShort();
        own_3_robot_special_mark = buffer.ReadUShort();
        own_4_robot_special_mark = buffer.ReadUShort();
        own_6_robot_special_mark = buffer.ReadUShort();
        own_7_robot_special_mark = buffer.ReadUShort();
        enemy_uav_laser_targeted = buffer.ReadUShort();
        enemy_uav_jammed = buffer.ReadUShort();
        own_uav_laser_targeted = buffer.ReadUShort();
        own_uav_jammed = buffer.ReadUShort();
        return this;
    }

    public override int GetSize() => 2 + 2 + 2 + 2 + 2 + 2 + 2 + 2 + 2 + 2 + 2 + 2 + 2 + 2 + 2 + 2 + 2;
}

/// <summary>
/// Eight ints, 32 bytes, in the same order as the TechCoreErrorInfo struct.
/// </summary>
public class S1BattleProto2023TechCoreErrorInfo : S1ProtoBase
{
    public int StackErrorCode;
    public int reserved_3;
    public int reserved_2;
    public int magnet_temperature;
    public int current_light;
    public int current_magnet;
    public int io_download_loss_rate;
    public int robotarm_lossrate;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(StackErrorCode);
        buffer.WriteInt(reserved_3);
        buffer.WriteInt(reserved_2);
        buffer.WriteInt(magnet_temperature);
        buffer.WriteInt(current_light);
        buffer.WriteInt(current_magnet);
        buffer.WriteInt(io_download_loss_rate);
        buffer.WriteInt(robotarm_lossrate);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        StackErrorCode = buffer.ReadInt();
        reserved_3 = buffer.ReadInt();
        reserved_2 = buffer.ReadInt();
        magnet_temperature = buffer.ReadInt();
        current_light = buffer.ReadInt();
        current_magnet = buffer.ReadInt();
        io_download_loss_rate = buffer.ReadInt();
        robotarm_lossrate = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4;
}

/// <summary>
/// Adds nothing; packs as S1BattleProtoArmMotorState.
/// </summary>
public class S1BattleProto2023_OutPostArmorResetAck : S1BattleProtoArmMotorState { }

/// <summary>
/// Adds nothing; packs as S1BattleProtoArmMotorState, the same layout as the reset ack.
/// </summary>
public class S1BattleProto2023_OutPostArmorResetFinish : S1BattleProtoArmMotorState { }

/// <summary>
/// Cmd (ushort), Seq, then two module bytes, 8 bytes by GetSize.
/// </summary>
public class S1BattleProto2023_OutPostArmorResetReq : S1ProtoBase
{
    public ushort Cmd;
    public int Seq;
    public byte ModuleType;
    public byte ModuleId;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(Cmd);
        buffer.WriteInt(Seq);
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(ModuleId);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Cmd = buffer.ReadUShort();
        Seq = buffer.ReadInt();
        ModuleType = buffer.ReadByte();
        ModuleId = buffer.ReadByte();
        return this;
    }

    public override int GetSize() => 2 + 4 + 1 + 1;
}

/// <summary>
/// Two ints, 8 bytes.
/// </summary>
public class S1BattleProto2023_OutPostStatus : S1ProtoBase
{
    public int error_over_current;
    public int error_over_speedgap;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(error_over_current);
        buffer.WriteInt(error_over_speedgap);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        error_over_current = buffer.ReadInt();
        error_over_speedgap = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4;
}

/// <summary>
/// Nine ints, 36 bytes.
/// </summary>
public class S1BattleProto2024ArmorLightInfoWatch : S1ProtoBase
{
    public int ServerLightmask;
    public int RobotLightmask;
    public int CurHP;
    public int Armor_ctr_light_enable;
    public int Armor_ctr_light_cnt;
    public int Armor_monitor_change;
    public int Armor_monitor_enable;
    public int Robot_use_light_priority;
    public int Armor_use_func;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(ServerLightmask);
        buffer.WriteInt(RobotLightmask);
        buffer.WriteInt(CurHP);
        buffer.WriteInt(Armor_ctr_light_enable);
        buffer.WriteInt(Armor_ctr_light_cnt);
        buffer.WriteInt(Armor_monitor_change);
        buffer.WriteInt(Armor_monitor_enable);
        buffer.WriteInt(Robot_use_light_priority);
        buffer.WriteInt(Armor_use_func);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ServerLightmask = buffer.ReadInt();
        RobotLightmask = buffer.ReadInt();
        CurHP = buffer.ReadInt();
        Armor_ctr_light_enable = buffer.ReadInt();
        Armor_ctr_light_cnt = buffer.ReadInt();
        Armor_monitor_change = buffer.ReadInt();
        Armor_monitor_enable = buffer.ReadInt();
        Robot_use_light_priority = buffer.ReadInt();
        Armor_use_func = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4;
}

public class S1BattleProto2024BRIRERELCamera2024Cfg : S1ProtoBase
{
    // The three tables' entries come in the robot struct's layout (no file names their fields), ListCnt0 of each.
    public int ListCnt0;
    public List<brirerel_match_frequency_info_t> OfficialGame = new List<brirerel_match_frequency_info_t>();
    public List<brirerel_match_frequency_info_t> StudentJapan = new List<brirerel_match_frequency_info_t>();
    public List<brirerel_match_frequency_info_t> Reserve = new List<brirerel_match_frequency_info_t>();

    /// <summary>
    /// Pack writes ListCnt0 once, then the entries of OfficialGame, StudentJapan and Reserve in
    /// that order. UnPack reads ListCnt0 entries into each list in turn, so every list needs
    /// ListCnt0 entries for a round trip; ListCnt0 = 2 means six entries follow.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(ListCnt0);
        foreach (var v in OfficialGame.Concat(StudentJapan).Concat(Reserve)) buffer.WriteBytes(ProtoManager.StructToBytes(v));
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ListCnt0 = buffer.ReadInt();
        foreach (var list in new[] { OfficialGame, StudentJapan, Reserve })
        {
            list.Clear();
            for (int i = 0; i < ListCnt0; i++)
                list.Add(ProtoManager.ByteToStructure<brirerel_match_frequency_info_t>(buffer.ReadBytes(Marshal.SizeOf(typeof(brirerel_match_frequency_info_t)))));
        }
        return this;
    }

    /// <summary>
    /// 4 bytes for the count plus the total number of entries times Marshal.SizeOf of
    /// brirerel_match_frequency_info_t.
    /// </summary>
    public override int GetSize() => 4 + (OfficialGame.Count + StudentJapan.Count + Reserve.Count) * Marshal.SizeOf(typeof(brirerel_match_frequency_info_t));
}

/// <summary>
/// Two ints, 8 bytes.
/// </summary>
public class S1BattleProto2024BRIRERELCameraInfoPush : S1ProtoBase
{
    public int FanSpeed;
    public int Temperature;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(FanSpeed);
        buffer.WriteInt(Temperature);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        FanSpeed = buffer.ReadInt();
        Temperature = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4 + 4;
}

/// <summary>
/// One int, 4 bytes.
/// </summary>
public class S1BattleProto2024BrirerelMcSetExchangesMatchMatchfreq : S1ProtoBase
{
    public int FrequencyChannel;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(FrequencyChannel);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        FrequencyChannel = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4;
}

/// <summary>
/// One int, 4 bytes, the country value of brirerel_vt_get_camera_country_rsp.
/// </summary>
public class S1BattleProto2024GetCameraCountryRsp : S1ProtoBase
{
    public int countryCode;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(countryCode);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        countryCode = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4;
}

/// <summary>
/// One int, 4 bytes, the camera_version value.
/// </summary>
public class S1BattleProto2024GetCameraVersionRsp : S1ProtoBase
{
    public int Version;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(Version);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Version = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4;
}

/// <summary>
/// One int, 4 bytes.
/// </summary>
public class S1BattleProto2024RobotChassisEnergySegmentData : S1ProtoBase
{
    public int chassisEnergy;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(chassisEnergy);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        chassisEnergy = buffer.ReadInt();
        return this;
    }

    public override int GetSize() => 4;
}

/// <summary>
/// One int, 4 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SensorTotalEnergy
{
    public int total_energy;
}

/// <summary>
/// The six parts stored inline in order, 283 bytes. That is the same total
/// S1BattleProto2022Server2RadarRadioAllData.GetSize adds up.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Server2RadarRadioAllData
{
    public Server2RadarRadioEnemyPosition positionInfo;
    public Server2RadarRadioEnemyHp hpInfo;
    public Server2RadarRadioEnemyBullet bulletsInfo;
    public Server2RadarRadioEnemyResource resourceInfo;
    public Server2RadarRadioEnemyRobotBuffs buffInfo;
    public Server2RadarRadioSecretKey secretKeyInfo;
}

/// <summary>
/// Five ints, 20 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Server2RadarRadioEnemyBullet
{
    public int HeroBullet;
    public int Infan3Bullet;
    public int Infan4Bullet;
    public int UavBullet;
    public int SentryBullet;
}

/// <summary>
/// Six ints, 24 bytes. Rsv0 keeps a slot between Infan4Hp and SentryHp, so SentryHp sits at offset
/// 20.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Server2RadarRadioEnemyHp
{
    public int HeroHp;
    public int EngineerHp;
    public int Infan3Hp;
    public int Infan4Hp;
    public int Rsv0;
    public int SentryHp;
}

/// <summary>
/// Twelve ints, 48 bytes, an x then y for each of six robots.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Server2RadarRadioEnemyPosition
{
    public int HeroPosX;
    public int HeroPosY;
    public int EngineerPosX;
    public int EngineerPosY;
    public int Infan3PosX;
    public int Infan3PosY;
    public int Infan4PosX;
    public int Infan4PosY;
    public int UavPosX;
    public int UavPosY;
    public int SentryPosX;
    public int SentryPosY;
}

/// <summary>
/// Fifteen ints, 60 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Server2RadarRadioEnemyResource
{
    public int LeftGold;
    public int TotalGold;
    public int SupplyAreaStatus;
    public int CentralHighlandStatus;
    public int TrapezoidHighlandStatus;
    public int FortressStatus;
    public int OutpostStatus;
    public int BaseBuffStatus;
    public int EnemySidePreRampTunnelStatusl;
    public int EnemySidePostRampTunnelStatus;
    public int OurSidePreRampTunnelStatus;
    public int OurSidePostRampTunnelStatus;
    public int EnemyHighlandUpperModuleStatus;
    public int EnemyRampUpperModuleStatus;
    public int EnemyRoadUpperModuleStatus;
}

/// <summary>
/// Thirty-one ints, 124 bytes. They are five buff values for each of five robots, then the sentry
/// form type and five robot status values.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Server2RadarRadioEnemyRobotBuffs
{
    public int HeroHealBuff;
    public int HeroHeatCoolBuff;
    public int HeroDefenseBuff;
    public int HeroNegativeDefenseBuff;
    public int HeroAttackBuff;
    public int EngineerHealBuff;
    public int EngineerHeatCoolBuff;
    public int EngineerDefenseBuff;
    public int EngineerNegativeDefenseBuff;
    public int EngineerAttackBuff;
    public int Infantry3HealBuff;
    public int Infantry3HeatCoolBuff;
    public int Infantry3DefenseBuff;
    public int Infantry3NegativeDefenseBuff;
    public int Infantry3AttackBuff;
    public int Infantry4HealBuff;
    public int Infantry4HeatCoolBuff;
    public int Infantry4DefenseBuff;
    public int Infantry4NegativeDefenseBuff;
    public int Infantry4AttackBuff;
    public int SentryHealBuff;
    public int SentryHeatCoolBuff;
    public int SentryDefenseBuff;
    public int SentryNegativeDefenseBuff;
    public int SentryAttackBuff;
    public int SentryCurrentFormType;
    public int HeroRobotStatus;
    public int EngineerRobotStatus;
    public int Infantry3RobotStatus;
    public int Infantry4RobotStatus;
    public int SentryRobotStatus;
}

/// <summary>
/// 7 bytes: dataLen at offset 0, then SecretKeyASCII at offsets 1–6. The array must hold exactly
/// six bytes for marshalling.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Server2RadarRadioSecretKey
{
    public byte dataLen;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    public byte[] SecretKeyASCII;
}

/// <summary>
/// 4 + 8 × 40 = 324 bytes. siloEnvCameraStatuses must hold exactly eight entries.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SiloEnvCamerasInfo
{
    public int unix_time_stamp;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public SiloEnvCameraStatus[] siloEnvCameraStatuses;
}

/// <summary>
/// Ten ints, 40 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SiloEnvCameraStatus
{
    public int errorcode;
    public int frame_rate;
    public int time_gap_camera2IOCtrl;
    public int error_offline;
    public int error_mark_disable;
    public int error_work_abnormally;
    public int error_overheat;
    public int error_timestamp;
    public int error_ntp_unconnected;
    public int temperature;
}

/// <summary>
/// With Pack = 1, type is at offset 0, loss at 1 and delay at 5, 7 bytes in all. Default alignment
/// would pad this to 12.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct StudentSerialPortInfos
{
    public byte type;
    public int loss;
    public ushort delay;
}

/// <summary>
/// Four ints, 16 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechCoreCtrCMD
{
    public int seq;
    public int command;
    public int reserved2;
    public int reserved1;
}

/// <summary>
/// Three ints, 12 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechCoreCtrCMDAck
{
    public int last_recved_cmd;
    public int running_cmd;
    public int seq;
}

/// <summary>
/// One ushort, 2 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechCoreDockingDeviceCtrl
{
    public ushort cmd;
}

/// <summary>
/// One ushort, 2 bytes, the same layout as TechCoreDockingDeviceCtrl.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechCoreDockingDeviceMagnetCtrl
{
    public ushort cmd;
}

/// <summary>
/// Thirteen ints, 52 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechCoreDockingDeviceState
{
    public int innerData;
    public int ctrlMode;
    public int errCode;
    public int sensor1State;
    public int sensor2State;
    public int sensor3State;
    public int magnetState;
    public int vertical_pos;
    public int rotation_pos;
    public int vertical_rotation_pos;
    public int lastRecvDeviceCmd;
    public int lastRecvMagnetCmd;
    public int sensor4State;
}

/// <summary>
/// Eight ints, 32 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechCoreErrorInfo
{
    public int StackErrorCode;
    public int reserved_3;
    public int reserved_2;
    public int magnet_temperature;
    public int current_light;
    public int current_magnet;
    public int io_download_loss_rate;
    public int robotarm_lossrate;
}

/// <summary>
/// Five ints, then a LedColor stored inline after them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechCoreLightEffect
{
    public int Effect;
    public int Penrod;
    public int FlowShiftTimeMs;
    public int TargetAngel;
    public int BreathTimeMs;
    public LedColor Color;
}

/// <summary>
/// Two ints, 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechCorePosition
{
    public int positionIndex;
    public int seq;
}

/// <summary>
/// Seven ints, 28 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechCoreRealPosition
{
    public int x;
    public int y;
    public int z;
    public int roll;
    public int yaw;
    public int pitch;
    public int seq;
}

/// <summary>
/// A ushort then an int: 6 bytes with Pack = 1, with seq at offset 2.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechCoreSetArmRunSpeed
{
    public ushort speed;
    public int seq;
}

/// <summary>
/// The same 56-byte layout as ExchangeProErrorInfo.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechCoreSetArmRunSpeedAck
{
    public int StackErrorCode;
    public int Reserved;
    public ushort speed;
    public int seq;
    public int last_recved_cmd;
    public int running_cmd;
    public int state;
    public int x;
    public int y;
    public int z;
    public int pitch;
    public int yaw;
    public int roll;
    public ushort cmd;
    public int position;
}

/// <summary>
/// Eight TechCoreLightEffect entries inline. light_ctrl must hold exactly eight for marshalling.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TechCoreSetLightEffect
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public TechCoreLightEffect[] light_ctrl;
}

/// <summary>
/// Two ints, 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct baseDartTargetActionFeedBack
{
    public int cost_time;
    public int errorcode;
}

/// <summary>
/// 14 bytes with Pack = 1: timestamp at 0–7, cmd at 8–9 and position at 10–13.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct baseDartTargetControl
{
    public ulong timestamp;
    public ushort cmd;
    public int position;
}

/// <summary>
/// Three ints and a ushort, 14 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct baseDartTargetControlAck
{
    public int errorcode;
    public int recv_timestamp;
    public int send_timestamp;
    public ushort cmd;
}

/// <summary>
/// Declares no fields. S1BattleProto2024BRIRERELCamera2024Cfg reads and writes entries by
/// Marshal.SizeOf of this type, so any field added here changes that stride.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct brirerel_match_frequency_info_t
{
}

/// <summary>
/// One int, 4 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct brirerel_mc_camera2024_cfg_table_set_rsp
{
    public int ret_code;
}

/// <summary>
/// Three tables of 22 inline entries each. Each array must hold exactly 22 elements when
/// marshalled.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct brirerel_mc_camera2024_cfg_table_t
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
    public brirerel_match_frequency_info_t[] official_game;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
    public brirerel_match_frequency_info_t[] student_japan;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
    public brirerel_match_frequency_info_t[] reserve;
}

/// <summary>
/// Declares no fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct brirerel_vt_get_camera_country_req
{
}

/// <summary>
/// One int, 4 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct brirerel_vt_get_camera_country_rsp
{
    public int country;
}

/// <summary>
/// Declares no fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct brirerel_vt_get_camera_version_req
{
}

/// <summary>
/// One int, 4 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct brirerel_vt_get_camera_version_rsp
{
    public int camera_version;
}

/// <summary>
/// Declares no fields; S1BattleProto2022EnergyArmorLife likewise packs nothing.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_armor_life
{
}

/// <summary>
/// Declares no fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct energy_test_mode_set
{
}
