/*
 * Serializes the sentry decision state sent back to the sentry. It carries totals already
 * exchanged, revive eligibility and cost, and remote-exchange eligibility. It also has the
 * remaining small-bullet quota, plus stance state with per-stance remaining times. Pack and UnPack
 * walk the fields in declaration order with mixed widths of one, two and four bytes. The seven
 * later one-byte fields are appended after a 23-byte block, so the first 23 bytes keep the same
 * layout with or without them.
 */
using System.ComponentModel;

[DescriptionAttribute("哨兵决策下发信息")]
public class S1BattleProto2022StuGuardDecisionInfo : S1ProtoBase
{
    public ushort CmdID;

    [DescriptionAttribute("已经兑换的允许发弹量值(除掉远程兑换)")]
    public uint ExchangedAvailableBullet;

    [DescriptionAttribute("已经兑换的远程卖弹次数")]
    public uint ExchangedRemoteBulletCount;

    [DescriptionAttribute("已经兑换的远程补血次数")]
    public uint ExchangedRemoteHealCount;

    /// <summary>
    /// CanConfirmFreeRevive, CanBuyRevive, IsCanRemote and CanActivateRune are bytes, not bool, so
    /// each goes on the wire as one raw byte holding whatever value was assigned.
    /// </summary>
    [DescriptionAttribute("是否可以确认免费复活")]
    public byte CanConfirmFreeRevive;

    [DescriptionAttribute("是否可以确认立刻复活")]
    public byte CanBuyRevive;

    [DescriptionAttribute("当前买活所需花费")]
    public ushort NowCostForBuyRevive;

    [DescriptionAttribute("当前是否符合规则手册定义的脱战状态以允许远程兑换")]
    public byte IsCanRemote;

    [DescriptionAttribute("剩余小弹丸配额值")]
    public ushort LeftQuotaSmallBullet;

    [DescriptionAttribute("当前哨兵姿态(1=进攻 2=防御 3=移动)")]
    public byte CurrentFormType;

    [DescriptionAttribute("是否可以激活能量机关(1=可以)")]
    public byte CanActivateRune;

    /// <summary>
    /// IsEnhancedForm and the six LeftTime fields are bytes, so each remaining time can only
    /// express 0 to 255 seconds.
    /// </summary>
    [DescriptionAttribute("V1.4新增：哨兵当前姿态是否为强化姿态（>=4为强化，1=是 0=否）")]
    public byte IsEnhancedForm;

    [DescriptionAttribute("V1.4新增：进攻姿态弱化前剩余可持续时长(秒)")]
    public byte AttackFormLeftTime;

    [DescriptionAttribute("V1.4新增：防御姿态弱化前剩余可持续时长(秒)")]
    public byte DefenseFormLeftTime;

    [DescriptionAttribute("V1.4新增：移动姿态弱化前剩余可持续时长(秒)")]
    public byte MoveFormLeftTime;

    [DescriptionAttribute("V1.4新增：强化进攻姿态剩余可持续时长(秒)")]
    public byte EnhancedAttackFormLeftTime;

    [DescriptionAttribute("V1.4新增：强化防御姿态剩余可持续时长(秒)")]
    public byte EnhancedDefenseFormLeftTime;
    
    [DescriptionAttribute("V1.4新增：强化移动姿态剩余可持续时长(秒)")]
    public byte EnhancedMoveFormLeftTime;
    
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(this.CmdID);
        buffer.WriteUInt(this.ExchangedAvailableBullet);
        buffer.WriteUInt(this.ExchangedRemoteBulletCount);
        buffer.WriteUInt(this.ExchangedRemoteHealCount);
        buffer.WriteByte(this.CanConfirmFreeRevive);
        buffer.WriteByte(this.CanBuyRevive);
        buffer.WriteUShort(this.NowCostForBuyRevive);
        buffer.WriteByte(this.IsCanRemote);
        buffer.WriteUShort(this.LeftQuotaSmallBullet);
        buffer.WriteByte(this.CurrentFormType);
        buffer.WriteByte(this.CanActivateRune);
        //以上是V1.3协议 以下是V1.4协议
        buffer.WriteByte(this.IsEnhancedForm);
        buffer.WriteByte(this.AttackFormLeftTime);
        buffer.WriteByte(this.DefenseFormLeftTime);
        buffer.WriteByte(this.MoveFormLeftTime);
        buffer.WriteByte(this.EnhancedAttackFormLeftTime);
        buffer.WriteByte(this.EnhancedDefenseFormLeftTime);
        buffer.WriteByte(this.EnhancedMoveFormLeftTime);
    }

    /// <summary>
    /// Reads in the same order as Pack and returns this same instance; the header is unused.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.CmdID = buffer.ReadUShort();
        this.ExchangedAvailableBullet = buffer.ReadUInt();
        this.ExchangedRemoteBulletCount = buffer.ReadUInt();
        this.ExchangedRemoteHealCount = buffer.ReadUInt();
        this.CanConfirmFreeRevive = buffer.ReadByte();
        this.CanBuyRevive = buffer.ReadByte();
        this.NowCostForBuyRevive = buffer.ReadUShort();
        this.IsCanRemote = buffer.ReadByte();
        this.LeftQuotaSmallBullet = buffer.ReadUShort();
        this.CurrentFormType = buffer.ReadByte();
        this.CanActivateRune = buffer.ReadByte();
        //以上是V1.3协议 以下是V1.4协议
        this.IsEnhancedForm = buffer.ReadByte();
        this.AttackFormLeftTime = buffer.ReadByte();
        this.DefenseFormLeftTime = buffer.ReadByte();
        this.MoveFormLeftTime = buffer.ReadByte();
        this.EnhancedAttackFormLeftTime = buffer.ReadByte();
        this.EnhancedDefenseFormLeftTime = buffer.ReadByte();
        this.EnhancedMoveFormLeftTime = buffer.ReadByte();
        return this;

    }

    /// <summary>
    /// 2 + 3 × 4 + 1 + 1 + 2 + 1 + 2 + 1 + 1 = 23 for the first block, plus 7 single bytes = 30.
    /// </summary>
    public override int GetSize()
    {
        return 30;
    }
    
}
