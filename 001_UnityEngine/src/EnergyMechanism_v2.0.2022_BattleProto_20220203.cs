/*
 * Serializes two energy-mechanism status messages, a state change notice and a state sync, as
 * fixed byte layouts on a ByteBuffer. In both classes, Pack and UnPack walk the fields in
 * declaration order and UnPack returns the same instance. GetSize returns the constant length that
 * the layout produces.
 */
using System.ComponentModel;

/// <summary>
///  8.2.11 能量机关状态切换通知
/// </summary>
[DescriptionAttribute("能量机关状态切换通知-RuneNotify")]
public class S1BattleProto2022EnergyStateChangeNotify : S1ProtoBase
{        
    public byte runeId;//编号,0xff全部
    public byte state;//状态
    public byte RingSum;
    [DescriptionAttribute("攻击力增益数值")]public ushort AtkBuffVal;
    [DescriptionAttribute("机器人防御增益数值")]public byte DefBuffVal;
    public byte BeforeState;
    [DescriptionAttribute("机器人防御增益数值")]public byte BaseDefBuffVal;
    [DescriptionAttribute("机器人防御增益数值")]public byte OutpostDefBuffVal;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.runeId);
        buffer.WriteByte(this.state);
        buffer.WriteByte(this.RingSum);
        // AtkBuffVal is the only two-byte field here, so it occupies offsets 3 and 4 and pushes
        // DefBuffVal to offset 5.
        buffer.WriteUShort(this.AtkBuffVal);
        buffer.WriteByte(this.DefBuffVal);
        buffer.WriteByte(this.BeforeState);
        buffer.WriteByte(this.BaseDefBuffVal);
        buffer.WriteByte(this.OutpostDefBuffVal);
    }
    /// <summary>
    /// UnPack overwrites every field and must start at runeId. A shifted start misreads the ushort
    /// and everything after it.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.runeId = buffer.ReadByte();
        this.state = buffer.ReadByte();
        this.RingSum = buffer.ReadByte();
        this.AtkBuffVal = buffer.ReadUShort();
        this.DefBuffVal = buffer.ReadByte();
        this.BeforeState = buffer.ReadByte();
        this.BaseDefBuffVal = buffer.ReadByte();
        this.OutpostDefBuffVal = buffer.ReadByte();
        return this;
    }
    /// <summary>
    /// Seven one-byte fields plus the two-byte AtkBuffVal: 7 + 2 = 9.
    /// </summary>
    public override int GetSize()
    {
        return 9;
    }
};

/// <summary>
///  8.2.08-能量机关状态同步
/// </summary>
[DescriptionAttribute("能量机关状态同步-RuneSync")]
public class S1BattleProto2022EnergyStateSync : S1ProtoBase
{
    public byte runeId;//编号
    public byte connect;//连接状态
    public byte state;//状态      
    public byte round;//当前环数
    public byte time;//激活倒计时
    public byte error;//故障码
    
    [DescriptionAttribute("压感靶状态")] public byte armor0;
    [DescriptionAttribute("压感靶状态")] public byte armor1;
    [DescriptionAttribute("压感靶状态")] public byte armor2;
    [DescriptionAttribute("压感靶状态")] public byte armor3;
    [DescriptionAttribute("压感靶状态")] public byte armor4;
    [DescriptionAttribute("R灯状态  0正常 1错误离线 2电流异常")] public byte rlogo_state;
    [DescriptionAttribute("电机状态 0正常 1错误离线 2高温 3电流过大 4转速差过大")] public byte motor;
    public byte availble_countdown;
    [DescriptionAttribute("大能量机关允许激活次数")]public byte bigRuneCouldCnt;
    [DescriptionAttribute("大能量机关激活倒计时")]public byte bigActivatingCountdown;
    /// <summary>
    /// All sixteen fields are single bytes, so each wire offset equals the field's position: runeId
    /// at 0, armor0 at 6 and bigActivatingCountdown at 15.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.runeId);
        buffer.WriteByte(this.connect);
        buffer.WriteByte(this.state);
        buffer.WriteByte(this.round);
        buffer.WriteByte(this.time);
        buffer.WriteByte(this.error);
        buffer.WriteByte(this.armor0);
        buffer.WriteByte(this.armor1);
        buffer.WriteByte(this.armor2);
        buffer.WriteByte(this.armor3);
        buffer.WriteByte(this.armor4);
        buffer.WriteByte(this.rlogo_state);
        buffer.WriteByte(this.motor);
        buffer.WriteByte(this.availble_countdown);
        buffer.WriteByte(this.bigRuneCouldCnt);
        buffer.WriteByte(this.bigActivatingCountdown);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.runeId = buffer.ReadByte();
        this.connect = buffer.ReadByte();
        this.state = buffer.ReadByte();
        this.round = buffer.ReadByte();
        this.time = buffer.ReadByte();
        this.error = buffer.ReadByte();
        this.armor0 = buffer.ReadByte();
        this.armor1 = buffer.ReadByte();
        this.armor2 = buffer.ReadByte();
        this.armor3 = buffer.ReadByte();
        this.armor4 = buffer.ReadByte();
        this.rlogo_state = buffer.ReadByte();
        this.motor = buffer.ReadByte();
        this.availble_countdown = buffer.ReadByte();
        this.bigRuneCouldCnt = buffer.ReadByte();
        this.bigActivatingCountdown = buffer.ReadByte();
        return this;
    }
    /// <summary>
    /// Sixteen one-byte fields give 16.
    /// </summary>
    public override int GetSize()
    {
        return 16;
    }
};
