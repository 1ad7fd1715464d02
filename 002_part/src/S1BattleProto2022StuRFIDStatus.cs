/*
 * Serializes the RFID status message: a two-byte command word followed by one value per field
 * area, written by Pack and read by UnPack in declaration order. Most areas take four bytes.
 * EnemyFortressGainPoint, EnemyOutpostArea and the six enemy tunnel fields take one byte each, so
 * the layout is not a uniform array and each field's offset depends on every width before it.
 * GetSize must stay equal to the sum of these widths.
 */
using System.ComponentModel;

[DescriptionAttribute("RFID状态0x0209 SingleRobot 1Hz-StuRFIDStatus")]
public class S1BattleProto2022StuRFIDStatus : S1ProtoBase
{
    public ushort Cmd;

    /// <summary>
    /// The first twenty-four area fields, from OwnBaseArea to OwnFortressGainPoint, are each a
    /// four-byte uint and occupy bytes 2 to 97 of the body.
    /// </summary>
    public uint OwnBaseArea;

    public uint OwnCenterUplandArea;

    public uint EnemyCenterUplandArea;

    public uint OwnTrapezoidUplandArea;

    public uint EnemyTrapezoidUplandArea;

    public uint OwnFlyAreaFront;

    public uint EnemyFlyAreaFront;

    public uint OwnFlyAreaBack;

    public uint EnemyFlyAreaBack;

    public uint OwnTransitionHighwayaUp;

    public uint OwnTransitionHighwayDown;

    public uint EnemyTransitionHighwayaUp;

    public uint EnemyTransitionHighwayDown;

    public uint OwnTransitionRoadUp;

    public uint OwnTransitionRoadDown;

    public uint EnemyTransitionRoadUp;

    public uint EnemyTransitionRoadDown;

    public uint OwnOutpostArea;

    public uint OwnHpPointArea;

    public uint OwnIslandArea;

    public uint EnemyIslandArea;

    public uint OwnExchangeArea;

    public uint CenterPointArea;

    public uint OwnFortressGainPoint;

    /// <summary>
    /// These two one-byte fields sit between the uint blocks, at offsets 98 and 99; widening either
    /// to uint would shift every later field by three bytes and raise the size to 133.
    /// </summary>
    public byte EnemyFortressGainPoint;

    [DescriptionAttribute("敌方前哨站")]
    public byte EnemyOutpostArea;

    /// <summary>
    /// Six own-side tunnel fields, each a four-byte uint, at offsets 100 to 123.
    /// </summary>
    [DescriptionAttribute("己方公路隧道下")]
    public uint OwnRoadTunnelDown;

    [DescriptionAttribute("己方公路隧道中")]
    public uint OwnRoadTunnelMid;

    [DescriptionAttribute("己方公路隧道上")]
    public uint OwnRoadTunnelUp;

    [DescriptionAttribute("己方梯形隧道下")]
    public uint OwnTrapezoidTunnelDown;

    [DescriptionAttribute("己方梯形隧道中")]
    public uint OwnTrapezoidTunnelMid;

    [DescriptionAttribute("己方梯形隧道上")]
    public uint OwnTrapezoidTunnelUp;

    /// <summary>
    /// Six enemy-side tunnel fields, one byte each, end the packet at offsets 124 to 129.
    /// </summary>
    [DescriptionAttribute("敌方公路隧道下")]
    public byte EnemyRoadTunnelDown;

    [DescriptionAttribute("敌方公路隧道中")]
    public byte EnemyRoadTunnelMid;

    [DescriptionAttribute("敌方公路隧道上")]
    public byte EnemyRoadTunnelUp;

    [DescriptionAttribute("敌方梯形隧道下")]
    public byte EnemyTrapezoidTunnelDown;

    [DescriptionAttribute("敌方梯形隧道中")]
    public byte EnemyTrapezoidTunnelMid;

