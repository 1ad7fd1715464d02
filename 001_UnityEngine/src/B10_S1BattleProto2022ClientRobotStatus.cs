/*
 * Defines fixed-layout binary messages for a robot battle client. Each class extends S1ProtoBase
 * and exposes its fields publicly. Pack writes the fields to a ByteBuffer, and UnPack reads them
 * back in the same sequence, fills the instance and returns it. No field tags or names go on the
 * wire, so statement order alone sets the byte layout, and a class's Pack and UnPack must always
 * change together. GetSize returns a hand-written constant rather than measuring the fields. Some
 * messages nest others: the sync data packs a damage-detail object mid-message, and the first-sync
 * message packs counted lists of robot records and status notifications.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using InventAPI.Proto;

/// <summary>
/// Per-robot status record of 16 bytes: two 4-byte ints (RobotUserId and DeathSubState) and eight
/// single bytes. It is also the element type of RobotStatus in the first-sync message, so any
/// layout change here also changes that message.
/// </summary>
[Description("客户端协议-RobotStatusNotify-每 0.2s 同步一次机器人状态")]
public class S1BattleProto2022ClientRobotStatusNotify : S1ProtoBase
{
    public Int32 RobotUserId;
    public byte ConnState;
    public byte JoinState;
    public byte SurvivalState;
    public Int32 DeathSubState;
    public byte WifiWeak;
    public byte ModuleOnline;
    public byte BatteryLow;
    public byte IdConflict;
    public byte IsCanReliveByClient;

    /// <summary>
    /// Ints and bytes are interleaved exactly as UnPack reads them. DeathSubState sits between
    /// SurvivalState and WifiWeak, so reordering either side shifts every later byte.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(RobotUserId);
        buffer.WriteByte(ConnState);
        buffer.WriteByte(JoinState);
        buffer.WriteByte(SurvivalState);
        buffer.WriteInt(DeathSubState);
        buffer.WriteByte(WifiWeak);
        buffer.WriteByte(ModuleOnline);
        buffer.WriteByte(BatteryLow);
        buffer.WriteByte(IdConflict);
        buffer.WriteByte(IsCanReliveByClient);
    }

    /// <summary>
    /// Overwrites every field from the buffer and returns this so callers can cast the result.
    /// Unlike the ShowMessage reader, it never consults the header, so all 16 bytes are read
    /// whatever length the header reports.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        RobotUserId = buffer.ReadInt();
        ConnState = buffer.ReadByte();
        JoinState = buffer.ReadByte();
        SurvivalState = buffer.ReadByte();
        DeathSubState = buffer.ReadInt();
        WifiWeak = buffer.ReadByte();
        ModuleOnline = buffer.ReadByte();
        BatteryLow = buffer.ReadByte();
        IdConflict = buffer.ReadByte();
        IsCanReliveByClient = buffer.ReadByte();
        return this;
    }

    /// <summary>
    /// 4 + 1 + 1 + 1 + 4 + 5 × 1 = 16, matching the bytes Pack writes.
    /// </summary>
    public override int GetSize()
    {
        return 16;
    }
}

/// <summary>
/// Per-robot telemetry covering power, three barrels' speed, rate, heat and ammo counts, module
/// online flags, position and upgrade levels. Values are stored as given with no validation.
/// UserId, CurHp and the two chassis energy fields are 16-bit unsigned, so nothing above 65535 can
/// be carried in them.
/// </summary>
[Description("客户端协议-RobotSyncData")]
public class S1BattleProto2022ClientRobotSyncData : S1ProtoBase
{
    [Description("唯一ID号")]
	public UInt16 UserId;
    [Description("机器人血量")]
	public UInt16 CurHp;
    [Description("机器人电压")]
	public float Voltage;
    [Description("机器人电流")]
	public float Current;
    [Description("机器人信号强度")]
	public byte Rssi;
    [Description("机器人功率")]
	public float CurPower;
    [Description("机器人黄牌计数")]
	public byte YellowWarningCount;
    [Description("60J能量")]
	public float PowerBuffer;
    [Description("小枪口1射速")]
	public float CurSmallSpeed1;
    [Description("小枪口1射频")]
	public float CurSmallFreq1;
    [Description("小枪口1热量")]
	public float CurSmallHeatEnergy1;
    [Description("小枪口1冷却值（秒）")]
	public float CurSmallHeatEnergyCoolRate1;
    [Description("小枪口1发弹量")]
	public Int32 SmallShootNum1;
    [Description("小枪口1剩余发弹量")]
	public Int32 SmallLeftBulletsNum1;
    [Description("小枪口2射速")]
	public float CurSmallSpeed2;
    [Description("小枪口2射频")]
	public float CurSmallFreq2;
    [Description("小枪口2热量")]
	public float CurSmallHeatEnergy2;
    [Description("小枪口2冷却值（秒）")]
	public float CurSmallHeatEnergyCoolRate2;
    [Description("小枪口2发弹量")]
	public Int32 SmallShootNum2;
    [Description("小枪口2剩余发弹量")]
	public Int32 SmallLeftBulletsNum2;
    [Description("大枪口射速")]
	public float CurBigSpeed;
    [Description("大枪口射频")]
	public float CurBigFreq;
    [Description("大枪口热量")]
	public float CurBigHeatEnergy;
    [Description("大枪口冷却值（秒）")]
	public float CurBigHeatEnergyCoolRate;
    [Description("大枪口发弹量")]
	public Int32 BigBulletsShootCnt;
    [Description("大枪口剩余发弹量")]
	public Int32 BigLeftBulletCnt;
    [Description("当前经验值")]
	public float CurExp;
    [Description("机器人在比赛中被打击的伤害值（不会随着机器人复活而重置；一场比赛结束会重置）")]
	public Int32 ByAttackTotal;
    [Description("凶手机器人ID")]
	public byte MurderId;
    [Description("power模块在线状态(注：仅用于标识wifi模块是否在线， 不用于机器人与服务器的连接状态)")]
	public byte Power;
    /// <summary>
    /// RfidNum, BloodNum, ShooterDetectNum, UwbNum, StrikeNum, CameraNum and CapNum each precede a
    /// fixed group of per-slot bytes. The count byte does not change how many slot bytes are
    /// written; Pack always writes the declared number.
    /// </summary>
    [Description("RFID在线状态")]
	public byte RfidNum;
	public byte Rfid0;
	public byte Rfid1;
    [Description("灯条在线状态")]
	public byte BloodNum;
	public byte Blood0;
	public byte Blood1;
	public byte Blood2;
    [Description("测试模块在线状态")]
	public byte ShooterDetectNum;
	public byte ShooterDetect0;
	public byte ShooterDetect1;
	public byte ShooterDetect2;
    [Description("测试模块存在状态")]
	public byte HasshooterDetect0;
	public byte HasshooterDetect1;
	public byte HasshooterDetect2;
    [Description("uwb在线状态")]
	public byte UwbNum;
	public byte Uwb;
    [Description("装甲在线情况")]
	public byte StrikeNum;
	public byte Strike0;
	public byte Strike1;
	public byte Strike2;
	public byte Strike3;
	public byte Strike4;
	public byte Strike5;
	public byte Strike6;
	public byte Strike7;
	public byte Strike8;
	public byte Strike9;
    [Description("图传在线情况")]
	public byte CameraNum;
	public byte Camera;
    [Description("电容")]
	public byte CapNum;
	public byte Cap;
    [Description("占领RFID满足激活条件")]
	public byte RebornRFID;
    [Description("uwb数据,xyz和罗盘")]
	public float X;
	public float Y;
	public float Z;
	public float Compass;
    [Description("学生自定义数据")]
	public float CoustomData1;
	public float CoustomData2;
	public float CoustomData3;
	public byte Mask;
    /// <summary>
    /// Created at construction so UnPack can call into it directly. Its own Pack and UnPack decide
    /// how many bytes it occupies between Mask and CurrentPerformancePoint.
    /// </summary>
    [Description("扣血实时数据统计")]
	public S1BattleProto2022ClientHpChangeDetailVal RtsDmgData = new S1BattleProto2022ClientHpChangeDetailVal();
    [Description("当前技能点")]
	public int CurrentPerformancePoint;
    [Description("血量等级")]
	public int HpLevel;
    [Description("底盘功率等级")]
	public int ChassisPowerLevel;
    [Description("射速等级")]
	public int ShootSpeedLevel;
    [Description("机器人底盘剩余能量")]
	public UInt16 curChassisEnergy;
    [Description("机器人底盘能量上限, 目前规则上限是20000J")]
	public UInt16 fixChassisEnergy;

    /// <summary>
    /// Statement order is the wire layout. Because the nested RtsDmgData writes its bytes right
    /// after Mask, any size change in it shifts the four level ints and two energy ushorts that
    /// follow.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(UserId);
        buffer.WriteUShort(CurHp);
        buffer.WriteFloat(Voltage);
        buffer.WriteFloat(Current);
        buffer.WriteByte(Rssi);
        buffer.WriteFloat(CurPower);
        buffer.WriteByte(YellowWarningCount);
        buffer.WriteFloat(PowerBuffer);
        buffer.WriteFloat(CurSmallSpeed1);
        buffer.WriteFloat(CurSmallFreq1);
        buffer.WriteFloat(CurSmallHeatEnergy1);
        buffer.WriteFloat(CurSmallHeatEnergyCoolRate1);
        buffer.WriteInt(SmallShootNum1);
        buffer.WriteInt(SmallLeftBulletsNum1);
        buffer.WriteFloat(CurSmallSpeed2);
        buffer.WriteFloat(CurSmallFreq2);
        buffer.WriteFloat(CurSmallHeatEnergy2);
        buffer.WriteFloat(CurSmallHeatEnergyCoolRate2);
        buffer.WriteInt(SmallShootNum2);
        buffer.WriteInt(SmallLeftBulletsNum2);
        buffer.WriteFloat(CurBigSpeed);
        buffer.WriteFloat(CurBigFreq);
        buffer.WriteFloat(CurBigHeatEnergy);
        buffer.WriteFloat(CurBigHeatEnergyCoolRate);
        buffer.WriteInt(BigBulletsShootCnt);
        buffer.WriteInt(BigLeftBulletCnt);
        buffer.WriteFloat(CurExp);
        buffer.WriteInt(ByAttackTotal);
        buffer.WriteByte(MurderId);
        buffer.WriteByte(Power);
        buffer.WriteByte(RfidNum);
        buffer.WriteByte(Rfid0);
        buffer.WriteByte(Rfid1);
        buffer.WriteByte(BloodNum);
        buffer.WriteByte(Blood0);
        buffer.WriteByte(Blood1);
        buffer.WriteByte(Blood2);
        buffer.WriteByte(ShooterDetectNum);
        buffer.WriteByte(ShooterDetect0);
        buffer.WriteByte(ShooterDetect1);
        buffer.WriteByte(ShooterDetect2);
        buffer.WriteByte(HasshooterDetect0);
        buffer.WriteByte(HasshooterDetect1);
        buffer.WriteByte(HasshooterDetect2);
        buffer.WriteByte(UwbNum);
        buffer.WriteByte(Uwb);
        buffer.WriteByte(StrikeNum);
        buffer.WriteByte(Strike0);
        buffer.WriteByte(Strike1);
        buffer.WriteByte(Strike2);
        buffer.WriteByte(Strike3);
        buffer.WriteByte(Strike4);
        buffer.WriteByte(Strike5);
        buffer.WriteByte(Strike6);
        buffer.WriteByte(Strike7);
        buffer.WriteByte(Strike8);
        buffer.WriteByte(Strike9);
        buffer.WriteByte(CameraNum);
        buffer.WriteByte(Camera);
        buffer.WriteByte(CapNum);
        buffer.WriteByte(Cap);
        buffer.WriteByte(RebornRFID);
        buffer.WriteFloat(X);
        buffer.WriteFloat(Y);
        buffer.WriteFloat(Z);
        buffer.WriteFloat(Compass);
        buffer.WriteFloat(CoustomData1);
        buffer.WriteFloat(CoustomData2);
        buffer.WriteFloat(CoustomData3);
        buffer.WriteByte(Mask);
        // If a caller replaces RtsDmgData with null, this call throws NullReferenceException after
        // every earlier field has already gone into the buffer.
        RtsDmgData.Pack(buffer);
        buffer.WriteInt(CurrentPerformancePoint);
        buffer.WriteInt(HpLevel);
        buffer.WriteInt(ChassisPowerLevel);
        buffer.WriteInt(ShootSpeedLevel);
        buffer.WriteUShort(curChassisEnergy);
        buffer.WriteUShort(fixChassisEnergy);
    }

    /// <summary>
    /// Reads in the same order as Pack and passes the header down to RtsDmgData.UnPack. That call's
    /// return value is ignored, so the existing RtsDmgData instance is what holds the decoded data.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
         UserId = buffer.ReadUShort();
         CurHp = buffer.ReadUShort();
         Voltage = buffer.ReadFloat();
         Current = buffer.ReadFloat();
         Rssi = buffer.ReadByte();
         CurPower = buffer.ReadFloat();
         YellowWarningCount = buffer.ReadByte();
         PowerBuffer = buffer.ReadFloat();
         CurSmallSpeed1 = buffer.ReadFloat();
         CurSmallFreq1 = buffer.ReadFloat();
         CurSmallHeatEnergy1 = buffer.ReadFloat();
         CurSmallHeatEnergyCoolRate1 = buffer.ReadFloat();
         SmallShootNum1 = buffer.ReadInt();
         SmallLeftBulletsNum1 = buffer.ReadInt();
         CurSmallSpeed2 = buffer.ReadFloat();
         CurSmallFreq2 = buffer.ReadFloat();
         CurSmallHeatEnergy2 = buffer.ReadFloat();
         CurSmallHeatEnergyCoolRate2 = buffer.ReadFloat();
         SmallShootNum2 = buffer.ReadInt();
         SmallLeftBulletsNum2 = buffer.ReadInt();
         CurBigSpeed = buffer.ReadFloat();
         CurBigFreq = buffer.ReadFloat();
         CurBigHeatEnergy = buffer.ReadFloat();
         CurBigHeatEnergyCoolRate = buffer.ReadFloat();
         BigBulletsShootCnt = buffer.ReadInt();
         BigLeftBulletCnt = buffer.ReadInt();
         CurExp = buffer.ReadFloat();
         ByAttackTotal = buffer.ReadInt();
         MurderId = buffer.ReadByte();
         Power = buffer.ReadByte();
         RfidNum = buffer.ReadByte();
         Rfid0 = buffer.ReadByte();
         Rfid1 = buffer.ReadByte();
         BloodNum = buffer.ReadByte();
         Blood0 = buffer.ReadByte();
         Blood1 = buffer.ReadByte();
         Blood2 = buffer.ReadByte();
         ShooterDetectNum = buffer.ReadByte();
         ShooterDetect0 = buffer.ReadByte();
         ShooterDetect1 = buffer.ReadByte();
         ShooterDetect2 = buffer.ReadByte();
         HasshooterDetect0 = buffer.ReadByte();
         HasshooterDetect1 = buffer.ReadByte();
         HasshooterDetect2 = buffer.ReadByte();
         UwbNum = buffer.ReadByte();
         Uwb = buffer.ReadByte();
         StrikeNum = buffer.ReadByte();
         Strike0 = buffer.ReadByte();
         Strike1 = buffer.ReadByte();
         Strike2 = buffer.ReadByte();
         Strike3 = buffer.ReadByte();
         Strike4 = buffer.ReadByte();
         Strike5 = buffer.ReadByte();
         Strike6 = buffer.ReadByte();
         Strike7 = buffer.ReadByte();
         Strike8 = buffer.ReadByte();
         Strike9 = buffer.ReadByte();
         CameraNum = buffer.ReadByte();
         Camera = buffer.ReadByte();
         CapNum = buffer.ReadByte();
         Cap = buffer.ReadByte();
         RebornRFID = buffer.ReadByte();
         X = buffer.ReadFloat();
         Y = buffer.ReadFloat();
         Z = buffer.ReadFloat();
         Compass = buffer.ReadFloat();
         CoustomData1 = buffer.ReadFloat();
         CoustomData2 = buffer.ReadFloat();
         CoustomData3 = buffer.ReadFloat();
         Mask = buffer.ReadByte();
         RtsDmgData.UnPack(header, buffer);
         CurrentPerformancePoint = buffer.ReadInt();
         HpLevel = buffer.ReadInt();
         ChassisPowerLevel = buffer.ReadInt();
         ShootSpeedLevel = buffer.ReadInt();
         curChassisEnergy = buffer.ReadUShort();
         fixChassisEnergy = buffer.ReadUShort();
        return this;
    }

    /// <summary>
    /// Fixed at 237. The fields written directly here total 185 bytes: four ushorts (8), 24 floats
    /// (96), 11 ints (44) and 37 single bytes. The remaining 52 of the 237 are whatever RtsDmgData
    /// contributes, so a field added here needs this constant updated by hand.
    /// </summary>
    public override int GetSize()
    {
        return 237;
    }
}

/// <summary>
/// Eleven single-byte status values for one side's devices. The layout is just one byte per field,
/// in declaration order.
/// </summary>
[Description("给serverUI同步飞猫状态-SafetySync")]
public class S1BattleProto2022ClientSafetySync : S1ProtoBase
{
    [Description("1红 2蓝")]
	public byte id;
    [Description("升降机设备取消")]
	public byte lift1Connect;
    [Description("升降机设备取消")]
	public byte lift2Connect;
	public byte flycatConnect;
    [Description("升降机设备取消")]
	public byte lift1State;
	public byte lift2State;
	public byte flycatState;
    [Description("升降机设备取消")]
	public byte lift1Error;
	public byte lift2Error;
	public byte catError;
	public byte flycatBattery;

    /// <summary>
    /// Pack and UnPack walk the same eleven bytes in declaration order.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(id);
        buffer.WriteByte(lift1Connect);
        buffer.WriteByte(lift2Connect);
        buffer.WriteByte(flycatConnect);
        buffer.WriteByte(lift1State);
        buffer.WriteByte(lift2State);
        buffer.WriteByte(flycatState);
        buffer.WriteByte(lift1Error);
        buffer.WriteByte(lift2Error);
        buffer.WriteByte(catError);
        buffer.WriteByte(flycatBattery);
    }

    /// <summary>
    /// Does not check header.dataLen; all eleven bytes are read regardless.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
         id = buffer.ReadByte();
         lift1Connect = buffer.ReadByte();
         lift2Connect = buffer.ReadByte();
         flycatConnect = buffer.ReadByte();
         lift1State = buffer.ReadByte();
         lift2State = buffer.ReadByte();
         flycatState = buffer.ReadByte();
         lift1Error = buffer.ReadByte();
         lift2Error = buffer.ReadByte();
         catError = buffer.ReadByte();
         flycatBattery = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // One byte per field, eleven fields.
        return 11;
    }
}

/// <summary>
/// Snapshot used to rebuild a client's full state: a game mode byte, a nested battle record, three
/// count-prefixed lists and a yaw offset. Each list is preceded by a 4-byte count. The count fields
/// default to 22, 14 and 22 while the lists start empty.
/// </summary>
[Description("FirstSync登录同步包（首次更新数据，完成断线重连的状态更新）")]
public class S1BattleProto2022ClientsFirstSync : S1ProtoBase
{
    public byte GameMode;
    public List<S1BattleProto2022ClientRobotFirstData> RobotsFirstData = new List<S1BattleProto2022ClientRobotFirstData>();
    public List<byte> ClientsStatus = new List<byte>();
    public List<S1BattleProto2022ClientRobotStatusNotify> RobotStatus = new List<S1BattleProto2022ClientRobotStatusNotify>();
    public float CourtYawOffset;
    public S1BattleProto2022ClientBattleFirstData BattleFirstData = new S1BattleProto2022ClientBattleFirstData();
    /// <summary>
    /// These counts, not the list lengths, drive Pack's loops. Before Pack, each list must hold at
    /// least its count of elements, or indexing throws ArgumentOutOfRangeException. Elements beyond
    /// the count are left out of the message without notice.
    /// </summary>
    public Int32 RobotsNum = 22;
    public Int32 ClientNum = 14;
    public Int32 RobotsNum1 = 22;

    /// <summary>
    /// Wire order differs from declaration order: BattleFirstData comes right after GameMode, and
    /// CourtYawOffset goes last. With the defaults the message is one mode byte, the battle record,
    /// count 22 with 22 robot records, count 14 with 14 status bytes, count 22 with 22 sixteen-byte
    /// status notifications, then the 4-byte float.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(GameMode);
        BattleFirstData.Pack(buffer);
        buffer.WriteInt(RobotsNum);
        for (int i0 = 0; i0 < RobotsNum; ++i0) { RobotsFirstData[i0].Pack(buffer); }
        buffer.WriteInt(ClientNum);
        for (int i0 = 0; i0 < ClientNum; ++i0) { buffer.WriteByte(ClientsStatus[i0]); }
        buffer.WriteInt(RobotsNum1);
        for (int i0 = 0; i0 < RobotsNum1; ++i0) { RobotStatus[i0].Pack(buffer); }
        buffer.WriteFloat(CourtYawOffset);
    }

    /// <summary>
    /// Mirrors Pack. ReadCount validates each count before its loop, and every element is a newly
    /// constructed object filled by its own UnPack. Items are appended with Add and the lists are
    /// never cleared. Unpacking twice into one instance therefore leaves the first pass's items
    /// ahead of the second's, while the count fields describe only the latest pass.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        GameMode = buffer.ReadByte();
        BattleFirstData.UnPack(header, buffer);
        RobotsNum = ReadCount(header, buffer);
        for (int i0 = 0; i0 < RobotsNum; ++i0) { S1BattleProto2022ClientRobotFirstData data = new S1BattleProto2022ClientRobotFirstData(); RobotsFirstData.Add((S1BattleProto2022ClientRobotFirstData)data.UnPack(header, buffer)); }
        ClientNum = ReadCount(header, buffer);
        for (int i0 = 0; i0 < ClientNum; ++i0) { ClientsStatus.Add(buffer.ReadByte()); }
        RobotsNum1 = ReadCount(header, buffer);
        for (int i0 = 0; i0 < RobotsNum1; ++i0) { S1BattleProto2022ClientRobotStatusNotify data = new S1BattleProto2022ClientRobotStatusNotify(); RobotStatus.Add((S1BattleProto2022ClientRobotStatusNotify)data.UnPack(header, buffer)); }
        CourtYawOffset = buffer.ReadFloat();
        return this;
    }

    /// <summary>
    /// Rejects a count larger than the message's data length, because every element takes at least
    /// one byte. For example, a count of 500 with a dataLen of 429 throws InvalidDataException
    /// before any element is created. The count &gt; 0 test runs first, so the uint cast never
    /// turns a negative value into a huge number. A zero or negative count is returned unchanged:
    /// the caller's loop runs no times and the value is stored in the count field.
    /// </summary>
    private static int ReadCount(S1ProtoHeader header, ByteBuffer buffer)
    {
        int count = buffer.ReadInt();
        if (count > 0 && (uint)count > header.dataLen)
            throw new InvalidDataException("Element count exceeds message length: " + count);
        return count;
    }

    /// <summary>
    /// Fixed constant, not derived from RobotsNum, ClientNum or RobotsNum1, so it does not follow
    /// how many elements an instance actually packs.
    /// </summary>
    public override int GetSize()
    {
        return 429;
    }
}

/// <summary>
/// Mini-map snapshot: a yaw offset, an anchor mask byte and a list of per-robot map entries
/// prefixed by a one-byte count.
/// </summary>
[Description("Server端小地图-ServerMapSync")]
public class S1BattleProto2022ClientServerMapSync : S1ProtoBase
{
    public float yaw_offset;
    public byte anchor_mask;
    /// <summary>
    /// The count is a byte, so at most 255 entries can be described. It defaults to 22 while
    /// robotidList starts empty, so the list must hold at least robotidListLen entries before Pack
    /// or indexing throws.
    /// </summary>
    public byte robotidListLen = 22;
    public List<S1BattleProto2022ClientRobotMapData> robotidList = new List<S1BattleProto2022ClientRobotMapData>();

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteFloat(yaw_offset);
        buffer.WriteByte(anchor_mask);
        buffer.WriteByte(robotidListLen);
        for (int i0 = 0; i0 < robotidListLen; ++i0) { robotidList[i0].Pack(buffer); }
    }

    /// <summary>
    /// Unlike the first-sync reader, this takes the count straight from the buffer with no check
    /// against header.dataLen, which allows at most 255 iterations. Entries are appended to
    /// robotidList, which is not cleared first.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        yaw_offset = buffer.ReadFloat();
        anchor_mask = buffer.ReadByte();
        robotidListLen = buffer.ReadByte();
        for (int i0 = 0; i0 < robotidListLen; ++i0) { S1BattleProto2022ClientRobotMapData data = new S1BattleProto2022ClientRobotMapData(); robotidList.Add((S1BattleProto2022ClientRobotMapData)data.UnPack(header, buffer)); }
        return this;
    }

    /// <summary>
    /// Fixed at 314. The leading float and two bytes take 6 bytes, and the constant does not follow
    /// robotidListLen.
    /// </summary>
    public override int GetSize()
    {
        return 314;
    }
}

/// <summary>
/// Carries one text message in a fixed 256-byte slot, so the message size is the same whatever the
/// string length. The Length attribute, both string calls and GetSize all use 256 and must change
/// together.
/// </summary>
[Description("发送信息到ServerUI-ServerUIMessage")]
public class S1BattleProto2022ClientServerUIMessage : S1ProtoBase
{
    [Length("S1Common.Buff_Len_256")]
    public string msg;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteString(msg, 256);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        msg = buffer.ReadString(256);
        return this;
    }

    public override int GetSize()
    {
        return 256;
    }
}

/// <summary>
/// Team-addressed message holding a type byte, a 32-bit enum value and a 256-byte parameter string.
/// It is the only reader in this set that accepts a truncated payload.
/// </summary>
public class S1BattleProto2022ClientShowMessage : S1ProtoBase
{
    public byte teamid;
    public byte msg_type;
    public uint msg_enum;
    public string msg_params;

    /// <summary>
    /// Always writes all 262 bytes, even though UnPack accepts fewer.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(teamid);
        buffer.WriteByte(msg_type);
        buffer.WriteUInt(msg_enum);
        buffer.WriteString(msg_params, 256);
    }

    /// <summary>
    /// dataLen accumulates the end offset of each field in turn (1, 2, 6, 262), and a field is read
    /// only if header.dataLen reaches that offset. With header.dataLen = 6, teamid, msg_type and
    /// msg_enum are read, and msg_params keeps its prior value (null on a new instance). With 1,
    /// only teamid is read. The offsets only grow, so once one check fails every later one fails
    /// too, and a leading prefix of the layout is what gets decoded.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        uint dataLen = 0;
        dataLen += 1;
        if (header.dataLen >= dataLen)
            teamid = buffer.ReadByte();
        dataLen += 1;
        if (header.dataLen >= dataLen)
            msg_type = buffer.ReadByte();
        dataLen += 4;
        if (header.dataLen >= dataLen)
            msg_enum = buffer.ReadUInt();
        dataLen += 256;
        if (header.dataLen >= dataLen)
            msg_params = buffer.ReadString(256);
        return this;
    }

    /// <summary>
    /// 1 + 1 + 4 + 256 = 262, the same total UnPack needs before it reads msg_params.
    /// </summary>
    public override int GetSize()
    {
        return 262;
    }
}

/// <summary>
/// Three-byte control request. Values pass through as raw bytes, and neither Pack nor UnPack checks
/// them against the codes listed in the descriptions.
/// </summary>
[Description("SiloEnvCtrReq")]
public class S1BattleProto2022ClientSiloEnvCtrReq : S1ProtoBase
{
    [Description("队伍ID 1 红 2蓝")]
	public byte teamid;
    [Description("控制命令  0发射 1切换目标 2开门")]
	public byte controlCode;
    [Description("目标 0前哨站 1基地")]
	public byte target;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(teamid);
        buffer.WriteByte(controlCode);
        buffer.WriteByte(target);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
         teamid = buffer.ReadByte();
         controlCode = buffer.ReadByte();
         target = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 3;
    }
}

/// <summary>
/// Three-byte door notification. Its TeamID description uses 0 and 1 for the sides, unlike the 1
/// and 2 given for SiloEnvCtrReq and SafetySync. These methods copy the byte unchanged and do no
/// mapping between the two encodings.
/// </summary>
[Description("飞镖发射站闸门动作同步-BaseRobotDevStatusSyncData")]
public class S1BattleProto2022ClientSiloEnvDoorOpenCloseNotify : S1ProtoBase
{
    [Description("0红方 1蓝方")]
	public byte TeamID;
    [Description("0开始开启，1开始关闭，2完全开启")]
	public byte DoorState;
    [Description("飞镖闸门开启次数")]
	public byte DoorOpenCnt;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(TeamID);
        buffer.WriteByte(DoorState);
        buffer.WriteByte(DoorOpenCnt);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
         TeamID = buffer.ReadByte();
         DoorState = buffer.ReadByte();
         DoorOpenCnt = buffer.ReadByte();
        return this;
    }

    /// <summary>
    /// Three single bytes.
    /// </summary>
    public override int GetSize()
    {
        return 3;
    }
}

/// <summary>
/// Shield state for both sides: two flag bytes, then three 4-byte ints for the two shield values
/// and the shared maximum.
/// </summary>
public class S1BattleProto2022ClientSHIELDDATA : S1ProtoBase
{
    [Description("红方是否有护盾")]
    public byte redHasShield;
    [Description("蓝方是否有护盾")]
    public byte blueHasShield;
    [Description("红方护盾值")]
    public int redShield;
    [Description("蓝方护盾值")]
    public int blueShield;
    [Description("护盾值上限")]
    public int shieldMax;

    /// <summary>
    /// Flags go first and the ints after, the order UnPack reads. Nothing here keeps redShield or
    /// blueShield within shieldMax.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(redHasShield);
        buffer.WriteByte(blueHasShield);
        buffer.WriteInt(redShield);
        buffer.WriteInt(blueShield);
        buffer.WriteInt(shieldMax);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        redHasShield = buffer.ReadByte();
        blueHasShield = buffer.ReadByte();
        redShield = buffer.ReadInt();
        blueShield = buffer.ReadInt();
        shieldMax = buffer.ReadInt();
        return this;
    }

    /// <summary>
    /// 1 + 1 + 3 × 4 = 14.
    /// </summary>
    public override int GetSize()
    {
        return 14;
    }
}

/// <summary>
/// Alert summary: six 4-byte values (counts, timestamps in seconds and game time left), followed by
/// four single-byte flags.
/// </summary>
public class S1BattleProto2022ClientSeverAlertNotify : S1ProtoBase
{
	[Description("黄色告警累计个数")]
	public int yellowRateWarningCount;
	[Description("红色告警累计个数")]
	public int redRateWarningCount;
	[Description("最后一次黄色告警时间戳(秒)")]
	public uint lastYellowTimestamp;
	[Description("最后一次红色告警时间戳(秒)")]
	public uint lastRedTimestamp;
	[Description("最后一次黄色告警比赛剩余时间")]
	public int lastYellowGameLeftTime;
	[Description("最后一次红色告警比赛剩余时间")]
	public int lastRedGameLeftTime;
	[Description("当前告警等级:0绿 1黄 2红")]
	public byte currAlertLevel;
	[Description("是否从呈现系统拉到轻流数据")]
	public byte getQingflowData;
	[Description("阵容异常，0 无错误， 1 红方， 2 蓝方，3 双方")]
	public byte lineupError;
	[Description("是否开启高尔夫发射伤害检测，0关闭、1开启")]
	public byte isCheckGolf;

    /// <summary>
    /// The two timestamps go through WriteUInt and the other four values through WriteInt. The
    /// reading side must use the same signedness for each, which UnPack keeps.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(yellowRateWarningCount);
        buffer.WriteInt(redRateWarningCount);
        buffer.WriteUInt(lastYellowTimestamp);
        buffer.WriteUInt(lastRedTimestamp);
        buffer.WriteInt(lastYellowGameLeftTime);
        buffer.WriteInt(lastRedGameLeftTime);
        buffer.WriteByte(currAlertLevel);
        buffer.WriteByte(getQingflowData);
        buffer.WriteByte(lineupError);
        buffer.WriteByte(isCheckGolf);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        yellowRateWarningCount = buffer.ReadInt();
        redRateWarningCount = buffer.ReadInt();
        lastYellowTimestamp = buffer.ReadUInt();
        lastRedTimestamp = buffer.ReadUInt();
        lastYellowGameLeftTime = buffer.ReadInt();
        lastRedGameLeftTime = buffer.ReadInt();
        currAlertLevel = buffer.ReadByte();
        getQingflowData = buffer.ReadByte();
        lineupError = buffer.ReadByte();
        isCheckGolf = buffer.ReadByte();
        return this;
    }

    /// <summary>
    /// 6 × 4 + 4 × 1 = 28.
    /// </summary>
    public override int GetSize()
    {
        return 28;
    }
}
