/*
 * Defines battle messages the server sends to the client. Each one is an S1ProtoBase subclass with
 * three parts: Pack writes its public fields into a ByteBuffer, UnPack reads them back in the same
 * order, and GetSize returns a constant byte count. The wire format has no field tags or padding,
 * so Pack, UnPack and GetSize in a class must agree on field order and width (byte 1, ushort 2,
 * int/uint/float 4, long 8). Two messages carry lists. The result message embeds per-robot
 * records, and the armor-life result embeds life entries. Each writes a count first and then calls
 * the element's own Pack or UnPack once per item on the same buffer.
 */
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBase;

/***服务器发送通知***************/

/// <summary>
/// 雷达站跟踪目标协议-RaderInfoToClient （客户端，2023策略迁移协议）
/// </summary>
[Description("雷达站信息发给客户端-RaderInfoToClient")]
public class S1BattleProto2022ClientRaderInfoToClient : S1ProtoBase
{
    /// <summary>
    /// Pack and UnPack handle these fields in declaration order, so adding or reordering one means
    /// editing both methods and GetSize.
    /// </summary>
    [Description("机器人id")]
    public ushort TargetRobotId;
    [Description("坐标x,单位m")]
    public float TargetPosX;
    [Description("坐标y,单位m")]
    public float TargetPosY;
    [Description("朝向角度")]
    public float TorwardAngle;
    [Description("是否高亮")]
    public byte IsHighLight;
    [Description("是否显示")]
    public byte IsShow;
    [Description("标记进度")]
    public float MarkProcess;

    [Description("是否标记己方 0对方雷达1己方雷达")]
    public byte IsMarkFriend;

    /// <summary>
    /// Writes 21 bytes: the ushort id (2), position and heading floats (12), the highlight and show
    /// bytes (2), the progress float (4) and the side byte (1).
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(this.TargetRobotId);
        buffer.WriteFloat(this.TargetPosX);
        buffer.WriteFloat(this.TargetPosY);
        buffer.WriteFloat(this.TorwardAngle);
        buffer.WriteByte(this.IsHighLight);
        buffer.WriteByte(this.IsShow);
        buffer.WriteFloat(this.MarkProcess);
        buffer.WriteByte(this.IsMarkFriend);
    }
    /// <summary>
    /// Reads in exactly Pack's order. The header is not used here, and returning this lets the
    /// caller cast the base-typed result back to this class.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        TargetRobotId = buffer.ReadUShort();
        TargetPosX = buffer.ReadFloat();
        TargetPosY = buffer.ReadFloat();
        TorwardAngle = buffer.ReadFloat();
        IsHighLight = buffer.ReadByte();
        IsShow = buffer.ReadByte();
        MarkProcess = buffer.ReadFloat();
        IsMarkFriend = buffer.ReadByte();
        return this;
    }
    /// <summary>
    /// Must equal Pack's total: 2 + 4 + 4 + 4 + 1 + 1 + 4 + 1 = 21.
    /// </summary>
    public override int GetSize()
    {
        return 21;
    }
}

/// <summary>
/// 工程回血卡同步协议-RecoverCardStatus （客户端，2023策略迁移协议）
/// </summary>
[Description("工程回血卡同步协议-RecoverCardStatus")]
public class S1BattleProto2022ClientRecoverCardStatus : S1ProtoBase
{
    /// <summary>
    /// Each team's card state is a single byte copied through as is; nothing here checks it against
    /// the values named in the Description.
    /// </summary>
    [Description("1.启用  2.停用")]
    public byte redcard;
    [Description("1.启用  2.停用")]
    public byte bluecard;
    
    /// <summary>
    /// Red goes first and blue second, and UnPack depends on that order.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.redcard);
        buffer.WriteByte(this.bluecard);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        redcard = buffer.ReadByte();
        bluecard = buffer.ReadByte();
        return this;
    }
    public override int GetSize()
    {
        // One byte per team.
        return 2;
    }
    
}

/// <summary>
/// 机器人小地图数据-RobotMapData （客户端，迁移协议）
/// </summary>
[Description("机器人小地图数据-RobotMapData")]
public class S1BattleProto2022ClientRobotMapData : S1ProtoBase
{
    /// <summary>
    /// Two state bytes followed by three 4-byte floats for position and yaw give the 14 bytes
    /// GetSize reports.
    /// </summary>
    public byte joinstate;
    public byte isAlive;
    public float x;
    public float y;
    public float yaw;
    
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.joinstate);
        buffer.WriteByte(this.isAlive);
        buffer.WriteFloat(this.x);
        buffer.WriteFloat(this.y);
        buffer.WriteFloat(this.yaw);
        
    }
    /// <summary>
    /// Reads the two bytes before the three floats, the same order Pack writes them.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        joinstate = buffer.ReadByte();
        isAlive = buffer.ReadByte();
        x = buffer.ReadFloat();
        y = buffer.ReadFloat();
        yaw = buffer.ReadFloat();
        return this;
    }
    public override int GetSize()
    {
        return 14;
    }
    
}

