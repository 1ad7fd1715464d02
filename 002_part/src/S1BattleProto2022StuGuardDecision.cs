/*
 * Serializes a sentry decision request: four two-byte ids (command, data, sender, receiver)
 * followed by seven four-byte request values, packed and unpacked in declaration order.
 */
using System.ComponentModel;

[DescriptionAttribute("车间通信子内容ID 哨兵决策")]
public class S1BattleProto2022StuGuardDecision : S1ProtoBase
{
    public ushort CmdID;

    public ushort DataId;

    public ushort SenderId;

    public ushort ReceiverId;

    [DescriptionAttribute("确认复活")]
    public uint IsConfirmRevive;

    [DescriptionAttribute("确认是否买活")]
    public uint IsBuyRevive;

    /// <summary>
    /// Per their descriptions, these three are cumulative totals that grow over the match rather
    /// than per-message amounts; Pack and UnPack copy them unchanged.
    /// </summary>
    [DescriptionAttribute("递增的总计想要兑换的发弹量值")]
    public uint WantExchangeAvailableBulletNum;

    [DescriptionAttribute("递增的总计想要兑换的远程买小弹丸次数")]
    public uint WantExchangeRemoteAvailableBulletCount;

    [DescriptionAttribute("递增的总计想要兑换的远程买血")]
    public uint WantExchangeRemoteHealCount;

    [DescriptionAttribute("想要开启能量机关(1=开启)")]
    public uint WantActivateWindmill;

    /// <summary>
    /// Uses the codes listed in its description, with 0 meaning no change; it is sent as a full
    /// four-byte uint although those codes fit in a byte.
    /// </summary>
    [DescriptionAttribute("想要设置哨兵姿态(0=无操作 1=进攻 2=防御 3=移动)")]
    public uint WantChangeFormtype;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(this.CmdID);
        buffer.WriteUShort(this.DataId);
        buffer.WriteUShort(this.SenderId);
        buffer.WriteUShort(this.ReceiverId);
        buffer.WriteUInt(this.IsConfirmRevive);
        buffer.WriteUInt(this.IsBuyRevive);
        buffer.WriteUInt(this.WantExchangeAvailableBulletNum);
        buffer.WriteUInt(this.WantExchangeRemoteAvailableBulletCount);
        buffer.WriteUInt(this.WantExchangeRemoteHealCount);
        buffer.WriteUInt(this.WantActivateWindmill);
        buffer.WriteUInt(this.WantChangeFormtype);
    }

    /// <summary>
    /// Overwrites this instance from the buffer and returns it; the header is unused.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.CmdID = buffer.ReadUShort();
        this.DataId = buffer.ReadUShort();
        this.SenderId = buffer.ReadUShort();
        this.ReceiverId = buffer.ReadUShort();
        this.IsConfirmRevive = buffer.ReadUInt();
        this.IsBuyRevive = buffer.ReadUInt();
        this.WantExchangeAvailableBulletNum = buffer.ReadUInt();
        this.WantExchangeRemoteAvailableBulletCount = buffer.ReadUInt();
        this.WantExchangeRemoteHealCount = buffer.ReadUInt();
        this.WantActivateWindmill = buffer.ReadUInt();
        this.WantChangeFormtype = buffer.ReadUInt();
        return this;
    }

    /// <summary>
    /// 4 × 2 + 7 × 4 = 8 + 28 = 36 bytes.
    /// </summary>
    public override int GetSize()
    {
        return 36;
    }
    
}
