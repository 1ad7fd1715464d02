/*
 * Defines fixed-layout binary messages for battle-state exchange, each a subclass of S1ProtoBase
 * holding public fields plus three overrides. Pack writes the fields into a ByteBuffer in a set
 * order, UnPack reads them back in that same order into the same instance and returns it, and
 * GetSize returns a precomputed byte count for the default layout. The composite sync messages
 * nest other messages by calling their Pack and UnPack in sequence on the shared buffer, with an
 * int count before each repeated block. No field tags or per-record lengths are written, so a
 * reader and writer only agree when both use identical order and widths.
 */
using static Common;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;


/// <summary>
/// Carries one robot's module status as an int robotId followed by 57 single bytes: a first group
/// of ...Num bytes each followed by their numbered bytes (for example strikeNum then strike0 to
/// strike9), then an underscore-prefixed group.
/// </summary>
[Description("同步机器人模块离线详细 RobotModuleErrorInfo")]
public class S1BattleProto2022ClientsRobotModuleErrorInfo : S1ProtoBase
{

    /// <summary>
    /// The only four-byte field here; every other field is a byte, so each of those values is
    /// limited to 0 to 255.
    /// </summary>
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
    public byte laserDetNum;
    public byte laserDet;
    public byte _power;
    public byte _rfid0;
    public byte _rfid1;
    public byte _camera;
    public byte _blood0;
    public byte _blood1;
    public byte _shooterDetect0;
    public byte _shooterDetect1;
    public byte _shooterDetect2;
    public byte _uwb;
    public byte _armor0;
    public byte _armor1;
    public byte _armor2;
    public byte _armor3;
    public byte _armor4;
    public byte _armor5;
    public byte _armor6;
    public byte _armor7;
    public byte _armor8;
    public byte _armor9;
    public byte _cap;
    public byte _mainController;
    public byte _laserDet;