/// <summary>
/// 客户端协议-RobotBaseDataSync 同步机器人属性协议（客户端，行为优化前协议）
/// </summary>
[Description("客户端协议-RobotBaseDataSync")]
public class S1BattleProto2022ClientRobotBaseDataSync : S1ProtoBase
{
    /// <summary>
    /// 玩家ID
    /// </summary>
    [Description("唯一ID号")]
    public ushort UserId;
    /// <summary>
    /// 机器人ID 1000 英雄 2000步兵 3000：工程 4000：飞机  150哨兵
    /// </summary>
    [Description("机器人ID号")]
    public byte Id;
    /// <summary>
    /// 机器人类型 1红方，2蓝方，3：中立机器人
    /// </summary>
    [Description("机器人类型")]
    public byte Type;

    /// <summary>
    /// 机器人的初始等级
    /// </summary>
    [Description("机器人等级")]
    public byte Level;
    /// <summary>
    /// 机器人的CPU ID号，每个机器人CPU出厂的时候会有一个唯一的ID号，每次登录的时候，可以发送该ID，服务端则可以记录IP与CPU的一一对应关系
    /// </summary>
    [Description("机器人的CPU ID（登录的时候发送）")]
    public uint CpuId;

    /// <summary>
    /// 机器人总血量
    /// </summary>
    [Description("机器人总血量")]
    public int FixHp;
    /// <summary>
    /// 机器人最大功率
    /// </summary>
    [Description("机器人最大功率")]
    public float FixPower;
    /// <summary>
    /// 缓冲能量上限--可恢复
    /// </summary>
    [Description("可恢复功率缓冲值")]
    public float FixPowerBufferRecoverable;
    /// <summary>
    /// 缓冲能量上限--不可恢复
    /// </summary>
    [Description("不可恢复功率缓冲值")]
    public float FixPowerBufferUnrecoverable;

    /// <summary>
    /// 小枪口最大射速--序号1
    /// </summary>
    [Description("小枪口最大射速")]
    public float FixSmallSpeed;
    /// <summary>
    /// 小枪口最大射频--序号1
    /// </summary>
    [Description("小枪口最大射频")]
    public float FixSmallFreq;
    /// <summary>
    /// 小枪口最大热量--序号1
    /// </summary>
    [Description("小枪口最大热量")]
    public float FixSmallHeatEnergy;
    /// <summary>
    /// 小枪口最大冷却--序号1
    /// </summary>
    [Description("小枪口最大冷却")]
    public float FixSmallHeatEnergyCoolRate;

    /// <summary>
    /// 额外小枪口最大射速--序号2（仅英雄机器人包含。1250+1750加起来即可计算英雄总的枪口热量）
    /// </summary>
    [Description("额外小枪口最大射速")]
    public float FixSmallSpeed2;
    /// <summary>
    /// 额外小枪口最大射频--序号2（仅英雄机器人包含）
    /// </summary>
    [Description("额外小枪口最大射频")]
    public float FixSmallFreq2;
    /// <summary>
    /// 额外小枪口最大热量--序号2（仅英雄机器人包含）
    /// </summary>
    [Description("额外小枪口最大热量")]
    public float FixSmallHeatEnergy2;
    /// <summary>
    /// 额外小枪口最大冷却--序号2（仅英雄机器人包含）
    /// </summary>
    [Description("额外小枪口最大冷却")]
    public float FixSmallHeatEnergyCoolRate2;

    /// <summary>
    /// 大枪口最大射速（目前定义所有非英雄机器人通用，但20年某些机器人还定义了两个大枪口限制值，这个并没去使用）
    /// </summary>
    [Description("大枪口最大射速")]
    public float FixBigSpeed;
    /// <summary>
    /// 大枪口最大射频（目前定义所有非英雄机器人通用，但20年某些机器人还定义了两个大枪口限制值，这个并没去使用）
    /// </summary>
    [Description("大枪口最大射频")]
    public float FixBigFreq;
    /// <summary>
    /// 大枪口最大热量（目前定义所有非英雄机器人通用，但20年某些机器人还定义了两个大枪口限制值，这个并没去使用）
    /// </summary>
    [Description("大枪口最大热量")]
    public float FixBigHeatEnergy;
    /// <summary>
    /// 大枪口最大冷却（目前定义所有非英雄机器人通用，但20年某些机器人还定义了两个大枪口限制值，这个并没去使用）
    /// </summary>
    [Description("大枪口最大冷却")]
    public float FixBigHeatEnergyCoolRate;
    
    

