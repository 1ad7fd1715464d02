/*
 * Carries an activation state byte and an extra state byte for each of six zones, F1 to F6, behind
 * a two-byte command word. Pack writes and UnPack reads the fields in one fixed order, status then
 * info for each zone in turn. Because nothing on the wire marks where a field starts, Pack, UnPack
 * and GetSize must change together whenever a zone is added or a field's type changes.
 */
using System.ComponentModel;

[DescriptionAttribute("人工智能挑战赛加成与惩罚区状态0x00005 AllRobot 1Hz-StuICRA_Buff_Debuff_Zone_Status")]
public class S1BattleProto2022StuICRABuffDebuffZoneStatus : S1ProtoBase
{
    public ushort cmd;

    [DescriptionAttribute("F1区域激活状态")]
    public byte F1Status;

    [DescriptionAttribute("F1区域状态信息")]
    public byte F1StatusInfo;

    [DescriptionAttribute("F2区域激活状态")]
    public byte F2Status;

    [DescriptionAttribute("F2区域状态信息")]
    public byte F2StatusInfo;

    /// <summary>
    /// F3 to F6 follow the F1 and F2 pattern without descriptions: one status byte, then one info
    /// byte, per zone.
    /// </summary>
    public byte F3Status;

    public byte F3StatusInfo;

    public byte F4Status;

    public byte F4StatusInfo;

    public byte F5Status;

    public byte F5StatusInfo;

    public byte F6Status;

    public byte F6StatusInfo;

    
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(this.cmd);
        buffer.WriteByte(this.F1Status);
        buffer.WriteByte(this.F1StatusInfo);
        buffer.WriteByte(this.F2Status);
        buffer.WriteByte(this.F2StatusInfo);
        buffer.WriteByte(this.F3Status);
        buffer.WriteByte(this.F3StatusInfo);
        buffer.WriteByte(this.F4Status);
        buffer.WriteByte(this.F4StatusInfo);
        buffer.WriteByte(this.F5Status);
        buffer.WriteByte(this.F5StatusInfo);
        buffer.WriteByte(this.F6Status);
        buffer.WriteByte(this.F6StatusInfo);
    
    }

    /// <summary>
    /// Fills this instance from the buffer in Pack's order and returns it; the header argument is
    /// not used.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
    {
        this.cmd = buffer.ReadUShort();
        this.F1Status = buffer.ReadByte();
        this.F1StatusInfo = buffer.ReadByte();
        this.F2Status = buffer.ReadByte();
        this.F2StatusInfo = buffer.ReadByte();
        this.F3Status = buffer.ReadByte();
        this.F3StatusInfo = buffer.ReadByte();
        this.F4Status = buffer.ReadByte();
        this.F4StatusInfo = buffer.ReadByte();
        this.F5Status = buffer.ReadByte();
        this.F5StatusInfo = buffer.ReadByte();
        this.F6Status = buffer.ReadByte();
        this.F6StatusInfo = buffer.ReadByte();
        return this;
    
    }

    /// <summary>
    /// 2 bytes of cmd plus 6 zones × 2 bytes = 14.
    /// </summary>
    public override int GetSize()
    {
        return 14;
    }
    
}
