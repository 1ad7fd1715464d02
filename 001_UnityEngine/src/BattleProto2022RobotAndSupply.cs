/*
 * Defines fixed-layout binary messages for capacitor tests, robot status and firing, the dart
 * launcher station, FlyCat lights and state, and the supply station, each derived from
 * S1ProtoBase. Every class implements the same three-method contract: Pack writes fields to a
 * ByteBuffer in a fixed order, UnPack reads them back in that same order and returns this, and
 * GetSize adds up the byte widths Pack writes (byte 1, short/ushort 2, int/uint/float 4, ulong 8).
 * Composite messages call their nested blocks' Pack, UnPack and GetSize at the matching position,
 * so a block's size shifts every field after it. Two variable parts exist: a reserved byte list
 * prefixed by an int count, and six byte lists sharing one byte-sized length.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Capacitor test result made of seven floats; GetSize reports 7 × 4 = 28 bytes.
/// </summary>
[System.ComponentModel.Description("电容检测-检测结果-PushCAPInfo")]
public class S1BattleProto2022RobotPushCAPInfo : S1ProtoBase
{
	public float voltage_first;
	public float voltage_final;
	public float measure_time;
	public float output_q_energy;
	public float recharing_q_energy;
	public float measure_cap;
	public float check_cap;
	/// <summary>
	/// The write order here is the wire layout. All seven fields are floats of the same width, so
	/// swapping two lines here or in UnPack raises no error and just swaps the values on the
	/// receiving side.
	/// </summary>
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteFloat(voltage_first);
		buffer.WriteFloat(voltage_final);
		buffer.WriteFloat(measure_time);
		buffer.WriteFloat(output_q_energy);
		buffer.WriteFloat(recharing_q_energy);
		buffer.WriteFloat(measure_cap);
		buffer.WriteFloat(check_cap);
	}
	/// <summary>
	/// The header argument is not used. Each read overwrites a field in place, and the method
	/// returns the same instance rather than a new one.
	/// </summary>
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		voltage_first = buffer.ReadFloat();
		voltage_final = buffer.ReadFloat();
		measure_time = buffer.ReadFloat();
		output_q_energy = buffer.ReadFloat();
		recharing_q_energy = buffer.ReadFloat();
		measure_cap = buffer.ReadFloat();
		check_cap = buffer.ReadFloat();
		return this;
	}
	/// <summary>
	/// One 4-byte term per float written by Pack, giving 28. Adding a field to Pack without adding
	/// a term here makes the reported size disagree with the bytes actually written.
	/// </summary>
	public override int GetSize()
	{
		int size = 0;
		size += 4;
		size += 4;
		size += 4;
		size += 4;
		size += 4;
		size += 4;
		size += 4;
		return size;
	}
}


/// <summary>
/// Real-time capacitor push made of eight floats, 32 bytes. The shared fields are not in the result
/// message's order: here recharing_q_energy comes before output_q_energy, and voltage_first and
/// measure_time come before measure_cap.
/// </summary>
[System.ComponentModel.Description("电容检测-实时推送-PushCAPRTInfo")]
public class S1BattleProto2022RobotPushCAPRTInfo : S1ProtoBase
{
	public float voltage;
	public float output_current;
	public float recharging_current;
	public float voltage_first;
	public float measure_time;
	public float measure_cap;
	public float recharing_q_energy;
	public float output_q_energy;
	/// <summary>
	/// The order follows the field declarations above. Because the result message places the two
	/// energy values the other way round, the two Pack methods cannot be merged or copied into each
	/// other without changing one of the layouts.
	/// </summary>
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteFloat(voltage);
		buffer.WriteFloat(output_current);
		buffer.WriteFloat(recharging_current);
		buffer.WriteFloat(voltage_first);
		buffer.WriteFloat(measure_time);
		buffer.WriteFloat(measure_cap);
		buffer.WriteFloat(recharing_q_energy);
		buffer.WriteFloat(output_q_energy);
	}
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		voltage = buffer.ReadFloat();
		output_current = buffer.ReadFloat();
		recharging_current = buffer.ReadFloat();
		voltage_first = buffer.ReadFloat();
		measure_time = buffer.ReadFloat();
		measure_cap = buffer.ReadFloat();
		recharing_q_energy = buffer.ReadFloat();
		output_q_energy = buffer.ReadFloat();
		return this;
	}
	/// <summary>
	/// Eight float terms of 4 bytes each, 8 × 4 = 32.
	/// </summary>
	public override int GetSize()
	{
		int size = 0;
		size += 4;
		size += 4;
		size += 4;
		size += 4;
		size += 4;
		size += 4;
		size += 4;
		size += 4;
		return size;
	}
}


/// <summary>
/// Sensor readings: three floats followed by one status byte, 13 bytes in total.
/// </summary>
[System.ComponentModel.Description("电容检测-传感器数值-PushSensorInfo")]
public class S1BattleProto2022RobotPushSensorInfo : S1ProtoBase
{
	public float voltage;
	public float output_current;
	public float recharging_current;
	public byte status;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteFloat(voltage);
		buffer.WriteFloat(output_current);
		buffer.WriteFloat(recharging_current);
		// The status byte comes last, so the three floats sit at offsets 0, 4 and 8, and the byte
		// sits at offset 12.
		buffer.WriteByte(status);
	}
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		voltage = buffer.ReadFloat();
		output_current = buffer.ReadFloat();
		recharging_current = buffer.ReadFloat();
		status = buffer.ReadByte();
		return this;
	}
	/// <summary>
	/// 4 + 4 + 4 + 1 = 13. The trailing byte means this size is not a multiple of four.
	/// </summary>
	public override int GetSize()
	{
		int size = 0;
		size += 4;
		size += 4;
		size += 4;
		size += 1;
		return size;
	}
}


/// <summary>
/// Match-level sync message. Progress, TimeRemain and Utc come first, then the nested robot block,
/// then two module bytes. The module bytes' offset therefore depends on the nested block's size.
/// </summary>
public class S1BattleProto2022RobotsDataSync : S1ProtoBase
{
    [System.ComponentModel.Description("当前比赛状态")]
    public byte Progress;
    [System.ComponentModel.Description("剩余时间，从比赛开始倒计时")]
    public ushort TimeRemain;
    [System.ComponentModel.Description("UTC时间")]
    public uint Utc;
    [System.ComponentModel.Description("机器人状态包")]
    public S1BattleProto2022RobotDataSync RobotData = new S1BattleProto2022RobotDataSync();
    public byte ModuleId;
    public byte ModuleType;
    /// <summary>
    /// The layout is 1 + 2 + 4 bytes of header fields, then the nested block, then ModuleId and
    /// ModuleType, one byte each. Moving the module bytes ahead of RobotData would change their
    /// offset for every reader.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(Progress);
        buffer.WriteUShort(TimeRemain);
        buffer.WriteUInt(Utc);
        RobotData.Pack(buffer);
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Progress = buffer.ReadByte();
        TimeRemain = buffer.ReadUShort();
        Utc = buffer.ReadUInt();
        // The received header is passed through to the nested block. RobotStatus and
        // RobotStatusData pass null to their nested blocks instead.
        RobotData.UnPack(header, buffer);
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }
    /// <summary>
    /// 1 + 2 + 4 + 1 + 1 = 9 fixed bytes, plus whatever RobotData reports.
    /// </summary>
    public override int GetSize()
    {
        int size = 0;
        size += 1;
        size += 2;
        size += 4;
        size += RobotData.GetSize();
        size += 1;
        size += 1;
        return size;
    }
}


/// <summary>
/// Wrapper whose whole payload is one RobotStatusData block; it adds no bytes of its own.
/// </summary>
public class S1BattleProto2022RobotStatus : S1ProtoBase
{
    /// <summary>
    /// This field is not initialized, so it is null until UnPack runs or a caller assigns it. Pack
    /// and GetSize dereference it directly.
    /// </summary>
    public S1BattleProto2022RobotStatusData RobotStatusData;
    public override void Pack(ByteBuffer buffer)
    {
        RobotStatusData.Pack(buffer);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        // A fresh instance is created on every UnPack, so a reference taken from an earlier decode
        // keeps its old values.
        RobotStatusData = new S1BattleProto2022RobotStatusData();
        // A null header is passed because the nested UnPack shown below does not read it.
        RobotStatusData.UnPack(null, buffer);

        return this;
    }
    /// <summary>
    /// The size is just the nested block's size, because Pack writes nothing else.
    /// </summary>
    public override int GetSize()
    {
        return RobotStatusData.GetSize();
    }
}


/// <summary>
/// Per-robot status block. It holds hit points, power and voltage readings, signal strength, a
/// hardware id and three shooter angles, then three nested blocks, a 64-bit timestamp and the
/// chassis energy float.
/// </summary>
public class S1BattleProto2022RobotStatusData : S1ProtoBase
{
    public ushort Hp;
    public float Voltage;
    public float Current;
    public float ChassisPower;
    public float PowerBuffer;
    public float GimbalVoltage;
    public float GimbalPower;
    public float ShooterVoltage;
    public float ShooterPower;
    public byte Rssi;
    public uint HwId;
    /// <summary>
    /// The three shooter angles are signed 16-bit values, 2 bytes each.
    /// </summary>
    public short ShooterPitch;
    public short ShooterRoll;
    public short ShooterYaw;
    /// <summary>
    /// Status, Uwb and PowerState start as null. UnPack creates them, while Pack and GetSize call
    /// into them without checking.
    /// </summary>
    public S1BattleProto2022RobotSystemStatus Status;
    public S1BattleProto2022UwbData Uwb;
    public S1BattleProto2022PowerSwitchState PowerState;
    public ulong TimeStamp;
    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public float chassisTotalEnergy;
    /// <summary>
    /// The nested blocks are written between ShooterYaw and TimeStamp. TimeStamp's offset therefore
    /// moves with the reserved count inside Status.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(Hp);
        buffer.WriteFloat(Voltage);
        buffer.WriteFloat(Current);
        buffer.WriteFloat(ChassisPower);
        buffer.WriteFloat(PowerBuffer);
        buffer.WriteFloat(GimbalVoltage);
        buffer.WriteFloat(GimbalPower);
        buffer.WriteFloat(ShooterVoltage);
        buffer.WriteFloat(ShooterPower);
        buffer.WriteByte(Rssi);
        buffer.WriteUInt(HwId);
        buffer.WriteShort(ShooterPitch);
        buffer.WriteShort(ShooterRoll);
        buffer.WriteShort(ShooterYaw);
        Status.Pack(buffer);
        Uwb.Pack(buffer);
        PowerState.Pack(buffer);
        buffer.WriteULong(TimeStamp);
        buffer.WriteFloat(chassisTotalEnergy);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Hp = buffer.ReadUShort();
        Voltage = buffer.ReadFloat();
        Current = buffer.ReadFloat();
        ChassisPower = buffer.ReadFloat();
        PowerBuffer = buffer.ReadFloat();
        GimbalVoltage = buffer.ReadFloat();
        GimbalPower = buffer.ReadFloat();
        ShooterVoltage = buffer.ReadFloat();
        ShooterPower = buffer.ReadFloat();
        Rssi = buffer.ReadByte();
        HwId = buffer.ReadUInt();
        ShooterPitch = buffer.ReadShort();
        ShooterRoll = buffer.ReadShort();
        ShooterYaw = buffer.ReadShort();
        // Each nested block is created fresh and then read in the order Status, Uwb, PowerState,
        // which matches Pack. Reordering these pairs misreads every following byte.
        Status = new S1BattleProto2022RobotSystemStatus();
        Status.UnPack(null, buffer);
        Uwb = new S1BattleProto2022UwbData();
        Uwb.UnPack(null, buffer);
        PowerState = new S1BattleProto2022PowerSwitchState();
        PowerState.UnPack(null, buffer);
        TimeStamp = buffer.ReadULong();
        chassisTotalEnergy = buffer.ReadFloat();
        return this;
    }
    /// <summary>
    /// Fixed part: 2 + 8 × 4 + 1 + 4 + 3 × 2 + 8 + 4 = 57 bytes. With Status at its default
    /// reserved count of 3 (41 bytes), Uwb at 20 and PowerState at 3, the total is 57 + 41 + 20 + 3
    /// = 121.
    /// </summary>
    public override int GetSize()
    {
        int size = 0;
        size += 2;
        size += 4;
        size += 4;
        size += 4;
        size += 4;
        size += 4;
        size += 4;
        size += 4;
        size += 4;
        size += 1;
        size += 4;
        size += 2;
        size += 2;
        size += 2;
        size += Status.GetSize();
        size += Uwb.GetSize();
        size += PowerState.GetSize();
        size += 8;
        size += 4;
        return size;
    }
}


/// <summary>
/// Block of 34 single-byte status fields, followed by a 4-byte reserved count and then that many
/// reserved bytes. It is the only block here whose size depends on a signed count read from the
/// wire.
/// </summary>
public class S1BattleProto2022RobotSystemStatus : S1ProtoBase
{
    /// <summary>
    /// Defaults to 3 for messages built locally. After UnPack it holds the received count, and Pack
    /// writes it as a 4-byte int.
    /// </summary>
    public int reservedCount = 3;
    public byte power;
    public byte rfid0;
    public byte rfid1;
    public byte camera;
    public byte blood0;
    public byte blood1;
    public byte shooterDetect0;
    public byte shooterDetect1;
    public byte shooterDetect2;
    public byte uwb;
    public byte armor0;
    public byte armor1;
    public byte armor2;
    public byte armor3;
    public byte armor4;
    public byte armor5;
    public byte armor6;
    public byte armor7;
    public byte armor8;
    public byte armor9;
    public byte cap;
    public byte extA0;
    public byte extA1;
    public byte extA2;
    public byte extA3;
    public byte extA4;
    public byte extA5;
    public byte extA6;
    public byte extB0;
    public byte extB1;
    public byte extB2;
    public byte extC0;
    public byte extC1;
    public byte extC2;
    /// <summary>
    /// Pack sends exactly reservedCount bytes from this list. Missing entries are written as zero
    /// and entries beyond the count are not written. For example, a one-entry list with a count of
    /// 3 sends that entry followed by two zero bytes.
    /// </summary>
    public List<byte> ReservedList = new List<byte>();
    
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(power);
        buffer.WriteByte(rfid0);
        buffer.WriteByte(rfid1);
        buffer.WriteByte(camera);
        buffer.WriteByte(blood0);
        buffer.WriteByte(blood1);
        buffer.WriteByte(shooterDetect0);
        buffer.WriteByte(shooterDetect1);
        buffer.WriteByte(shooterDetect2);
        buffer.WriteByte(uwb);
        buffer.WriteByte(armor0);
        buffer.WriteByte(armor1);
        buffer.WriteByte(armor2);
        buffer.WriteByte(armor3);
        buffer.WriteByte(armor4);
        buffer.WriteByte(armor5);
        buffer.WriteByte(armor6);
        buffer.WriteByte(armor7);
        buffer.WriteByte(armor8);
        buffer.WriteByte(armor9);
        buffer.WriteByte(cap);
        buffer.WriteByte(extA0);
        buffer.WriteByte(extA1);
        buffer.WriteByte(extA2);
        buffer.WriteByte(extA3);
        buffer.WriteByte(extA4);
        buffer.WriteByte(extA5);
        buffer.WriteByte(extA6);
        buffer.WriteByte(extB0);
        buffer.WriteByte(extB1);
        buffer.WriteByte(extB2);
        buffer.WriteByte(extC0);
        buffer.WriteByte(extC1);
        buffer.WriteByte(extC2);

        // The count goes out before the bytes so the reader knows how many follow. The loop below
        // is driven by the count, not by ReservedList.Count.
        buffer.WriteInt(reservedCount);
        for(int i=0;i<reservedCount;i++)
        {
            buffer.WriteByte(i < ReservedList.Count ? ReservedList[i] : (byte)0);
        }
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        power = buffer.ReadByte();
        rfid0 = buffer.ReadByte();
        rfid1 = buffer.ReadByte();
        camera = buffer.ReadByte();
        blood0 = buffer.ReadByte();
        blood1 = buffer.ReadByte();
        shooterDetect0 = buffer.ReadByte();
        shooterDetect1 = buffer.ReadByte();
        shooterDetect2 = buffer.ReadByte();
        uwb = buffer.ReadByte();
        armor0 = buffer.ReadByte();
        armor1 = buffer.ReadByte();
        armor2 = buffer.ReadByte();
        armor3 = buffer.ReadByte();
        armor4 = buffer.ReadByte();
        armor5 = buffer.ReadByte();
        armor6 = buffer.ReadByte();
        armor7 = buffer.ReadByte();
        armor8 = buffer.ReadByte();
        armor9 = buffer.ReadByte();
        cap = buffer.ReadByte();
        extA0 = buffer.ReadByte();
        extA1 = buffer.ReadByte();
        extA2 = buffer.ReadByte();
        extA3 = buffer.ReadByte();
        extA4 = buffer.ReadByte();
        extA5 = buffer.ReadByte();
        extA6 = buffer.ReadByte();
        extB0 = buffer.ReadByte();
        extB1 = buffer.ReadByte();
        extB2 = buffer.ReadByte();
        extC0 = buffer.ReadByte();
        extC1 = buffer.ReadByte();
        extC2 = buffer.ReadByte();

        // The count comes from the wire. A negative value is rejected with a FormatException
        // before any reserved byte is read, but by then the 34 fixed fields above have already
        // been overwritten.
        reservedCount = buffer.ReadInt();
        if (reservedCount < 0)
        {
            throw new FormatException("Invalid reserved count: " + reservedCount);
        }
        // Cleared first so that decoding again into the same instance does not append to the
        // previous list. Afterwards the list holds exactly reservedCount entries.
        ReservedList.Clear();
        for(int i=0;i<reservedCount;i++)
        {
             ReservedList.Add(buffer.ReadByte());
        }
        return this;
    }
    /// <summary>
    /// 34 one-byte fields + 4 for the count + reservedCount, so the default of 3 gives 41. It uses
    /// reservedCount rather than the list length because that count is what Pack writes.
    /// </summary>
    public override int GetSize()
    {
        int size = 0;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 4;
        size += reservedCount;
        return size;
    }
}


/// <summary>
/// Positioning block of four floats followed by four single bytes, 20 bytes. Rsv0 and Rsv1 are
/// carried through unchanged.
/// </summary>
public class S1BattleProto2022UwbData : S1ProtoBase
{
    public float X;
    public float Y;
    public float Z;
    public float Compass;
    public byte AnchorMask;
    public byte WifiEn;
    public byte Rsv0;
    public byte Rsv1;
    /// <summary>
    /// The floats come first and the bytes after, so AnchorMask sits at offset 16 inside the block.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteFloat(X);
        buffer.WriteFloat(Y);
        buffer.WriteFloat(Z);
        buffer.WriteFloat(Compass);
        buffer.WriteByte(AnchorMask);
        buffer.WriteByte(WifiEn);
        buffer.WriteByte(Rsv0);
        buffer.WriteByte(Rsv1);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        X = buffer.ReadFloat();
        Y = buffer.ReadFloat();
        Z = buffer.ReadFloat();
        Compass = buffer.ReadFloat();
        AnchorMask = buffer.ReadByte();
        WifiEn = buffer.ReadByte();
        Rsv0 = buffer.ReadByte();
        Rsv1 = buffer.ReadByte();
        return this;
    }
    /// <summary>
    /// 4 × 4 + 4 × 1 = 20.
    /// </summary>
    public override int GetSize()
    {
        int size = 0;
        size += 4;
        size += 4;
        size += 4;
        size += 4;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        return size;
    }
}


/// <summary>
/// Three power switch bytes in the order Chassis, Gimbal, Shooter, 3 bytes in total.
/// </summary>
public class S1BattleProto2022PowerSwitchState : S1ProtoBase
{
    public byte Chassis;
    public byte Gimbal;
    public byte Shooter;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(Chassis);
        buffer.WriteByte(Gimbal);
        buffer.WriteByte(Shooter);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Chassis = buffer.ReadByte();
        Gimbal = buffer.ReadByte();
        Shooter = buffer.ReadByte();
        return this;
    }
    public override int GetSize()
    {
        int size = 0;
        size += 1;
        size += 1;
        size += 1;
        return size;
    }
}


/// <summary>
/// Six byte lists that share one length byte. Pack writes each list in turn for exactly ListLen
/// bytes.
/// </summary>
public class S1BattleProto2022RobotVTMSettingFull : S1ProtoBase
{
    /// <summary>
    /// Defaults to 21. Because it is a byte, each list is limited to 0 to 255 entries. At the
    /// default length the message is 1 + 6 × 21 = 127 bytes.
    /// </summary>
    public byte ListLen = 21;
    public List<byte> tds1 = new List<byte>();
    public List<byte> tds2 = new List<byte>();
    public List<byte> tds3 = new List<byte>();
    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public List<byte> tds4 = new List<byte>();
    public List<byte> tds5 = new List<byte>();
    public List<byte> tds6 = new List<byte>();
    /// <summary>
    /// Each loop runs ListLen times whatever the list's real length is. Short lists are padded with
    /// zeros and entries past ListLen are dropped, so all six sections have the same width and the
    /// reader can find each one from the single length byte.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(ListLen);

        for (int i = 0; i < ListLen; i++)
        {
            buffer.WriteByte(i < tds1.Count ? tds1[i] : (byte)0);
        }

        for (int i = 0; i < ListLen; i++)
        {
            buffer.WriteByte(i < tds2.Count ? tds2[i] : (byte)0);
        }

        for (int i = 0; i < ListLen; i++)
        {
            buffer.WriteByte(i < tds3.Count ? tds3[i] : (byte)0);
        }

        for (int i = 0; i < ListLen; i++)
        {
            buffer.WriteByte(i < tds4.Count ? tds4[i] : (byte)0);
        }

        for (int i = 0; i < ListLen; i++)
        {
            buffer.WriteByte(i < tds5.Count ? tds5[i] : (byte)0);
        }

        for (int i = 0; i < ListLen; i++)
        {
            buffer.WriteByte(i < tds6.Count ? tds6[i] : (byte)0);
        }
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        // Read as an unsigned byte, so the length is never negative and no range check like the
        // one in RobotSystemStatus is needed. A length of 0 leaves all six lists empty and
        // consumes one byte.
        ListLen = buffer.ReadByte();
        // tds1 to tds3 are cleared together here, and tds4 to tds6 are cleared just before their
        // own loops. Either way each list ends with exactly ListLen entries and nothing left from
        // an earlier decode.
        tds1.Clear();
        tds2.Clear();
        tds3.Clear();

        for (int i = 0; i < ListLen; i++)
        {
            tds1.Add(buffer.ReadByte());
        }

        for (int i = 0; i < ListLen; i++)
        {
            tds2.Add(buffer.ReadByte());
        }

        for (int i = 0; i < ListLen; i++)
        {
            tds3.Add(buffer.ReadByte());
        }

        tds4.Clear();
        for (int i = 0; i < ListLen; i++)
        {
            tds4.Add(buffer.ReadByte());
        }

        tds5.Clear();
        for (int i = 0; i < ListLen; i++)
        {
            tds5.Add(buffer.ReadByte());
        }

        tds6.Clear();
        for (int i = 0; i < ListLen; i++)
        {
            tds6.Add(buffer.ReadByte());
        }

        return this;
    }
    /// <summary>
    /// 1 + 6 × ListLen. For example, 21 gives 127 bytes and the largest value, 255, gives 1531.
    /// </summary>
    public override int GetSize()
    {
        int size = 0;
        size += 1;
        size += ListLen;
        size += ListLen;
        size += ListLen;
        size += ListLen;
        size += ListLen;
        size += ListLen;
        return size;
    }
}


/// <summary>
/// Shot event. It holds shooter id, bullet type, four floats of speed, frequency and angles, a
/// 64-bit timestamp, an int shot count and three trailing floats.
/// </summary>
public class S1BattleProto2022RobotWeaponFire : S1ProtoBase
{
    [System.ComponentModel.Description("枪口ID  小枪口：0 2 大枪口：1")]
    public byte shooterID;
    [System.ComponentModel.Description("子弹类型")]
    public byte bullet_type;
    [System.ComponentModel.Description("射速")]
    public float speed;
    [System.ComponentModel.Description("射频")]
    public float frequency;
    [System.ComponentModel.Description("射击yaw角度")]
    public float yaw;
    [System.ComponentModel.Description("射击pitch角度")]
    public float pitch;
    [System.ComponentModel.Description("射击roll角度")]
    public float rollAngle;
    [System.ComponentModel.Description("时间戳")]
    public ulong timeStamp;
    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public int shoot_cnt_game;
    public float x;
    public float y;
    public float z;
    /// <summary>
    /// The two id bytes come first, so the floats start at offset 2 and timeStamp at offset 22.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(shooterID);
        buffer.WriteByte(bullet_type);
        buffer.WriteFloat(speed);
        buffer.WriteFloat(frequency);
        buffer.WriteFloat(yaw);
        buffer.WriteFloat(pitch);
        buffer.WriteFloat(rollAngle);
        buffer.WriteULong(timeStamp);
        buffer.WriteInt(shoot_cnt_game);
        buffer.WriteFloat(x);
        buffer.WriteFloat(y);
        buffer.WriteFloat(z);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        shooterID = buffer.ReadByte();
        bullet_type = buffer.ReadByte();
        speed = buffer.ReadFloat();
        frequency = buffer.ReadFloat();
        yaw = buffer.ReadFloat();
        pitch = buffer.ReadFloat();
        rollAngle = buffer.ReadFloat();
        timeStamp = buffer.ReadULong();
        shoot_cnt_game = buffer.ReadInt();
        x = buffer.ReadFloat();
        y = buffer.ReadFloat();
        z = buffer.ReadFloat();
        return this;
    }
    /// <summary>
    /// 1 + 1 + 5 × 4 + 8 + 4 + 3 × 4 = 46 bytes.
    /// </summary>
    public override int GetSize()
    {
        int size = 0;
        size += 1;
        size += 1;
        size += 4;
        size += 4;
        size += 4;
        size += 4;
        size += 4;
        size += 8;
        size += 4;
        size += 4;
        size += 4;
        size += 4;
        return size;
    }
}


/// <summary>
/// Single connection status byte sent to the launcher station hardware.
/// </summary>
[System.ComponentModel.Description("飞镖发射架的状态给飞镖发射站硬件-FaSheJiaStatus")]
public class S1BattleProto2022SendDartRobotStatus : S1ProtoBase
{
	public byte connectstatus;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(connectstatus);
	}
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		connectstatus = buffer.ReadByte();
		return this;
	}
	public override int GetSize()
	{
		int size = 0;
		size += 1;
		return size;
	}
}


/// <summary>
/// Light command made of one uint, 4 bytes. It has the same 4-byte layout as SetFlyCatLightAck,
/// whose field holds the received code.
/// </summary>
public class S1BattleProto2022SetFlyCatLight : S1ProtoBase
{
	public uint lightcode;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUInt(lightcode);
	}
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		lightcode = buffer.ReadUInt();
		return this;
	}
	public override int GetSize()
	{
		int size = 0;
		size += 4;
		return size;
	}
}


/// <summary>
/// Acknowledgement that carries one uint, recved_lightcode, in the same position and width as
/// lightcode in the request.
/// </summary>
public class S1BattleProto2022SetFlyCatLightAck : S1ProtoBase
{
	public uint recved_lightcode;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUInt(recved_lightcode);
	}
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		recved_lightcode = buffer.ReadUInt();
		return this;
	}
	public override int GetSize()
	{
		int size = 0;
		size += 4;
		return size;
	}
}


/// <summary>
/// One-byte work state request. SetFlyCatStatusAck uses the identical 1-byte layout.
/// </summary>
[System.ComponentModel.Description("设置飞猫状态-Safety_SetFlycatStatus")]
public class S1BattleProto2022SetFlyCatStatus : S1ProtoBase
{
	public byte work_state;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(work_state);
	}
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		work_state = buffer.ReadByte();
		return this;
	}
	public override int GetSize()
	{
		int size = 0;
		size += 1;
		return size;
	}
}


/// <summary>
/// The acknowledgement carries the received work state back as one byte.
/// </summary>
[System.ComponentModel.Description("设置飞猫状态的Ack-Safety_SetFlycatStatus")]
public class S1BattleProto2022SetFlyCatStatusAck : S1ProtoBase
{
	public byte recved_work_state;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(recved_work_state);
	}
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		recved_work_state = buffer.ReadByte();
		return this;
	}
	public override int GetSize()
	{
		int size = 0;
		size += 1;
		return size;
	}
}


/// <summary>
/// Supply station settings: a ushort report interval followed by one ack flag byte, 3 bytes.
/// </summary>
[System.ComponentModel.Description("设置补给站-SetSupplyStateReq")]
public class S1BattleProto2022SetSupplyStateReq : S1ProtoBase
{
    [System.ComponentModel.Description("ms 0为不自动报告")]
    public ushort reportTime;
    [System.ComponentModel.Description("此协议是否回复Ack")]
    public byte reportReq;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(reportTime);
        buffer.WriteByte(reportReq);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        reportTime = buffer.ReadUShort();
        reportReq = buffer.ReadByte();
        return this;
    }
    /// <summary>
    /// 2 for the ushort + 1 for the flag = 3.
    /// </summary>
    public override int GetSize()
    {
        int size = 0;
        size += 2;
        size += 1;
        return size;
    }
}


/// <summary>
/// Light data: four single bytes followed by a 4-byte int, 8 bytes.
/// </summary>
public class S1BattleProto2022SiloCtrLedData : S1ProtoBase
{
	public byte r;
	public byte g;
	public byte b;
	public byte a;
	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public int lightState;
	/// <summary>
	/// The int lightState is written after the four bytes, so it starts at offset 4.
	/// </summary>
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(r);
		buffer.WriteByte(g);
		buffer.WriteByte(b);
		buffer.WriteByte(a);
		buffer.WriteInt(lightState);
	}
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		r = buffer.ReadByte();
		g = buffer.ReadByte();
		b = buffer.ReadByte();
		a = buffer.ReadByte();
		lightState = buffer.ReadInt();
		return this;
	}
	/// <summary>
	/// 4 × 1 + 4 = 8.
	/// </summary>
	public override int GetSize()
	{
		int size = 0;
		size += 1;
		size += 1;
		size += 1;
		size += 1;
		size += 4;
		return size;
	}
}


/// <summary>
/// Carries a single placeholder byte, so GetSize returns 1 and the payload is never zero-length.
/// </summary>
[System.ComponentModel.Description("补给站清扫子弹称回复-SupplyClearScaleAck")]
public class S1BattleProto2022SupplyClearScaleAck : S1ProtoBase
{
	public byte placeholder;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(placeholder);
	}
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		placeholder = buffer.ReadByte();
		return this;
	}
	public override int GetSize()
	{
		int size = 0;
		size += 1;
		return size;
	}
}


/// <summary>
/// Request counterpart to the ack above, with the same single placeholder byte.
/// </summary>
[System.ComponentModel.Description("补给站清扫子弹称请求-SupplyClearScaleReq")]
public class S1BattleProto2022SupplyClearScaleReq : S1ProtoBase
{
	public byte placeholder;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(placeholder);
	}
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		placeholder = buffer.ReadByte();
		return this;
	}
	public override int GetSize()
	{
		int size = 0;
		size += 1;
		return size;
	}
}


/// <summary>
/// Two state bytes, the previous state followed by the current one, 2 bytes.
/// </summary>
[System.ComponentModel.Description("释放子弹回复-SupplyExportAck")]
public class S1BattleProto2022SupplyExportAck : S1ProtoBase
{
    [System.ComponentModel.Description("上一次状态")]
    public byte lastState;
    [System.ComponentModel.Description("这一次状态")]
    public byte nowState;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(lastState);
        buffer.WriteByte(nowState);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        lastState = buffer.ReadByte();
        nowState = buffer.ReadByte();
        return this;
    }
    public override int GetSize()
    {
        int size = 0;
        size += 1;
        size += 1;
        return size;
    }
}


/// <summary>
/// A single enable byte.
/// </summary>
[System.ComponentModel.Description("打开供弹口请求-SupplyExportReq")]
public class S1BattleProto2022SupplyExportReq : S1ProtoBase
{
    [System.ComponentModel.Description("1:开启 0:关闭")]
    public byte exportEnable;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(exportEnable);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        exportEnable = buffer.ReadByte();
        return this;
    }
    public override int GetSize()
    {
        int size = 0;
        size += 1;
        return size;
    }
}


/// <summary>
/// A single acceptance byte.
/// </summary>
[System.ComponentModel.Description("释放子弹回复-SupplyFreedAck")]
public class S1BattleProto2022SupplyFreedAck : S1ProtoBase
{
    [System.ComponentModel.Description("是否接受了请求")]
    public byte isAccept;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(isAccept);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        isAccept = buffer.ReadByte();
        return this;
    }
    public override int GetSize()
    {
        int size = 0;
        size += 1;
        return size;
    }
}


/// <summary>
/// A single count byte, so at most 255 boxes can be requested in one message.
/// </summary>
[System.ComponentModel.Description("释放子弹请求-SupplyReloadReq")]
public class S1BattleProto2022SupplyFreedReq : S1ProtoBase
{
    [System.ComponentModel.Description("释放子弹盒数量")]
    public byte boxFreedNum;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(boxFreedNum);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        boxFreedNum = buffer.ReadByte();
        return this;
    }
    public override int GetSize()
    {
        int size = 0;
        size += 1;
        return size;
    }
}


/// <summary>
/// Two bytes: the acceptance flag first, then the action.
/// </summary>
[System.ComponentModel.Description("装填盒子回复-SupplyReloadAck")]
public class S1BattleProto2022SupplyReloadAck : S1ProtoBase
{
    [System.ComponentModel.Description("是否接受了请求")]
    public byte isAccept;
    [System.ComponentModel.Description("开始装填 or 结束装填")]
    public byte action;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(isAccept);
        buffer.WriteByte(action);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        isAccept = buffer.ReadByte();
        action = buffer.ReadByte();
        return this;
    }
    public override int GetSize()
    {
        int size = 0;
        size += 1;
        size += 1;
        return size;
    }
}


/// <summary>
/// A single reload switch byte.
/// </summary>
[System.ComponentModel.Description("装填盒子请求-SupplyReloadReq")]
public class S1BattleProto2022SupplyReloadReq : S1ProtoBase
{
    [System.ComponentModel.Description("装填开关 1：开启装填 0：关闭装填")]
    public byte reloadEnable;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(reloadEnable);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        reloadEnable = buffer.ReadByte();
        return this;
    }
    public override int GetSize()
    {
        int size = 0;
        size += 1;
        return size;
    }
}


/// <summary>
/// Supply station status report made of eleven single-byte fields: two gear faults, one selector
/// fault, three box faults, the release and scale faults, the state, then the ready and released
/// box counts.
/// </summary>
[System.ComponentModel.Description("补给站状态包 默认100ms-SupplyReport")]
public class S1BattleProto2022SupplyReport : S1ProtoBase
{
    [System.ComponentModel.Description("拨弹轮0号故障")]
    public byte BulletGear0;
    [System.ComponentModel.Description(" 拨弹轮1号故障")]
    public byte BulletGear1;
    [System.ComponentModel.Description("拨弹轮通道选择器0号故障")]
    public byte Loadselector0;
    [System.ComponentModel.Description("供弹盒0号故障")]
    public byte Box0;
    [System.ComponentModel.Description("供弹盒1号故障")]
    public byte Box1;
    [System.ComponentModel.Description("供弹盒2号故障")]
    public byte Box2;
    [System.ComponentModel.Description("挡板故障")]
    public byte Relase;
    [System.ComponentModel.Description("子弹称故障")]
    public byte Scales;
    [System.ComponentModel.Description("supply_state")]
    public byte state;
    [System.ComponentModel.Description("供弹盒准备数量，可立即进行释放的数量")]
    public byte box_readyNum;
    [System.ComponentModel.Description("供弹盒已经被释放的数量")]
    public byte box_freedNum;
    /// <summary>
    /// Written in declaration order, so box_readyNum and box_freedNum occupy the last two of the 11
    /// bytes.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(BulletGear0);
        buffer.WriteByte(BulletGear1);
        buffer.WriteByte(Loadselector0);
        buffer.WriteByte(Box0);
        buffer.WriteByte(Box1);
        buffer.WriteByte(Box2);
        buffer.WriteByte(Relase);
        buffer.WriteByte(Scales);
        buffer.WriteByte(state);
        buffer.WriteByte(box_readyNum);
        buffer.WriteByte(box_freedNum);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        BulletGear0 = buffer.ReadByte();
        BulletGear1 = buffer.ReadByte();
        Loadselector0 = buffer.ReadByte();
        Box0 = buffer.ReadByte();
        Box1 = buffer.ReadByte();
        Box2 = buffer.ReadByte();
        Relase = buffer.ReadByte();
        Scales = buffer.ReadByte();
        state = buffer.ReadByte();
        box_readyNum = buffer.ReadByte();
        box_freedNum = buffer.ReadByte();
        return this;
    }
    /// <summary>
    /// 11 × 1 = 11.
    /// </summary>
    public override int GetSize()
    {
        int size = 0;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        size += 1;
        return size;
    }
}


/// <summary>
/// Reset request whose only content is one placeholder byte.
/// </summary>
[System.ComponentModel.Description("重置补给站（用于清空错误状态）-SupplyResetReq")]
public class S1BattleProto2022SupplyResetReq : S1ProtoBase
{
	public byte placeholder;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(placeholder);
	}
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		placeholder = buffer.ReadByte();
		return this;
	}
	public override int GetSize()
	{
		int size = 0;
		size += 1;
		return size;
	}
}


/// <summary>
/// Restart request that also carries just one placeholder byte, so its wire form is identical to
/// the reset request's.
/// </summary>
[System.ComponentModel.Description("重启补给站（用于清空子弹）-SupplyRestartReq")]
public class S1BattleProto2022SupplyRestartReq : S1ProtoBase
{
	public byte placeholder;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(placeholder);
	}
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		placeholder = buffer.ReadByte();
		return this;
	}
	public override int GetSize()
	{
		int size = 0;
		size += 1;
		return size;
	}
}


/// <summary>
/// End packet for the delay test, carrying one uint count, 4 bytes.
/// </summary>
[System.ComponentModel.Description("Server到主控 - 结束包")]
public class S1BattleProto2022TestTimeDelayDownComplete : S1ProtoBase
{
	public uint count;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUInt(count);
	}
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		count = buffer.ReadUInt();
		return this;
	}
	public override int GetSize()
	{
		int size = 0;
		size += 4;
		return size;
	}
}