    /// <summary>
    /// 击杀提供的经验
    /// </summary>
    [Description("死亡提供经验")]
    public float ExpOffer;
    /// <summary>
    /// 当前经验增长速率
    /// </summary>
    [Description("经验增长速率")]
    public float CurExpAddRate;
    /// <summary>
    /// 复活间隔
    /// </summary>
    [Description("复活间隔")]
    public int CurRebornCd;

    //起点数值  
    /// <summary>
    /// 升级经验值--升级经验上限加成
    /// </summary>
    [Description("升级经验")]
    public float FixExpUpgradeNeed;
    /// <summary>
    /// 经验增长速率
    /// </summary>
    [Description("经验增长速率")]
    public float FixExpAddRate;
    /// <summary>
    /// 复活间隔
    /// </summary>
    [Description("复活间隔")]
    public int FixRebornCd;

    /// <summary>
    /// Serializes all 27 fields in declaration order. The unsigned CpuId, the signed FixHp and the
    /// two reborn-cooldown ints are mixed in among the floats, and each must keep its own 4-byte
    /// write type so the receiver decodes the bits correctly.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(this.UserId);
        buffer.WriteByte(this.Id);
        buffer.WriteByte(this.Type);
        buffer.WriteByte(this.Level);
        // CpuId uses WriteUInt, so reading it back with a signed read would turn values above
        // int.MaxValue into negatives.
        buffer.WriteUInt(this.CpuId);
        buffer.WriteInt(this.FixHp);
        buffer.WriteFloat(this.FixPower);
        buffer.WriteFloat(this.FixPowerBufferRecoverable);
        buffer.WriteFloat(this.FixPowerBufferUnrecoverable);
        buffer.WriteFloat(this.FixSmallSpeed);
        buffer.WriteFloat(this.FixSmallFreq);
        buffer.WriteFloat(this.FixSmallHeatEnergy);
        buffer.WriteFloat(this.FixSmallHeatEnergyCoolRate);
        // The second small-barrel set is written on every call whatever the robot kind, which
        // keeps every instance of this message the same length.
        buffer.WriteFloat(this.FixSmallSpeed2);
        buffer.WriteFloat(this.FixSmallFreq2);
        buffer.WriteFloat(this.FixSmallHeatEnergy2);
        buffer.WriteFloat(this.FixSmallHeatEnergyCoolRate2);
        buffer.WriteFloat(this.FixBigSpeed);
        buffer.WriteFloat(this.FixBigFreq);
        buffer.WriteFloat(this.FixBigHeatEnergy);
        buffer.WriteFloat(this.FixBigHeatEnergyCoolRate);
        buffer.WriteFloat(this.ExpOffer);
        buffer.WriteFloat(this.CurExpAddRate);
        // CurRebornCd is an int sitting between float fields; both are 4 bytes, so changing its
        // write type would keep the size but reinterpret the bits.
        buffer.WriteInt(this.CurRebornCd);
        buffer.WriteFloat(this.FixExpUpgradeNeed);
        buffer.WriteFloat(this.FixExpAddRate);
        buffer.WriteInt(this.FixRebornCd);
    }
    /// <summary>
    /// Mirrors Pack one field at a time. Any field read out of turn shifts every later value,
    /// because nothing in the stream marks field boundaries.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        UserId = buffer.ReadUShort();
        Id = buffer.ReadByte();
        Type = buffer.ReadByte();
        Level = buffer.ReadByte();
        CpuId = buffer.ReadUInt();
        FixHp = buffer.ReadInt();
        FixPower = buffer.ReadFloat();
        FixPowerBufferRecoverable = buffer.ReadFloat();
        FixPowerBufferUnrecoverable = buffer.ReadFloat();
        FixSmallSpeed = buffer.ReadFloat();
        FixSmallFreq = buffer.ReadFloat();
        FixSmallHeatEnergy = buffer.ReadFloat();
        FixSmallHeatEnergyCoolRate = buffer.ReadFloat();
        FixSmallSpeed2 = buffer.ReadFloat();
        FixSmallFreq2 = buffer.ReadFloat();
        FixSmallHeatEnergy2 = buffer.ReadFloat();
        FixSmallHeatEnergyCoolRate2 = buffer.ReadFloat();
        FixBigSpeed = buffer.ReadFloat();
        FixBigFreq = buffer.ReadFloat();
        FixBigHeatEnergy = buffer.ReadFloat();
        FixBigHeatEnergyCoolRate = buffer.ReadFloat();
        ExpOffer = buffer.ReadFloat();
        CurExpAddRate = buffer.ReadFloat();
        CurRebornCd = buffer.ReadInt();
        FixExpUpgradeNeed = buffer.ReadFloat();
        FixExpAddRate = buffer.ReadFloat();
        FixRebornCd = buffer.ReadInt();
        return this;
    }
    /// <summary>
    /// 2 (UserId) + 3 single bytes + 4 (CpuId) + 4 (FixHp) + 19 floats × 4 (76) + 2 reborn ints × 4
    /// (8) = 97.
    /// </summary>
    public override int GetSize()
    {
        return 97;
    }
}