    [DescriptionAttribute("敌方梯形隧道上")]
    public byte EnemyTrapezoidTunnelUp;

    
    /// <summary>
    /// Writes every field with the writer matching its declared type; the order here is the wire
    /// order, and UnPack must mirror it line for line.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(this.Cmd);
        buffer.WriteUInt(this.OwnBaseArea);
        buffer.WriteUInt(this.OwnCenterUplandArea);
        buffer.WriteUInt(this.EnemyCenterUplandArea);
        buffer.WriteUInt(this.OwnTrapezoidUplandArea);
        buffer.WriteUInt(this.EnemyTrapezoidUplandArea);
        buffer.WriteUInt(this.OwnFlyAreaFront);
        buffer.WriteUInt(this.EnemyFlyAreaFront);
        buffer.WriteUInt(this.OwnFlyAreaBack);
        buffer.WriteUInt(this.EnemyFlyAreaBack);
        buffer.WriteUInt(this.OwnTransitionHighwayaUp);
        buffer.WriteUInt(this.OwnTransitionHighwayDown);
        buffer.WriteUInt(this.EnemyTransitionHighwayaUp);
        buffer.WriteUInt(this.EnemyTransitionHighwayDown);
        buffer.WriteUInt(this.OwnTransitionRoadUp);
        buffer.WriteUInt(this.OwnTransitionRoadDown);
        buffer.WriteUInt(this.EnemyTransitionRoadUp);
        buffer.WriteUInt(this.EnemyTransitionRoadDown);
        buffer.WriteUInt(this.OwnOutpostArea);
        buffer.WriteUInt(this.OwnHpPointArea);
        buffer.WriteUInt(this.OwnIslandArea);
        buffer.WriteUInt(this.EnemyIslandArea);
        buffer.WriteUInt(this.OwnExchangeArea);
        buffer.WriteUInt(this.CenterPointArea);
        buffer.WriteUInt(this.OwnFortressGainPoint);
        // Byte-sized writes for the two enemy fields, unlike the uint writes on either side of
        // them.
        buffer.WriteByte(this.EnemyFortressGainPoint);
        buffer.WriteByte(this.EnemyOutpostArea);
        buffer.WriteUInt(this.OwnRoadTunnelDown);
        buffer.WriteUInt(this.OwnRoadTunnelMid);
        buffer.WriteUInt(this.OwnRoadTunnelUp);
        buffer.WriteUInt(this.OwnTrapezoidTunnelDown);
        buffer.WriteUInt(this.OwnTrapezoidTunnelMid);
        buffer.WriteUInt(this.OwnTrapezoidTunnelUp);
        // Byte writes resume here for the six enemy tunnel fields that close the body.
        buffer.WriteByte(this.EnemyRoadTunnelDown);
        buffer.WriteByte(this.EnemyRoadTunnelMid);
        buffer.WriteByte(this.EnemyRoadTunnelUp);
        buffer.WriteByte(this.EnemyTrapezoidTunnelDown);
        buffer.WriteByte(this.EnemyTrapezoidTunnelMid);
        buffer.WriteByte(this.EnemyTrapezoidTunnelUp);
    
    }

    /// <summary>
    /// Reads the fields in the same order and widths as Pack writes them, assigning into this
    /// instance and returning it; the header argument is not consulted.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.Cmd = buffer.ReadUShort();
        this.OwnBaseArea = buffer.ReadUInt();
        this.OwnCenterUplandArea = buffer.ReadUInt();
        this.EnemyCenterUplandArea = buffer.ReadUInt();
        this.OwnTrapezoidUplandArea = buffer.ReadUInt();
        this.EnemyTrapezoidUplandArea = buffer.ReadUInt();
        this.OwnFlyAreaFront = buffer.ReadUInt();
        this.EnemyFlyAreaFront = buffer.ReadUInt();
        this.OwnFlyAreaBack = buffer.ReadUInt();
        this.EnemyFlyAreaBack = buffer.ReadUInt();
        this.OwnTransitionHighwayaUp = buffer.ReadUInt();
        this.OwnTransitionHighwayDown = buffer.ReadUInt();
        this.EnemyTransitionHighwayaUp = buffer.ReadUInt();
        this.EnemyTransitionHighwayDown = buffer.ReadUInt();
        this.OwnTransitionRoadUp = buffer.ReadUInt();
        this.OwnTransitionRoadDown = buffer.ReadUInt();
        this.EnemyTransitionRoadUp = buffer.ReadUInt();
        this.EnemyTransitionRoadDown = buffer.ReadUInt();
        this.OwnOutpostArea = buffer.ReadUInt();
        this.OwnHpPointArea = buffer.ReadUInt();
        this.OwnIslandArea = buffer.ReadUInt();
        this.EnemyIslandArea = buffer.ReadUInt();
        this.OwnExchangeArea = buffer.ReadUInt();
        this.CenterPointArea = buffer.ReadUInt();
        this.OwnFortressGainPoint = buffer.ReadUInt();
        // Read as single bytes; reading them as uints would misalign all the tunnel fields that
        // follow.
        this.EnemyFortressGainPoint = buffer.ReadByte();
        this.EnemyOutpostArea = buffer.ReadByte();
        this.OwnRoadTunnelDown = buffer.ReadUInt();
        this.OwnRoadTunnelMid = buffer.ReadUInt();
        this.OwnRoadTunnelUp = buffer.ReadUInt();
        this.OwnTrapezoidTunnelDown = buffer.ReadUInt();
        this.OwnTrapezoidTunnelMid = buffer.ReadUInt();
        this.OwnTrapezoidTunnelUp = buffer.ReadUInt();
        this.EnemyRoadTunnelDown = buffer.ReadByte();
        this.EnemyRoadTunnelMid = buffer.ReadByte();
        this.EnemyRoadTunnelUp = buffer.ReadByte();
        this.EnemyTrapezoidTunnelDown = buffer.ReadByte();
        this.EnemyTrapezoidTunnelMid = buffer.ReadByte();
        this.EnemyTrapezoidTunnelUp = buffer.ReadByte();
        return this;
    }

    /// <summary>
    /// 2 for Cmd + 24 × 4 + 2 × 1 + 6 × 4 + 6 × 1 = 2 + 96 + 2 + 24 + 6 = 130.
    /// </summary>
    public override int GetSize()
    {
        return 130;
    }

}