    /// <summary>
    /// Writes robotId and then every byte field in declaration order. This order is the wire
    /// layout, so inserting or reordering a field here needs the identical change in UnPack and an
    /// updated GetSize.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
		buffer.WriteInt(robotId);
		buffer.WriteByte(powerNum);
		buffer.WriteByte(power);
		buffer.WriteByte(rfidNum);
		buffer.WriteByte(rfid0);
		buffer.WriteByte(rfid1);
		buffer.WriteByte(bloodNum);
		buffer.WriteByte(blood0);
		buffer.WriteByte(blood1);
		buffer.WriteByte(blood2);
		buffer.WriteByte(ishasExShooter);
		buffer.WriteByte(samllShooterDetectNum);
		buffer.WriteByte(samllshooterDetect0);
		buffer.WriteByte(samllshooterDetect1);
		buffer.WriteByte(bigShooterDetectNum);
		buffer.WriteByte(bigshooterDetect);
		buffer.WriteByte(uwbNum);
		buffer.WriteByte(uwb);
		buffer.WriteByte(strikeNum);
		buffer.WriteByte(strike0);
		buffer.WriteByte(strike1);
		buffer.WriteByte(strike2);
		buffer.WriteByte(strike3);
		buffer.WriteByte(strike4);
		buffer.WriteByte(strike5);
		buffer.WriteByte(strike6);
		buffer.WriteByte(strike7);
		buffer.WriteByte(strike8);
		buffer.WriteByte(strike9);
		buffer.WriteByte(cameraNum);
		buffer.WriteByte(camera);
		buffer.WriteByte(capNum);
		buffer.WriteByte(cap);
		buffer.WriteByte(laserDetNum);
		buffer.WriteByte(laserDet);
		// The underscore group starts at byte offset 38 (4 for robotId + 34 bytes from powerNum to
		// laserDet), so any change to the first group shifts every field from here on.
		buffer.WriteByte(_power);
		buffer.WriteByte(_rfid0);
		buffer.WriteByte(_rfid1);
		buffer.WriteByte(_camera);
		buffer.WriteByte(_blood0);
		buffer.WriteByte(_blood1);
		buffer.WriteByte(_shooterDetect0);
		buffer.WriteByte(_shooterDetect1);
		buffer.WriteByte(_shooterDetect2);
		buffer.WriteByte(_uwb);
		buffer.WriteByte(_armor0);
		buffer.WriteByte(_armor1);
		buffer.WriteByte(_armor2);
		buffer.WriteByte(_armor3);
		buffer.WriteByte(_armor4);
		buffer.WriteByte(_armor5);
		buffer.WriteByte(_armor6);
		buffer.WriteByte(_armor7);
		buffer.WriteByte(_armor8);
		buffer.WriteByte(_armor9);
		buffer.WriteByte(_cap);
		buffer.WriteByte(_mainController);
		buffer.WriteByte(_laserDet);
    }

    /// <summary>
    /// Reads the fields in exactly the order Pack wrote them and overwrites this instance; header
    /// is not consulted here. Returning this lets callers cast the result back to the concrete
    /// type, as the container messages do.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        robotId = buffer.ReadInt();
        powerNum = buffer.ReadByte();
        power = buffer.ReadByte();
        rfidNum = buffer.ReadByte();
        rfid0 = buffer.ReadByte();
        rfid1 = buffer.ReadByte();
        bloodNum = buffer.ReadByte();
        blood0 = buffer.ReadByte();
        blood1 = buffer.ReadByte();
        blood2 = buffer.ReadByte();
        ishasExShooter = buffer.ReadByte();
        samllShooterDetectNum = buffer.ReadByte();
        samllshooterDetect0 = buffer.ReadByte();
        samllshooterDetect1 = buffer.ReadByte();
        bigShooterDetectNum = buffer.ReadByte();
        bigshooterDetect = buffer.ReadByte();
        uwbNum = buffer.ReadByte();
        uwb = buffer.ReadByte();
        strikeNum = buffer.ReadByte();
        strike0 = buffer.ReadByte();
        strike1 = buffer.ReadByte();
        strike2 = buffer.ReadByte();
        strike3 = buffer.ReadByte();
        strike4 = buffer.ReadByte();
        strike5 = buffer.ReadByte();
        strike6 = buffer.ReadByte();
        strike7 = buffer.ReadByte();
        strike8 = buffer.ReadByte();
        strike9 = buffer.ReadByte();
        cameraNum = buffer.ReadByte();
        camera = buffer.ReadByte();
        capNum = buffer.ReadByte();
        cap = buffer.ReadByte();
        laserDetNum = buffer.ReadByte();
        laserDet = buffer.ReadByte();
        _power = buffer.ReadByte();
        _rfid0 = buffer.ReadByte();
        _rfid1 = buffer.ReadByte();
        _camera = buffer.ReadByte();
        _blood0 = buffer.ReadByte();
        _blood1 = buffer.ReadByte();
        _shooterDetect0 = buffer.ReadByte();
        _shooterDetect1 = buffer.ReadByte();
        _shooterDetect2 = buffer.ReadByte();
        _uwb = buffer.ReadByte();
        _armor0 = buffer.ReadByte();
        _armor1 = buffer.ReadByte();
        _armor2 = buffer.ReadByte();
        _armor3 = buffer.ReadByte();
        _armor4 = buffer.ReadByte();
        _armor5 = buffer.ReadByte();
        _armor6 = buffer.ReadByte();
        _armor7 = buffer.ReadByte();
        _armor8 = buffer.ReadByte();
        _armor9 = buffer.ReadByte();
        _cap = buffer.ReadByte();
        _mainController = buffer.ReadByte();
        _laserDet = buffer.ReadByte();

        return this;
    }
    /// <summary>
    /// 61 = 4 for robotId + 57 single bytes; keep this in step with any field added to Pack.
    /// </summary>
    public override int GetSize()
    {
        return 61;
    }
}


/// <summary>
/// Bundles the base record of every robot behind an int count, defaulting to 22 entries.
/// </summary>
[Description("给客户端的数据（基础包同步（单次发送，非实时发送））ServerBaseSync")]
public class S1BattleProto2022ClientsServerBaseSync : S1ProtoBase
{
    /// <summary>
    /// Count written ahead of the entries. Pack loops to this value, not to the list's Count, so
    /// the list must already hold at least this many entries or indexing throws
    /// ArgumentOutOfRangeException, and any extra entries are left out.
    /// </summary>
    [Description("机器人的数量")]
		public int RobotsSyncDatasLen = 22;
    [Description("每个机器人的数据")]
		public List<S1BattleProto2022ClientRobotBaseDataSync> RobotsBaseSyncData = new List<S1BattleProto2022ClientRobotBaseDataSync>();