/// <summary>
/// 比赛结算中的单个机器人数据-RobotDataInfo
/// </summary>
public class S1BattleProto2022ClientRobotDataInfo : S1ProtoBase
{
    /// <summary>
    /// Every field except IsConnected is a 4-byte int, ids and types included, so one record is 7 ×
    /// 4 + 1 = 29 bytes.
    /// </summary>
    public int RobotID;
    public int RobotType;
    public int CurHP;
    public int MaxHP;
    public byte IsConnected;
    public int DeadReason;
    public int BehitedVal;
    public int TotalAttack;

    /// <summary>
    /// Also the element format inside the result message, whose Pack calls this once per robot. A
    /// layout change here moves every byte that follows the robot list there.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(this.RobotID);
        buffer.WriteInt(this.RobotType);
        buffer.WriteInt(this.CurHP);
        buffer.WriteInt(this.MaxHP);
        buffer.WriteByte(this.IsConnected);
        buffer.WriteInt(this.DeadReason);
        buffer.WriteInt(this.BehitedVal);
        buffer.WriteInt(this.TotalAttack);
    }
    /// <summary>
    /// The result message calls this on a fresh instance for each robot. It reads seven ints and
    /// one byte from the shared buffer and leaves the position at the start of the next record.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        RobotID = buffer.ReadInt();
        RobotType = buffer.ReadInt();
        CurHP = buffer.ReadInt();
        MaxHP = buffer.ReadInt();
        IsConnected = buffer.ReadByte();
        DeadReason = buffer.ReadInt();
        BehitedVal = buffer.ReadInt();
        TotalAttack = buffer.ReadInt();
        return this;
    }
    public override int GetSize()
    {
        // 7 ints × 4 + 1 byte = 29. The result message's size total multiplies this per-robot
        // figure by its default robot count.
        return 29;
    }
}

/// <summary>
/// 比赛结算协议-ResultDataInfo 比赛结算（客户端，迁移协议）
/// </summary>
[Description("比赛结算协议-ResultDataInfo")]
public class S1BattleProto2022ClientResultDataInfo : S1ProtoBase
{
    /// <summary>
    /// WebGameId is the first value on the wire, ahead of GameID, in both Pack and UnPack.
    /// </summary>
    [Description("流程系统的game_id")]
    public int WebGameId;
    
    public long GameID;
    public byte GameOverReasonId;
    /// <summary>
    /// Default reason length. Pack writes this value as an int and then indexes GameOverReason up
    /// to it. The list must therefore hold at least this many bytes, or the List indexer throws
    /// ArgumentOutOfRangeException. UnPack replaces the value with the received count.
    /// </summary>
    public int GameOverReasonListLen = 512;
    [Description("比赛结束原因")]
    public List<byte> GameOverReason = new List<byte>();
    [Description("开始时间")]
    public long StartTime;
    [Description("比赛时长")]
    public int DurationTime;
    [Description("第几局")]
    public byte GameOrder;
    [Description("总共几局")]
    public byte TotalRound;
    /// <summary>
    /// Same length-prefix scheme as the reason bytes: an int count, then that many 4-byte ints, 7
    /// by default.
    /// </summary>
    public int RecordsListLen = 7;
    [Description("比分记录")]
    public List<int> Records = new List<int>();
    [Description("胜利ID，1红，2蓝，3平局")]
    public byte Winner;
    [Description("红方比分")]
    public int ScoreRed;
    [Description("蓝方比分")]
    public int ScoreBlue;
    [Description("红方当前血量")]
    public int RedCurrentHp;
    [Description("蓝方当前血量")]
    public int BlueCurrentHp;
    [Description("红方总血量")]
    public int RedTotalHp;
    [Description("蓝方总血量")]
    public int BlueTotalHp;
    [Description("红方一级警告")]
    public int RedWarning1;
    [Description("红方二级警告")]
    public int RedWarning2;
    [Description("红方三级警告")]
    public int RedWarning3;
    [Description("蓝方一级警告")]
    public int BlueWarning1;
    [Description("蓝方二级警告")]
    public int BlueWarning2;
    [Description("蓝方三级警告")]
    public int BlueWarning3;
    [Description("红方造成的伤害")]
    public int RedHits;
    [Description("蓝方造成的伤害")]
    public int BlueHits;
    [Description("红方激活能量机关次数")]
    public int RedRuneCount;
    [Description("蓝方激活能量机关次数")]
    public int BlueRuneCount;
    [Description("红方击杀对方次数")]
    public int RedKillCount;
    [Description("蓝方击杀对方次数")]
    public int BlueKillCount;
    [Description("红方飞镖击中数目")]
    public int RedDartHitCount;
    [Description("蓝方飞镖击中数目")]
    public int BlueDartHitCount;
    [Description("红方发射小子弹数量（包括哨兵+飞机）")]
    public int RedShootSmallCount;
    [Description("红方发射大弹丸数量")]
    public int RedShootBigCount;
    [Description("蓝方发射小弹丸数量（包括哨兵+飞机）")]
    public int BlueShootSmallCount;
    [Description("蓝方发射大弹丸数量")]
    public int BlueShootBigCount;
    /// <summary>
    /// Of this message's int fields, the four victory-point ints are written last, just before the
    /// three guard-lives bytes.
    /// </summary>
    [Description("红方中心增益区胜利点 (25UL)")]
    public int redVictoryPoint;
    [Description("红方中心增益区胜利点上限 (25UL)")]
    public int redVictoryPointMax;
    [Description("蓝方中心增益区胜利点 (25UL)")]
    public int blueVictoryPoint;
    [Description("蓝方中心增益区胜利点上限 (25UL)")]
    public int blueVictoryPointMax;
    //20年比赛结算内容
    [Description("红方哨兵剩余命数")]
    public byte RedGuardLeftLives;
    [Description("蓝方哨兵剩余命数")]
    public byte BlueGuardLeftLives;
    [Description("哨兵固定总命数")]
    public byte GuardFixedLives;
    
