/*
 * Encodes one team's supply state as five count bytes followed by six float prices, with Pack and
 * UnPack walking the fields in the same order. There is no list or length field, so the message
 * has one fixed layout.
 */
using UnityEngine;
using System.ComponentModel;

[Description("队伍补给信息同步-TeamSupplyInfoSync")]
public class S1BattleProto2023ClientTeamSupplyInfoSync : S1ProtoBase
{
    /// <summary>
    /// The description gives only 0 and 1 as team values. The code copies the byte without checking
    /// it.
    /// </summary>
    [Description("队伍ID,0:红 1:蓝")]
    public byte Teamid;
    
    [Description("远程兑换小弹丸兑换剩余次数")]
    public byte ExchangeSmallBulletPackageCount;
    [Description("远程兑换大弹丸兑换剩余次数")]
    public byte ExchangeBigBulletPackageCount;
    [Description("远程兑换回血剩余次数")]
    public byte ExchangeRemoteHealCount;
    [Description("哨兵复活剩余次数")]
    public byte SentryRemainRevivalCount;
    [Description("远程兑换小弹丸单枚价格")]
    public float SmallBulletPackageUnitPrice;
    [Description("远程兑换大弹丸单枚价格")]
    public float BigBulletPackageUnitPrice;
    [Description("补血点兑换大弹丸单枚价格")]
    public float BigBulletUnitPrice;
    [Description("补血点兑换小弹丸单枚价格")]
    public float SmallBulletUnitPrice;
    [Description("当前远程补血价格")]
    public float CurrentRemoteHealPrice;
    [Description("云台手控制哨兵基础花费")]
    public float SentryControlPrice;
    
    #region 实现

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(Teamid);
        buffer.WriteByte(ExchangeSmallBulletPackageCount);
        buffer.WriteByte(ExchangeBigBulletPackageCount);
        buffer.WriteByte(ExchangeRemoteHealCount);
        buffer.WriteByte(SentryRemainRevivalCount);
        // The wire order of the prices matters: the remote pair goes small then big, but the
        // heal-point pair goes big then small. Reordering by name would swap those values on the
        // receiving side.
        buffer.WriteFloat(SmallBulletPackageUnitPrice);
        buffer.WriteFloat(BigBulletPackageUnitPrice);
        buffer.WriteFloat(BigBulletUnitPrice);
        buffer.WriteFloat(SmallBulletUnitPrice);
        buffer.WriteFloat(CurrentRemoteHealPrice);
        buffer.WriteFloat(SentryControlPrice);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Teamid = buffer.ReadByte();
        ExchangeSmallBulletPackageCount = buffer.ReadByte();
        ExchangeBigBulletPackageCount = buffer.ReadByte();
        ExchangeRemoteHealCount = buffer.ReadByte();
        SentryRemainRevivalCount = buffer.ReadByte();
        SmallBulletPackageUnitPrice = buffer.ReadFloat();
        BigBulletPackageUnitPrice = buffer.ReadFloat();
        BigBulletUnitPrice = buffer.ReadFloat();
        SmallBulletUnitPrice = buffer.ReadFloat();
        CurrentRemoteHealPrice = buffer.ReadFloat();
        SentryControlPrice = buffer.ReadFloat();
        return this;
    }

    public override int GetSize()
    {
        // Five one-byte counts plus six four-byte floats: 5 + 24 = 29.
        return 29;
    }
    
    #endregion
}