    /// <summary>
    /// Writes the count, then hands each entry to its own Pack on the same buffer, so entries sit
    /// back to back with no per-entry length.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
		buffer.WriteInt(RobotsSyncDatasLen);
		for (int i = 0; i < RobotsSyncDatasLen; i++)
		{
			RobotsBaseSyncData[i].Pack(buffer);
		}
    }

    /// <summary>
    /// Takes the count from the stream and builds that many new entries. RobotsBaseSyncData is only
    /// appended to, so on a fresh instance it ends with exactly count entries.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        RobotsSyncDatasLen = buffer.ReadInt();
			for (int i = 0; i < RobotsSyncDatasLen; i++)
			{
				var data = new S1BattleProto2022ClientRobotBaseDataSync(); 
				// UnPack is declared to return S1ProtoBase, so the cast restores the concrete
				// entry type before adding it to the list.
				RobotsBaseSyncData.Add((S1BattleProto2022ClientRobotBaseDataSync)(data).UnPack(header,buffer));
			}

        return this;
    }
    /// <summary>
    /// 2138 = 4-byte count + 22 × 97, so each robot entry is counted as 97 bytes. The value fits
    /// only the default count of 22; a different count read in UnPack does not change it.
    /// </summary>
    public override int GetSize()
    {
        return 2138;
    }
}
/// <summary>
/// Periodic state snapshot: three timing floats, a counted block of team records, a counted block
/// of robot records, then the match phase and the pause flag.
/// </summary>
[Description("同步给客户端的数据（100ms）ServerSync")]
public class S1BattleProto2022ClientsServerSync : S1ProtoBase
{
    [Description("比赛Pass时间")]
		public float PassTime;
    [Description("剩余时间")]
		public float LeftTime;
    [Description("中心增益点冷却时间")]
		public float CenterPointCoolTime;
    /// <summary>
    /// Same count-before-block rule as the robot count: Pack loops to this value, not to
    /// TeamInfos.Count, so TeamInfos needs at least this many entries.
    /// </summary>
    [Description("队伍信息")]
		public int TeamInfosLen = 2;
		public List<S1BattleProto2022ClientTeamInfo> TeamInfos = new List<S1BattleProto2022ClientTeamInfo>();
    [Description("机器人的数量")]
		public int RobotsSyncDatasLen = 22;
    [Description("每个机器人的数据")]
		public List<S1BattleProto2022ClientRobotSyncData> RobotsSyncDatas = new List<S1BattleProto2022ClientRobotSyncData>();
    [Description("比赛当前阶段 1 无限等待, 2第一段准备阶段，3自检阶段，4倒计时阶段，5比赛阶段，6结算阶段 7结束阶段")]
		public int curProgress;
    [Description("当前是否在比赛暂停0否，1是")]
		public byte isPaused;

    /// <summary>
    /// Order is the three floats, team count and teams, robot count and robots, curProgress, then
    /// isPaused. Nested records carry no length prefix, so a size change in
    /// S1BattleProto2022ClientTeamInfo shifts every later field.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
		buffer.WriteFloat(PassTime);
		buffer.WriteFloat(LeftTime);
		buffer.WriteFloat(CenterPointCoolTime);
		buffer.WriteInt(TeamInfosLen);
		for (int i = 0; i < TeamInfosLen; i++)
		{
			TeamInfos[i].Pack(buffer);
		}
		buffer.WriteInt(RobotsSyncDatasLen);
		for (int i = 0; i < RobotsSyncDatasLen; i++)
		{
			RobotsSyncDatas[i].Pack(buffer);
		}
		buffer.WriteInt(curProgress);
		buffer.WriteByte(isPaused);
    }

    /// <summary>
    /// Mirrors Pack step for step. Each nested UnPack consumes exactly its own bytes before the
    /// next read, and both lists are only appended to.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        PassTime = buffer.ReadFloat();
        LeftTime = buffer.ReadFloat();
        CenterPointCoolTime = buffer.ReadFloat();
        TeamInfosLen = buffer.ReadInt();
			for (int i = 0; i < TeamInfosLen; i++)
			{
				var data = new S1BattleProto2022ClientTeamInfo(); 
				TeamInfos.Add((S1BattleProto2022ClientTeamInfo)(data).UnPack(header,buffer));
			}
        RobotsSyncDatasLen = buffer.ReadInt();
			for (int i = 0; i < RobotsSyncDatasLen; i++)
			{
				var data = new S1BattleProto2022ClientRobotSyncData(); 
				RobotsSyncDatas.Add((S1BattleProto2022ClientRobotSyncData)(data).UnPack(header,buffer));
			}
        // Read only after both blocks, so a wrong count above misaligns these last two fields.
        curProgress = buffer.ReadInt();
        isPaused = buffer.ReadByte();

        return this;
    }
    /// <summary>
    /// 5331 = 12 for the floats + 4 + 2 × 46 for teams + 4 + 22 × 237 for robots + 4 + 1. It
    /// reflects the default counts of 2 and 22 and an entry size of 237 bytes per robot record.
    /// </summary>
    public override int GetSize()
    {
        return 5331;
    }
}
/// <summary>
/// Two ints, clientID then status, eight bytes in total.
/// </summary>
public class S1BattleProto2022ClientStatusSync : S1ProtoBase
{
    public int clientID;
    public int status;