    /// <summary>
    /// Default robot count. Pack writes it and then packs RobotsInfos[0] through
    /// RobotsInfos[RobotsNum-1], so the list needs at least 22 records by default.
    /// </summary>
    public int RobotsNum = 22;
    /// <summary>
    /// Filled by UnPack through appends, one new record per received robot. Pack reads it by index.
    /// </summary>
    public List<S1BattleProto2022ClientRobotDataInfo> RobotsInfos = new List<S1BattleProto2022ClientRobotDataInfo>();
   
    // 2020新增
    [Description("红方狙击命中次数")]
    public byte RedSnipeSuccCount;
    [Description("蓝方狙击命中次数")]
    public byte BlueSnipeSuccCount;
    [Description("红方空中支援次数")]
    public byte RedUavCallCount;
    [Description("蓝方空中支援次数")]
    public byte BlueUavCallCount;
    [Description("红方雷达双倍易伤使用次数")]
    public byte RedRadarBuffDoubleUsedCount;
    [Description("蓝方雷达双倍易伤使用次数")]
    public byte BlueRadarBuffDoubleUsedCount;
    [Description("红方前哨站是否重建过")]
    public byte RedOutpostBeenRebuilt;
    [Description("蓝方前哨站是否重建过")]
    public byte BlueOutpostBeenRebuilt;

    
    /// <summary>
    /// Writes the fixed header fields, then three length-prefixed runs: reason bytes, score records
    /// and robot records. The scalar counters come between the runs and the eight byte counters
    /// come after the robot list. Every count is sent on the wire before its items.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(this.WebGameId);
        
        buffer.WriteLong(this.GameID);
        buffer.WriteByte(this.GameOverReasonId);
        // The count goes out before the items so UnPack can size its loop. The loop runs to this
        // field, not to GameOverReason.Count.
        buffer.WriteInt(this.GameOverReasonListLen);
        for (int i = 0; i < GameOverReasonListLen; i++)
        {
            buffer.WriteByte(this.GameOverReason[i]);
        }
        buffer.WriteLong(this.StartTime);
        buffer.WriteInt(this.DurationTime);
        buffer.WriteByte(this.GameOrder);
        buffer.WriteByte(this.TotalRound);

