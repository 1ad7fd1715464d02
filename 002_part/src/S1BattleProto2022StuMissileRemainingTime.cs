/*
 * Holds the dart launch countdown message. It is a command word and a one-byte countdown, then
 * three two-byte values: the last hit target, that target's total hit count and the aim. Pack and
 * UnPack handle them in that order.
 */
using System.ComponentModel;

[DescriptionAttribute("飞镖发射口倒计时0x0105 SelfTeam 1Hz-StuMissileRemainingTime")]
public class S1BattleProto2022StuMissileRemainingTime : S1ProtoBase
{
    public ushort Cmdid;

    [DescriptionAttribute("15s倒计时")]
    public byte Time;

    [DescriptionAttribute("最后一次飞镖命中的目标")]
    public ushort OwnLastDartHitTarget;

    [DescriptionAttribute("最后一次飞镖命中的目标的总被命中次数")]
    public ushort LastHitedTargetHitedCount;

    [DescriptionAttribute("15s倒计时")]
    public ushort OwnDartAim;

    
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(this.Cmdid);
        buffer.WriteByte(this.Time);
        buffer.WriteUShort(this.OwnLastDartHitTarget);
        buffer.WriteUShort(this.LastHitedTargetHitedCount);
        buffer.WriteUShort(this.OwnDartAim);
    
    }

    /// <summary>
    /// Reads the fields in Pack's order into this instance and returns it; header is ignored.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
    {
        this.Cmdid = buffer.ReadUShort();
        this.Time = buffer.ReadByte();
        this.OwnLastDartHitTarget = buffer.ReadUShort();
        this.LastHitedTargetHitedCount = buffer.ReadUShort();
        this.OwnDartAim = buffer.ReadUShort();
        return this;
    
    }

    /// <summary>
    /// 2 + 1 + 2 + 2 + 2 = 9 bytes; Time is the only one-byte field, which is why the total is odd.
    /// </summary>
    public override int GetSize()
    {
        return 9;
    }
    
}