    public override void Pack(ByteBuffer buffer)
    {
		buffer.WriteInt(clientID);
		buffer.WriteInt(status);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        clientID = buffer.ReadInt();
        status = buffer.ReadInt();

        return this;
    }
    public override int GetSize()
    {
        return 8;
    }
}
/// <summary>
/// Supply station state, written as eleven four-byte scalars followed by two counted int lists.
/// </summary>
[Description("更新补给站信息-SupplySync")]
public class S1BattleProto2022ClientSupplySync : S1ProtoBase
{
    /// <summary>
    /// Declared before the scalars but written after them; wire order comes from Pack, not from
    /// declaration order.
    /// </summary>
    public int ErrorCodeArrListLen = 20;
    [Description("连接状态")]
		public List<int> ErrorCodeArrList = new List<int>();
    /// <summary>
    /// Count for the second list, written after the whole first list; like the first count it must
    /// not exceed RfidRobotIdList's entries when packing.
    /// </summary>
    public int RfidRobotIdListLen = 20;
    [Description("连接状态")]
		public List<int> RfidRobotIdList = new List<int>();
    [Description("补给站ID")]
		public int SupplyId;
    [Description("连接状态")]
		public int Connect;
    [Description("0空闲 1释放 2装填 3未初始化")]
		public int State;
    [Description("可用子弹")]
		public int UsableBullets;
    [Description("已用子弹")]
		public int UsedBullets;
    [Description("装填完毕的盒子")]
		public int ReadyBox;
    [Description("释放的盒子")]
		public int FreedBox;
    [Description("下次加可用弹的剩余时间")]
		public float Timespan;
    [Description("下一次加可用弹数")]
		public int NextaddBullets;
    [Description("当前加弹的机器人id")]
		public int MakerRobotid;
    [Description("当前加弹的数量")]
		public int MakeBullets;

    /// <summary>
    /// Writes SupplyId through MakeBullets, then each list as its count followed by that many ints,
    /// in the order ErrorCodeArrList then RfidRobotIdList.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
		buffer.WriteInt(SupplyId);
		buffer.WriteInt(Connect);
		buffer.WriteInt(State);
		buffer.WriteInt(UsableBullets);
		buffer.WriteInt(UsedBullets);
		buffer.WriteInt(ReadyBox);
		buffer.WriteInt(FreedBox);
		// Timespan is the single float in this run of ints; UnPack reads it with ReadFloat at this
		// same position.
		buffer.WriteFloat(Timespan);
		buffer.WriteInt(NextaddBullets);
		buffer.WriteInt(MakerRobotid);
		buffer.WriteInt(MakeBullets);
		buffer.WriteInt(ErrorCodeArrListLen);
		for (int i = 0; i < ErrorCodeArrListLen; i++)
		{
			buffer.WriteInt(ErrorCodeArrList[i]);
		}
		buffer.WriteInt(RfidRobotIdListLen);
		for (int i = 0; i < RfidRobotIdListLen; i++)
		{
			buffer.WriteInt(RfidRobotIdList[i]);
		}
    }

    /// <summary>
    /// Reads the scalars and then the two lists in Pack's order, appending list entries one int at
    /// a time.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        SupplyId = buffer.ReadInt();
        Connect = buffer.ReadInt();
        State = buffer.ReadInt();
        UsableBullets = buffer.ReadInt();
        UsedBullets = buffer.ReadInt();
        ReadyBox = buffer.ReadInt();
        FreedBox = buffer.ReadInt();
        Timespan = buffer.ReadFloat();
        NextaddBullets = buffer.ReadInt();
        MakerRobotid = buffer.ReadInt();
        MakeBullets = buffer.ReadInt();
			ErrorCodeArrListLen = buffer.ReadInt();
			for (int i = 0; i < ErrorCodeArrListLen; i++)
			{
			int data = buffer.ReadInt(); 
			ErrorCodeArrList.Add(data);
			}
			RfidRobotIdListLen = buffer.ReadInt();
			for (int i = 0; i < RfidRobotIdListLen; i++)
			{
			int data = buffer.ReadInt(); 
			RfidRobotIdList.Add(data);
			}
        return this;
    }
    /// <summary>
    /// 212 = 11 × 4 for the scalars + 2 × 4 for the counts + 20 × 4 + 20 × 4, which holds only when
    /// both lists carry their default 20 entries.
    /// </summary>
    public override int GetSize()
    {
        return 212;
    }
}
/// <summary>
/// Request carrying a robot id byte, two text fields and a trailing byte.
/// </summary>
public class S1BattleProto2022ClientTalentDataReq : S1ProtoBase
{
    public byte robotid;
    public string 目标类型;
    public string 性能类型;
    public byte 是否设置副武器;

