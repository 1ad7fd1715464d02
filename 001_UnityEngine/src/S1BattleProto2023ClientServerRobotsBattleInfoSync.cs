/*
 * Carries per-robot battle state. One record type holds a fixed sequence of byte, short, ushort,
 * int and float fields, and a sync message holds a count byte followed by that many records. The
 * sync message hands each record to the record's own Pack and UnPack, so sender and receiver must
 * agree on every field's order and width. No field carries a tag. Many byte fields act as 0/1
 * flags, and several shorts use zero or negative values as signals, as their descriptions state.
 */
using System.Collections.Generic;
using UnityEngine;
using System.ComponentModel;

[Description("单个机器人战斗信息-RobotBattleInfo")]
public class S1BattleProto2023ClientRobotBattleInfo :S1ProtoBase
{    
    [Description("机器人s0id号")]
    public byte Robots0id;
    
    [Description("是否脱战")]
    public byte BattleState;
    
    [Description("是否能远程补血")]
    public byte CanRemoteHeal;

    [Description("是否能远程兑换小弹丸")]
    public byte CanRemoteExchangeSmallBullet;
    
    [Description("是否能远程兑换大弹丸")]
    public byte CanRemoteExchangeBigBullet;

    [Description("剩余买活次数")]
    public byte RemaindBuyRevivalCount;
    /// <summary>
    /// BuyRevivalPrice is an int and BattleStateCountDown a float, and both sit between byte
    /// fields. Moving or resizing either one shifts every later offset in the record.
    /// </summary>
    [Description("当前买活所需花费")]
    public int BuyRevivalPrice;
    
    [Description("脱战倒计时")]
    public float BattleStateCountDown;
    
    [Description("是否在补血点IsRobotOnHppoint1Area")]
    public byte IsOnHpPoint;

    [Description("底盘控电方式 默认0，0:规则 1:裁判控制")]
    public byte ChassisPowerCtrl;
    
    [Description("云台控电方式 默认0，0:规则 1:裁判控制")]
    public byte GimbalPowerCtrl;
    
    [Description("枪口控电方式 默认0，0:规则 1:裁判控制")]
    public byte ShooterPowerCtrl;
    
    [Description("是否占领堡垒区 默认0，0:未占领 1:已占领")]
    public byte isOccupiedFort;
    
    [Description("是否高斯模糊 默认0，0:未模糊 1:模糊")]
    public byte isGaussianBlur;
    
    [Description("是否占领兑换区RFID 默认0，0:未占领 1:占领")]
    public byte isAtExchangeRFID;
    
    /// <summary>
    /// The two lock times are signed because -1 is a legal value. If one side read them as ushort,
    /// a -1 would arrive as 65535.
    /// </summary>
    [Description("超射速锁定时间，-1本局锁定，0解锁，x>0,剩余锁定时间")]
    public short shootSpeedExceededLockTime;
    
    [Description("底盘超限锁定时间，-1本局锁定，0解锁，x>0,剩余锁定时间")]
    public short chassisExceededLockTime;
    
    [Description("热量超限锁定，1锁定，0解锁")]
    public byte heatExceededLock;
    
    [Description("底盘能量超限虚弱，1本局虚弱，0非虚弱")]
    public byte chassisWeakState;
    
    /// <summary>
    /// This is a ushort, unlike the signed lock times above. It can hold 0 to 65535 seconds and has
    /// no negative signal value.
    /// </summary>
    [Description("飞镖致盲剩余时间，剩余的秒数(服务器向上取整)")]
    public ushort blindTimeByMissile;
    
    [Description("是否在可补弹丸增益点")]
    public byte isOnSupplyBulletArea;
    
    [Description("是否复活后虚弱状态")]
    public byte hpWeakState;
    
    [Description("是否复活加速读条中,0否1是")]
    public byte reviveSpeedUp;
    
    /// <summary>
    /// Both energy values are four-byte ints, so they take four bytes each in the middle of the
    /// record rather than one.
    /// </summary>
    [Description("初始能能量数值")]
    public int initialChassisEnergy;

    [Description("机器人达到这个底盘能量，底盘功率提升")]
    public int chassisEnergyLimit;

    [Description("重建前哨进度")]
    public ushort rebuildProgress;

    [Description("队内所有机器人重建前哨最大进度")]
    public ushort rebuildProgressMaxInTeam;

    [Description("底盘能量充电中，1是，0否")]
    public byte isCharging;

    [Description("回血buff最终数值：0=无，>0=有回血buff")]
    public short healBuffValue;

    [Description("冷却buff最终数值：0=无，>0=有冷却buff")]
    public short coldBuffValue;

    /// <summary>
    /// The shield and attack buffs travel multiplied by 100, so a receiver divides by 100. For
    /// example, a stacked value of 0.25 is sent as 25. Only the shield value is described as
    /// possibly negative.
    /// </summary>
    [Description("防御buff最终叠加值(放大100倍传输)：0=无，>0=正向增益，<0=负向削弱")]
    public short shieldBuffValue;

    [Description("攻击buff最终叠加值(放大100倍传输)：0=无，>0=有攻击buff")]
    public short atkBuffValue;

    [Description("重建时间窗口是否允许，0否1是")]
    public byte isRebuildTimeAllowed;

    /// <summary>
    /// Writes fields in declaration order. UnPack reads them back in the same order, so the two
    /// lists must match line for line, including each write/read width.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(Robots0id);
        buffer.WriteByte(BattleState);
        buffer.WriteByte(CanRemoteHeal);
        buffer.WriteByte(CanRemoteExchangeSmallBullet);
        buffer.WriteByte(CanRemoteExchangeBigBullet);
        