        buffer.WriteInt(this.RecordsListLen);
        for (int i = 0; i < RecordsListLen; i++)
        {
            buffer.WriteInt(this.Records[i]);
        }
        buffer.WriteByte(this.Winner);
        buffer.WriteInt(this.ScoreRed);
        buffer.WriteInt(this.ScoreBlue);
        buffer.WriteInt(this.RedCurrentHp);
        buffer.WriteInt(this.BlueCurrentHp);
        buffer.WriteInt(this.RedTotalHp);
        buffer.WriteInt(this.BlueTotalHp);
        buffer.WriteInt(this.RedWarning1);
        buffer.WriteInt(this.RedWarning2);
        buffer.WriteInt(this.RedWarning3);
        buffer.WriteInt(this.BlueWarning1);
        buffer.WriteInt(this.BlueWarning2);
        buffer.WriteInt(this.BlueWarning3);
        buffer.WriteInt(this.RedHits);
        buffer.WriteInt(this.BlueHits);
        buffer.WriteInt(this.RedRuneCount);
        buffer.WriteInt(this.BlueRuneCount);
        buffer.WriteInt(this.RedKillCount);
        buffer.WriteInt(this.BlueKillCount);
        buffer.WriteInt(this.RedDartHitCount);
        buffer.WriteInt(this.BlueDartHitCount);
        buffer.WriteInt(this.RedShootSmallCount);
        buffer.WriteInt(this.RedShootBigCount);
        buffer.WriteInt(this.BlueShootSmallCount);
        buffer.WriteInt(this.BlueShootBigCount);
        buffer.WriteInt(this.redVictoryPoint);
        buffer.WriteInt(this.redVictoryPointMax);
        buffer.WriteInt(this.blueVictoryPoint);
        buffer.WriteInt(this.blueVictoryPointMax);
        buffer.WriteByte(this.RedGuardLeftLives);
        buffer.WriteByte(this.BlueGuardLeftLives);
        buffer.WriteByte(this.GuardFixedLives);
        // The robot count is written as an int, even though the default is 22, before any robot
        // records.
        buffer.WriteInt(this.RobotsNum);
        for (int i = 0; i < RobotsNum; i++)
        {
            // Hands the same buffer to each record, which appends its 29 bytes in turn.
            RobotsInfos[i].Pack(buffer);
        }
        // These eight byte counters come after the variable-length robot list, so a reader reaches
        // them only after consuming every robot record.
        buffer.WriteByte(this.RedSnipeSuccCount);
        buffer.WriteByte(this.BlueSnipeSuccCount);
        buffer.WriteByte(this.RedUavCallCount);
        buffer.WriteByte(this.BlueUavCallCount);
        buffer.WriteByte(this.RedRadarBuffDoubleUsedCount);
        buffer.WriteByte(this.BlueRadarBuffDoubleUsedCount);
        buffer.WriteByte(this.RedOutpostBeenRebuilt);
        buffer.WriteByte(this.BlueOutpostBeenRebuilt);
    }
    /// <summary>
    /// Reads in Pack's order, with loop bounds taken from the received counts, so other lengths
    /// still decode. GetSize reports the default-sized total either way.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        WebGameId = buffer.ReadInt();
        GameID = buffer.ReadLong();
        GameOverReasonId = buffer.ReadByte();
        // The received count replaces the default 512 before the loop uses it as its bound.
        GameOverReasonListLen=buffer.ReadInt();
        for (int i = 0; i < GameOverReasonListLen; i++)
        {
            GameOverReason.Add(buffer.ReadByte()) ;
        }
        StartTime = buffer.ReadLong();
        DurationTime = buffer.ReadInt();
        GameOrder = buffer.ReadByte();
        TotalRound = buffer.ReadByte();
        RecordsListLen=buffer.ReadInt();
        for (int i = 0; i < RecordsListLen; i++)
        {
            Records.Add(buffer.ReadInt()) ;
        }
        Winner = buffer.ReadByte();
        ScoreRed = buffer.ReadInt();
        ScoreBlue = buffer.ReadInt();
        RedCurrentHp = buffer.ReadInt();
        BlueCurrentHp = buffer.ReadInt();
        RedTotalHp = buffer.ReadInt();
        BlueTotalHp = buffer.ReadInt();
        RedWarning1 = buffer.ReadInt();
        RedWarning2 = buffer.ReadInt();
        RedWarning3 = buffer.ReadInt();
        BlueWarning1 = buffer.ReadInt();
        BlueWarning2 = buffer.ReadInt();
        BlueWarning3 = buffer.ReadInt();
        RedHits = buffer.ReadInt();
        BlueHits = buffer.ReadInt();
        RedRuneCount = buffer.ReadInt();
        BlueRuneCount = buffer.ReadInt();
        RedKillCount = buffer.ReadInt();
        BlueKillCount = buffer.ReadInt();
        RedDartHitCount = buffer.ReadInt();
        BlueDartHitCount = buffer.ReadInt();
        RedShootSmallCount = buffer.ReadInt();
        RedShootBigCount = buffer.ReadInt();
        BlueShootSmallCount = buffer.ReadInt();
        BlueShootBigCount = buffer.ReadInt();
        redVictoryPoint = buffer.ReadInt();
        redVictoryPointMax = buffer.ReadInt();
        blueVictoryPoint = buffer.ReadInt();
        blueVictoryPointMax = buffer.ReadInt();
        RedGuardLeftLives = buffer.ReadByte();
        BlueGuardLeftLives = buffer.ReadByte();
        GuardFixedLives = buffer.ReadByte();
        
        RobotsNum=buffer.ReadInt();
        for (int i = 0; i < RobotsNum; i++)
        {
            // A new record is built for each robot and given the same header and buffer. Each call
            // advances the buffer by one record, and the cast works because UnPack returns that
            // same record.
            S1BattleProto2022ClientRobotDataInfo RobotInfo = new S1BattleProto2022ClientRobotDataInfo();
            RobotsInfos.Add((S1BattleProto2022ClientRobotDataInfo)RobotInfo.UnPack(header, buffer)) ;
        }

        //2020新增
        RedSnipeSuccCount = buffer.ReadByte();
        BlueSnipeSuccCount = buffer.ReadByte();
        RedUavCallCount = buffer.ReadByte();
        BlueUavCallCount = buffer.ReadByte();
        RedRadarBuffDoubleUsedCount = buffer.ReadByte();
        BlueRadarBuffDoubleUsedCount = buffer.ReadByte();
        RedOutpostBeenRebuilt = buffer.ReadByte();
        BlueOutpostBeenRebuilt = buffer.ReadByte();
        return this;
    }
    public override int GetSize()
    {
        // Total for the default lengths: 4 + 8 + 1 + (4 + 512) + 8 + 4 + 1 + 1 + (4 + 7 × 4) + 1 +
        // 28 ints × 4 (112) + 3 + (4 + 22 × 29) + 8 = 1341. The value stays 1341 even when the
        // counts set or read differ.
        return 1341;
    }
}