    public override void Pack(ByteBuffer buffer)
    {
		buffer.WriteByte(robotid);
		// GetSize counts each string at the width passed here, giving 66 = 1 + 32 + 32 + 1; UnPack
		// passes the same width of 32.
		buffer.WriteString(目标类型,32);
		buffer.WriteString(性能类型,32);
		buffer.WriteByte(是否设置副武器);
    }

    /// <summary>
    /// Reads the byte, the two 32-width strings and the final byte in Pack's order.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
            robotid = buffer.ReadByte();
        目标类型 = buffer.ReadString(32);
        性能类型 = buffer.ReadString(32);
            是否设置副武器 = buffer.ReadByte();

        return this;
    }
    public override int GetSize()
    {
        return 66;
    }
}
/// <summary>
/// Reply holding a single int result, four bytes.
/// </summary>
public class S1BattleProto2022ClientTalentDataAck : S1ProtoBase
{
    public int result;

    public override void Pack(ByteBuffer buffer)
    {
		buffer.WriteInt(result);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        result = buffer.ReadInt();

        return this;
    }
    public override int GetSize()
    {
        return 4;
    }
}
/// <summary>
/// Notification holding a robot id, exactly three data records and four trailing control bytes.
/// </summary>
public class S1BattleProto2022ClientTalentDataNotify : S1ProtoBase
{
    public byte robotid;
    /// <summary>
    /// The array length of 3 matches the fixed loop bound in Pack and UnPack; UnPack assigns into
    /// the existing elements instead of creating new ones.
    /// </summary>
    public 性能体系_数据[] data = new 性能体系_数据[3];
    public byte isBalance;
    public byte ctrlType;
    public byte isTempAutomaticCtrl;
    public byte canChangeManualCtrl;

