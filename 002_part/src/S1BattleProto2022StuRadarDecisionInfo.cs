/*
 * Serializes the radar decision state sent to the radar. It is a command word followed by four
 * single-byte values, in order: debuff chances, debuff activation, encryption level and whether
 * the key can be changed.
 */
using System.ComponentModel;

[DescriptionAttribute("雷达决策,下发信息")]
public class S1BattleProto2022StuRadarDecisionInfo : S1ProtoBase
{
    public ushort CmdID;

    [DescriptionAttribute("是否有资格可开启双倍易伤,大于0时为可开启的次数")]
    public byte IsHasChanceDoubleDeBuff;

    [DescriptionAttribute("是否已经开启双倍易伤")]
    public byte IsActivateDoubleDeBuff;

    [DescriptionAttribute("己方加密等级（即对方干扰波难度等级），开局为1，最高为3")]
    public byte EncryptLevel;

    [DescriptionAttribute("当前是否可以修改密钥，1为可修改")]
    public byte CanUpdateKey;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(this.CmdID);
        buffer.WriteByte(this.IsHasChanceDoubleDeBuff);
        buffer.WriteByte(this.IsActivateDoubleDeBuff);
        buffer.WriteByte(this.EncryptLevel);
        buffer.WriteByte(this.CanUpdateKey);

    }

    /// <summary>
    /// Reads in Pack's order and returns this instance; the header is unused.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.CmdID = buffer.ReadUShort();
        this.IsHasChanceDoubleDeBuff = buffer.ReadByte();
        this.IsActivateDoubleDeBuff = buffer.ReadByte();
        this.EncryptLevel = buffer.ReadByte();
        this.CanUpdateKey = buffer.ReadByte();
        return this;
    }

    /// <summary>
    /// 2 + 4 × 1 = 6 bytes.
    /// </summary>
    public override int GetSize()
    {
        return 6;
    }
    
}