        buffer.WriteByte(RemaindBuyRevivalCount);
        buffer.WriteInt(BuyRevivalPrice);
        buffer.WriteFloat(BattleStateCountDown);
        buffer.WriteByte(IsOnHpPoint);
        buffer.WriteByte(ChassisPowerCtrl);
        buffer.WriteByte(GimbalPowerCtrl);
        buffer.WriteByte(ShooterPowerCtrl);
        buffer.WriteByte(isOccupiedFort);
        buffer.WriteByte(isGaussianBlur);
        buffer.WriteByte(isAtExchangeRFID);
        buffer.WriteShort(shootSpeedExceededLockTime);
        buffer.WriteShort(chassisExceededLockTime);
        buffer.WriteByte(heatExceededLock);
        buffer.WriteByte(chassisWeakState);
        buffer.WriteUShort(blindTimeByMissile);
        buffer.WriteByte(isOnSupplyBulletArea);
        buffer.WriteByte(hpWeakState);
        buffer.WriteByte(reviveSpeedUp);
        buffer.WriteInt(initialChassisEnergy);
        buffer.WriteInt(chassisEnergyLimit);
        buffer.WriteUShort(rebuildProgress);
        buffer.WriteUShort(rebuildProgressMaxInTeam);
        buffer.WriteByte(isCharging);
        buffer.WriteShort(healBuffValue);
        buffer.WriteShort(coldBuffValue);
        buffer.WriteShort(shieldBuffValue);
        buffer.WriteShort(atkBuffValue);
        buffer.WriteByte(isRebuildTimeAllowed);
    }

    /// <summary>
    /// Reads into this instance and returns it, which lets the sync message cast the result
    /// straight back to the record type.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        
        Robots0id = buffer.ReadByte();
        BattleState = buffer.ReadByte();
        CanRemoteHeal = buffer.ReadByte();
        CanRemoteExchangeSmallBullet = buffer.ReadByte();
        CanRemoteExchangeBigBullet = buffer.ReadByte();
        
        RemaindBuyRevivalCount = buffer.ReadByte();
        BuyRevivalPrice = buffer.ReadInt();
        BattleStateCountDown = buffer.ReadFloat();
        IsOnHpPoint = buffer.ReadByte();
        ChassisPowerCtrl = buffer.ReadByte();
        GimbalPowerCtrl = buffer.ReadByte();
        ShooterPowerCtrl = buffer.ReadByte();
        isOccupiedFort = buffer.ReadByte();
        isGaussianBlur = buffer.ReadByte();
        isAtExchangeRFID = buffer.ReadByte();
        shootSpeedExceededLockTime = buffer.ReadShort();
        chassisExceededLockTime = buffer.ReadShort();
        heatExceededLock = buffer.ReadByte();
        chassisWeakState = buffer.ReadByte();
        blindTimeByMissile = buffer.ReadUShort();
        isOnSupplyBulletArea = buffer.ReadByte();
        hpWeakState = buffer.ReadByte();
        reviveSpeedUp = buffer.ReadByte();
        initialChassisEnergy = buffer.ReadInt();
        chassisEnergyLimit = buffer.ReadInt();
        rebuildProgress = buffer.ReadUShort();
        rebuildProgressMaxInTeam = buffer.ReadUShort();
        isCharging = buffer.ReadByte();
        healBuffValue = buffer.ReadShort();
        coldBuffValue = buffer.ReadShort();
        shieldBuffValue = buffer.ReadShort();
        atkBuffValue = buffer.ReadShort();
        isRebuildTimeAllowed = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // Twenty one-byte fields, three ints and one float at four bytes, and six shorts and three
        // ushorts at two bytes: 20 + 16 + 18 = 54.
        return 54;
    }
}

[Description("机器人战斗相关信息同步客户端-RobotsBattleInfoSync")]
public class S1BattleProto2023ClientServerRobotsBattleInfoSync : S1ProtoBase
{
    /// <summary>
    /// Defaults to 22. Pack sends this many records, so RobotsBattleInfoSyncDatas must hold at
    /// least 22 entries before Pack, or RobotsNum must be lowered to match.
    /// </summary>
    public byte RobotsNum = 22;
    
    [Description("每个机器人的战斗信息")]
    public List<S1BattleProto2023ClientRobotBattleInfo> RobotsBattleInfoSyncDatas = new List<S1BattleProto2023ClientRobotBattleInfo>();
    #region 实现

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(RobotsNum);

        for (int i = 0; i < RobotsNum; i++)
        {
            RobotsBattleInfoSyncDatas[i].Pack(buffer);
        }
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        // The count byte read here decides how many records follow. They are appended without
        // clearing the list, so decoding twice into one instance doubles the list.
        RobotsNum = buffer.ReadByte();
        
        for (int i = 0; i < RobotsNum; i++)
        {
            S1BattleProto2023ClientRobotBattleInfo info =
                new S1BattleProto2023ClientRobotBattleInfo();
            RobotsBattleInfoSyncDatas.Add((S1BattleProto2023ClientRobotBattleInfo)(info.UnPack(header, buffer)));
        }
        
        return this;
    }

    public override int GetSize()
    {
        // 1 + 22 × 54 = 1189, the size with the default count of 22. It is fixed and does not
        // follow RobotsNum.
        return 1189;
    }

    #endregion
}