    public override void Pack(ByteBuffer buffer)
    {
		buffer.WriteByte(robotid);
		// Each record is one 32-width string followed by six ints, 56 bytes as GetSize counts it.
		for (int i = 0; i < 3; i++){
		buffer.WriteString(data[i].性能类型,32);
		buffer.WriteInt(data[i].性能等级);
		buffer.WriteInt(data[i].血量上限);
		buffer.WriteInt(data[i].底盘功率上限);
		buffer.WriteInt(data[i].枪口热量上限);
		buffer.WriteInt(data[i].枪口热量每秒冷却值);
		buffer.WriteInt(data[i].射击初速度上限);
		}
		buffer.WriteByte(isBalance);
		buffer.WriteByte(ctrlType);
		buffer.WriteByte(isTempAutomaticCtrl);
		buffer.WriteByte(canChangeManualCtrl);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
            robotid = buffer.ReadByte();
			
			// Fields go back into data[i] in the order Pack wrote them.
			for (int i = 0; i < 3; i++){
        data[i].性能类型 = buffer.ReadString(32);
            data[i].性能等级 = buffer.ReadInt();
            data[i].血量上限 = buffer.ReadInt();
            data[i].底盘功率上限 = buffer.ReadInt();
            data[i].枪口热量上限 = buffer.ReadInt();
            data[i].枪口热量每秒冷却值 = buffer.ReadInt();
            data[i].射击初速度上限 = buffer.ReadInt();
			}
            isBalance = buffer.ReadByte();
            ctrlType = buffer.ReadByte();
            isTempAutomaticCtrl = buffer.ReadByte();
            canChangeManualCtrl = buffer.ReadByte();

        return this;
    }
    /// <summary>
    /// 173 = 1 + 3 × (32 + 6 × 4) + 4 trailing bytes.
    /// </summary>
    public override int GetSize()
    {
        return 173;
    }
}
/// <summary>
/// Small per-team record of fourteen mixed-width fields, 20 bytes in total.
/// </summary>
[Description("客户端协议-补充TeamInfo的定频协议，做小包同步")]
public class S1BattleProto2022ClientTeamExtraInfo : S1ProtoBase
{
    public byte teamId;
    [Description("等级上限")]
		public byte robotLevelLimit;
    /// <summary>
    /// Signed short, so values range from −32768 to 32767; Pack and UnPack use the short calls to
    /// match.
    /// </summary>
    [Description("金币增速  单位X个/10s")]
		public short teamCoinsIncreaseRate;
    [Description("总可用重建次数")]
		public byte teamRebuildOutpostChanceSum;
    [Description("剩余可用重建次数")]
		public byte teamRebuildOutpostChanceLeft;
    /// <summary>
    /// Unsigned 16-bit, 0 to 65535, like rebuildProgressMaxInTeam beside it.
    /// </summary>
    [Description("重建前哨进度上限阈值，达到认定为重建成功")]
		public ushort rebuildProgressThredsholder;
    [Description("队内所有机器人重建前哨最大进度")]
		public ushort rebuildProgressMaxInTeam;
    public uint teamDamage;
    public byte outpostBeenRebuilt;
    [Description("最高兑换难度等级")]
		public byte maxExchangeLevel;
    [Description("基地固定靶被击打数量")]
		public byte baseFixedTargetBeHitNum;
    [Description("基地随机固定靶被击打数量")]
		public byte baseRandomFixedTargetBeHitNum;
    [Description("基地随机移动靶被击打数量")]
		public byte baseRandomMoveTargetBeHitNum;
    [Description("基地末端移动靶被击打数量")]
		public byte baseFinalMoveTargetBeHitNum;

    /// <summary>
    /// Each write width must match the field type and the paired read in UnPack: bytes take 1,
    /// short and ushort 2, uint 4.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
		buffer.WriteByte(teamId);
		buffer.WriteByte(robotLevelLimit);
		buffer.WriteShort(teamCoinsIncreaseRate);
		buffer.WriteByte(teamRebuildOutpostChanceSum);
		buffer.WriteByte(teamRebuildOutpostChanceLeft);
		buffer.WriteUShort(rebuildProgressThredsholder);
		buffer.WriteUShort(rebuildProgressMaxInTeam);
		buffer.WriteUInt(teamDamage);
		buffer.WriteByte(outpostBeenRebuilt);
		buffer.WriteByte(maxExchangeLevel);
		buffer.WriteByte(baseFixedTargetBeHitNum);
		buffer.WriteByte(baseRandomFixedTargetBeHitNum);
		buffer.WriteByte(baseRandomMoveTargetBeHitNum);
		buffer.WriteByte(baseFinalMoveTargetBeHitNum);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        teamId = buffer.ReadByte();
        robotLevelLimit = buffer.ReadByte();
        teamCoinsIncreaseRate = buffer.ReadShort();
        teamRebuildOutpostChanceSum = buffer.ReadByte();
        teamRebuildOutpostChanceLeft = buffer.ReadByte();
        rebuildProgressThredsholder = buffer.ReadUShort();
        rebuildProgressMaxInTeam = buffer.ReadUShort();
        teamDamage = buffer.ReadUInt();
        outpostBeenRebuilt = buffer.ReadByte();
        maxExchangeLevel = buffer.ReadByte();
        baseFixedTargetBeHitNum = buffer.ReadByte();
        baseRandomFixedTargetBeHitNum = buffer.ReadByte();
        baseRandomMoveTargetBeHitNum = buffer.ReadByte();
        baseFinalMoveTargetBeHitNum = buffer.ReadByte();