/// <summary>
/// 死亡通知-HitNotify （客户端，2023策略协议）
/// </summary>
[Description("死亡通知-HitNotify")]
public class S1BattleProto2022ClientRobotDeathNotify : S1ProtoBase
{
    /// <summary>
    /// Both robot ids are single bytes here, while several other messages use ushort or int ids.
    /// </summary>
    public byte robotid_death;
    public byte robotid_killer;
    public byte deathReason;  //死亡原因
    public byte bFirstBlood;  //0未首杀1首杀
    public int kill_count;    //本次死亡的层数

    /// <summary>
    /// Four bytes followed by one int: 4 + 4 = 8, the value GetSize returns.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.robotid_death);
        buffer.WriteByte(this.robotid_killer);
        buffer.WriteByte(this.deathReason);
        buffer.WriteByte(this.bFirstBlood);
        buffer.WriteInt(this.kill_count);
    }
    /// <summary>
    /// Reads the four bytes in Pack's order before the int; swapping any two would swap those
    /// fields' meanings without changing the size.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        robotid_death = buffer.ReadByte();
        robotid_killer = buffer.ReadByte();
        deathReason = buffer.ReadByte();
        bFirstBlood = buffer.ReadByte();
        kill_count = buffer.ReadInt();
        return this;
    }
    public override int GetSize()
    {
        return 8;
    }
}

/// <summary>
/// 广播源状态通知-RobotErrNotify （客户端，2023策略协议）
/// </summary>
[Description("雷达广播状态通知（服务器→客户端）")]
public class S1BattleProto2022ClientRadarRadioStateNotify : S1ProtoBase
{
    [Description("当前广播源的干扰等级（0关闭，其他>0为具体等级）")]
    public byte interference_level;
    [Description("当前广播源的信息波是否开启（0关闭1开）")]
    public byte push_on_off;
    [Description("当前广播源状态（0正常1自检2异常）")]
    public byte status;
    [Description("当前广播源的错误码")]
    public byte error_code;
    /// <summary>
    /// Goes on the wire as a fixed-width 32-byte field. Pack and UnPack both pass 32 to the buffer,
    /// and GetSize counts 32 for it.
    /// </summary>
    [Description("密钥")]
    [Length("S1Common.Buff_Len_32")]
    public string secret_key;
    [Description("机器人ID")]
    public byte robot_id;
    [Description("是否在线（0离线1在线）")]
    public byte is_online;
    [Description("ioctrl模块是否离线0在线1离线")]
    public byte ioctrl_offline;
    [Description("密钥来源.0服务器自行产生1来源雷达机器人")]
    public byte secret_source;

    /// <summary>
    /// Four status bytes, the 32-byte key, then four more bytes: 4 + 32 + 4 = 40.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.interference_level);
        buffer.WriteByte(this.push_on_off);
        buffer.WriteByte(this.status);
        buffer.WriteByte(this.error_code);
        buffer.WriteString(this.secret_key, 32);
        buffer.WriteByte(this.robot_id);
        buffer.WriteByte(this.is_online);
        buffer.WriteByte(this.ioctrl_offline);
        buffer.WriteByte(this.secret_source);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        interference_level = buffer.ReadByte();
        push_on_off = buffer.ReadByte();
        status = buffer.ReadByte();
        error_code = buffer.ReadByte();
        // The width passed here must match the 32 used in Pack, or robot_id and the bytes after it
        // would be read from the wrong offsets.
        secret_key = buffer.ReadString(32);
        robot_id = buffer.ReadByte();
        is_online = buffer.ReadByte();
        ioctrl_offline = buffer.ReadByte();
        secret_source = buffer.ReadByte();
        return this;
    }
    public override int GetSize()
    {
        return 40;
    }
}

