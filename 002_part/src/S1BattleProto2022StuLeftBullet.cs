/*
 * Packs and unpacks the remaining-ammunition message as five consecutive two-byte fields: the
 * command word, small and large bullet counts, coins and fortress bullets.
 */
using System.ComponentModel;

[DescriptionAttribute("飞机和哨兵剩余子弹0x0208 空中or哨兵or英雄 10Hz-StuLeftBullet")]
public class S1BattleProto2022StuLeftBullet : S1ProtoBase
{
    public ushort Cmd;

    public ushort smallAvaliableBulletsNum;

    public ushort bigAvaliableBulletsNum;

    [DescriptionAttribute("剩余金币数量")]
    public ushort leftCoinsNum;

    [DescriptionAttribute("剩余金币数量")]
    public ushort fortressBulletsNum;

    
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(this.Cmd);
        buffer.WriteUShort(this.smallAvaliableBulletsNum);
        buffer.WriteUShort(this.bigAvaliableBulletsNum);
        buffer.WriteUShort(this.leftCoinsNum);
        buffer.WriteUShort(this.fortressBulletsNum);
    
    }

    /// <summary>
    /// Reads back in the order Pack writes, overwriting this instance and returning it; the header
    /// is ignored.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
    {
        this.Cmd = buffer.ReadUShort();
        this.smallAvaliableBulletsNum = buffer.ReadUShort();
        this.bigAvaliableBulletsNum = buffer.ReadUShort();
        this.leftCoinsNum = buffer.ReadUShort();
        this.fortressBulletsNum = buffer.ReadUShort();
        return this;
    
    }

    /// <summary>
    /// Five ushort fields at 2 bytes each give 10.
    /// </summary>
    public override int GetSize()
    {
        return 10;
    }
    
}