        return this;
    }
    /// <summary>
    /// 20 = 10 one-byte fields + 3 two-byte fields + 4 for teamDamage.
    /// </summary>
    public override int GetSize()
    {
        return 20;
    }
}
/// <summary>
/// Team totals record of 46 bytes, used as the nested team entry inside
/// S1BattleProto2022ClientsServerSync.
/// </summary>
[Description("客户端协议-TeamInfo")]
public class S1BattleProto2022ClientTeamInfo : S1ProtoBase
{
    [Description("战队总血量")]
		public uint TotalHP;
    [Description("战队当前血量")]
		public uint CurrentHP;
    [Description("一级警告")]
		public ushort Warning1Count;
    [Description("二级警告")]
		public ushort Warning2Count;
    [Description("三级警告")]
		public ushort Warning3Count;
    [Description("战队总伤害")]
		public ushort TotalHurt;
    /// <summary>
    /// These bullet counts are signed shorts while the warning counts above are unsigned; Pack and
    /// UnPack use the matching signed or unsigned call for each field.
    /// </summary>
    [Description("剩余可用大弹丸数量(英雄)")]
		public short BigBulletAvailableNum;
		public short BigBulletQuotaNum;
		public short BigBulletCanBuyNum;
    [Description("剩余可用小弹丸数量(英雄+步兵)")]
		public short SmallBulletAvailableNum;
		public short SmallBulletQuotaNum;
		public short SmallBulletCanBuyNum;
    [Description("剩余可用空中支援次数")]
		public ushort AirSupportNum;
    [Description("血包数量")]
		public uint BloodPack;
    [Description("中心增益点能量")]
		public uint CenterPointEnergy;
    [Description("全队可用金币数量")]
		public int TeamAvaliableCoinsNum;
    [Description("全队总经济")]
		public int TotalCoins;

    /// <summary>
    /// Writes two uints, four ushorts, six shorts, one ushort, two uints and two ints, in that
    /// order.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
		buffer.WriteUInt(TotalHP);
		buffer.WriteUInt(CurrentHP);
		buffer.WriteUShort(Warning1Count);
		buffer.WriteUShort(Warning2Count);
		buffer.WriteUShort(Warning3Count);
		buffer.WriteUShort(TotalHurt);
		buffer.WriteShort(BigBulletAvailableNum);
		buffer.WriteShort(BigBulletQuotaNum);
		buffer.WriteShort(BigBulletCanBuyNum);
		buffer.WriteShort(SmallBulletAvailableNum);
		buffer.WriteShort(SmallBulletQuotaNum);
		buffer.WriteShort(SmallBulletCanBuyNum);
		buffer.WriteUShort(AirSupportNum);
		buffer.WriteUInt(BloodPack);
		buffer.WriteUInt(CenterPointEnergy);
		buffer.WriteInt(TeamAvaliableCoinsNum);
		buffer.WriteInt(TotalCoins);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        TotalHP = buffer.ReadUInt();
        CurrentHP = buffer.ReadUInt();
        Warning1Count = buffer.ReadUShort();
        Warning2Count = buffer.ReadUShort();
        Warning3Count = buffer.ReadUShort();
        TotalHurt = buffer.ReadUShort();
        BigBulletAvailableNum = buffer.ReadShort();
        BigBulletQuotaNum = buffer.ReadShort();
        BigBulletCanBuyNum = buffer.ReadShort();
        SmallBulletAvailableNum = buffer.ReadShort();
        SmallBulletQuotaNum = buffer.ReadShort();
        SmallBulletCanBuyNum = buffer.ReadShort();
        AirSupportNum = buffer.ReadUShort();
        BloodPack = buffer.ReadUInt();
        CenterPointEnergy = buffer.ReadUInt();
        TeamAvaliableCoinsNum = buffer.ReadInt();
        TotalCoins = buffer.ReadInt();

        return this;
    }
    /// <summary>
    /// 46 = 2 × 4 + 4 × 2 + 6 × 2 + 2 + 2 × 4 + 2 × 4; the GetSize of
    /// S1BattleProto2022ClientsServerSync counts each team entry at this value.
    /// </summary>
    public override int GetSize()
    {
        return 46;
    }
}
/// <summary>
/// Link status report of twelve fields mixing ints, bytes and one uint, 33 bytes on the wire.
/// </summary>
[Description("图传速率同步-vtm_speed_sync")]
public class S1BattleProto2022ClientVtmSpeedSync : S1ProtoBase
{
    [Description("客户端id")]
		public int clientid;
    [Description("当前的图传的频道")]
		public int current_freq;
    [Description("当前与发射端的连接状态")]
		public int tx_connect;
    [Description("当前的速率")]
		public int current_speed_rate;
    [Description("当前的发射端温度, 24版本图传无意义")]
		public int current_tx_temperature;
    [Description("图传版本; 1:2018版本相机图传模块 2:2019版本相机图传模块 3：2024版本相机图传模块")]
		public byte version;
    [Description("当前的信号质量")]
		public byte signal_quality;
    [Description("当前的真实速率（2025专用）")]
		public int current_real_speed_rate;
    [Description("图传接收端大包版本")]
		public uint rc_version_2025;
    [Description("接收端国家码 1:中国 2:日本  其他：未知")]
		public byte rc_contry_code;
    [Description("接收端连接状态 1:连接 0：未连接")]
		public byte re_connet_status;
    [Description("iso 模式 1:自动挡  0：手动挡")]
		public byte iso_status;