/// <summary>
/// 客户端协议-RobotFirstData
/// </summary>
[Description("客户端协议-RobotFirstData")]
public class S1BattleProto2022ClientRobotFirstData : S1ProtoBase
{
    /// <summary>
    /// The only field, a 2-byte ushort; Pack and UnPack handle just this value, and GetSize returns
    /// 2.
    /// </summary>
    public ushort userid;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(this.userid);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        userid = buffer.ReadUShort();
        return this;
    }
    public override int GetSize()
    {
        return 2;
    }
}

/// <summary>
/// 2024客户端调用机器人寿命查询返回
/// </summary>
[Description("裁判端寿命查询结果汇总返回")]
public class S1BattleProto2022ClientRobotArmorLifeQueryResult : S1ProtoBase
{
    /// <summary>
    /// A separate flag marks the energy mechanism, because robotId alone cannot tell it apart, as
    /// its Description states.
    /// </summary>
    [Description("是否能量机关(因robotid为1,单独设立字段 0否1是)")]
    public byte isWindMill;
    [Description("能量机关红蓝边 0红1蓝")]
    public byte windMillTeamId;
    [Description("机器人s0id")]
    public byte robotId;
    [Description("机器人装甲总数")]
    public int robotTotalArmorNum;//1bit0表示没坏。1表示坏掉
    /// <summary>
    /// Default entry count. Pack writes it as one byte and then packs that many entries from
    /// lifeInfos, so the list needs at least 16 items before packing. A byte-sized count also caps
    /// the list at 255 entries.
    /// </summary>
    [Description("信息列表固定个数")]
    public byte infosLen = 16;
    [Description("装甲寿命信息")]
    public List<S1BattleProto2022ClientArmorLifeInfo> lifeInfos = new List<S1BattleProto2022ClientArmorLifeInfo>();

    /// <summary>
    /// Three id bytes, the 4-byte armor int and the count byte, then each entry's own Pack output
    /// in list order.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.isWindMill);
        buffer.WriteByte(this.windMillTeamId);
        buffer.WriteByte(this.robotId);
        buffer.WriteInt(this.robotTotalArmorNum);
        buffer.WriteByte(this.infosLen);
        for (int i = 0; i < infosLen; i++)
        {
            lifeInfos[i].Pack(buffer);
        }
    }

    /// <summary>
    /// Each entry is decoded into a new object and appended. As with the result message, entries
    /// already in lifeInfos stay in front of the new ones.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        isWindMill = buffer.ReadByte();
        windMillTeamId = buffer.ReadByte();
        robotId = buffer.ReadByte();
        robotTotalArmorNum = buffer.ReadInt();
        infosLen = buffer.ReadByte();
        for (int i = 0; i < infosLen; i++)
        {
            S1BattleProto2022ClientArmorLifeInfo info = new S1BattleProto2022ClientArmorLifeInfo();
            lifeInfos.Add((S1BattleProto2022ClientArmorLifeInfo)info.UnPack(header, buffer));
        }
        return this;
    }

    public override int GetSize()
    {
        // The fixed part is 1 + 1 + 1 + 4 + 1 = 8 bytes, leaving 48 of the 56 for the sixteen
        // default entries together. The value stays 56 whatever count is read.
        return 56;
    }
}

/// <summary>
/// MELMETOR2025中心区占领信息通知
/// </summary>
public class S1BattleProto2022ClientMELMETOR2025Info : S1ProtoBase
{   //占领状态信息
    /// <summary>
    /// One byte records which side holds the centre area, using the codes in the Description.
    /// </summary>
    [Description("中心增益点占领方 0:红方占领 1:蓝方占领 2:无人占领")]
    public byte occupiedTeam;

    [Description("红方中心增益区胜利点(25UL)")]
    public int redVictoryPoint;

    [Description("红方中心增益区胜利点上限(25UL)")]
    public int redVictoryPointMax;

    [Description("蓝方中心增益区胜利点(25UL)")]
    public int blueVictoryPoint;

    [Description("蓝方中心增益区胜利点上限(25UL)")]
    public int blueVictoryPointMax;

    /// <summary>
    /// One byte followed by four 4-byte ints: 1 + 16 = 17. The point fields share names and int
    /// widths with the four victory-point ints in the result message.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.occupiedTeam);
        buffer.WriteInt(this.redVictoryPoint);
        buffer.WriteInt(this.redVictoryPointMax);
        buffer.WriteInt(this.blueVictoryPoint);
        buffer.WriteInt(this.blueVictoryPointMax);
    }
    /// <summary>
    /// Reads the occupancy byte first, then the red and blue point pairs in Pack's order.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        occupiedTeam = buffer.ReadByte();
        redVictoryPoint = buffer.ReadInt();
        redVictoryPointMax = buffer.ReadInt();
        blueVictoryPoint = buffer.ReadInt();
        blueVictoryPointMax = buffer.ReadInt();
        return this;
    }
    public override int GetSize()
    {
        return 17;
    }
}