    public override void Pack(ByteBuffer buffer)
    {
		buffer.WriteInt(clientid);
		buffer.WriteInt(current_freq);
		buffer.WriteInt(tx_connect);
		buffer.WriteInt(current_speed_rate);
		buffer.WriteInt(current_tx_temperature);
		// These two bytes sit between int fields, so current_real_speed_rate starts at offset 22;
		// the size of 33 shows no padding is inserted.
		buffer.WriteByte(version);
		buffer.WriteByte(signal_quality);
		buffer.WriteInt(current_real_speed_rate);
		buffer.WriteUInt(rc_version_2025);
		buffer.WriteByte(rc_contry_code);
		buffer.WriteByte(re_connet_status);
		buffer.WriteByte(iso_status);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        clientid = buffer.ReadInt();
        current_freq = buffer.ReadInt();
        tx_connect = buffer.ReadInt();
        current_speed_rate = buffer.ReadInt();
        current_tx_temperature = buffer.ReadInt();
        version = buffer.ReadByte();
        signal_quality = buffer.ReadByte();
        current_real_speed_rate = buffer.ReadInt();
        rc_version_2025 = buffer.ReadUInt();
        rc_contry_code = buffer.ReadByte();
        re_connet_status = buffer.ReadByte();
        iso_status = buffer.ReadByte();

        return this;
    }
    /// <summary>
    /// 33 = 5 × 4 + 2 + 4 + 4 + 3.
    /// </summary>
    public override int GetSize()
    {
        return 33;
    }
}
/// <summary>
/// Seven single-byte fields written and read in declaration order, 7 bytes in total, each value
/// limited to 0 to 255.
/// </summary>
public class S1BattleProto2022ClientWarningNotify : S1ProtoBase
{
    public byte type;
    public byte team;
    public byte robotID;
    public byte leftcredit;
    public byte hpChangePercent;
    public byte maskTimeSelf;
    public byte maskTimeOthers;

    public override void Pack(ByteBuffer buffer)
    {
		buffer.WriteByte(type);
		buffer.WriteByte(team);
		buffer.WriteByte(robotID);
		buffer.WriteByte(leftcredit);
		buffer.WriteByte(hpChangePercent);
		buffer.WriteByte(maskTimeSelf);
		buffer.WriteByte(maskTimeOthers);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
            type = buffer.ReadByte();
            team = buffer.ReadByte();
            robotID = buffer.ReadByte();
            leftcredit = buffer.ReadByte();
            hpChangePercent = buffer.ReadByte();
            maskTimeSelf = buffer.ReadByte();
            maskTimeOthers = buffer.ReadByte();

        return this;
    }
    public override int GetSize()
    {
        return 7;
    }
}
/// <summary>
/// Two bytes followed by two four-byte floats, 10 bytes: 1 + 1 + 4 + 4.
/// </summary>
[Description("子弹发射-WeaponFireNotify")]
public class S1BattleProto2022ClientWeaponFireNotify : S1ProtoBase
{
    public byte robotid;
    public byte bullet_type;
    public float speed;
    public float angle;

    public override void Pack(ByteBuffer buffer)
    {
		buffer.WriteByte(robotid);
		buffer.WriteByte(bullet_type);
		buffer.WriteFloat(speed);
		buffer.WriteFloat(angle);
    }

    /// <summary>
    /// Reads robotid and bullet_type as bytes, then speed and angle as floats, matching Pack's
    /// order.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
            robotid = buffer.ReadByte();
            bullet_type = buffer.ReadByte();
            speed = buffer.ReadFloat();
            angle = buffer.ReadFloat();

        return this;
    }
    public override int GetSize()
    {
        return 10;
    }
}
