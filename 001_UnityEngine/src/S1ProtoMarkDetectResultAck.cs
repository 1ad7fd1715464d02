/*
 * Replies to a detection result with an int result first, then the same box, color, marker_id and
 * distance fields as the result message, without the angles and T44_c2m. The fields go out and
 * come back in one fixed order.
 */
using System.ComponentModel;

[Description("S1ProtoClientNetworkInfoNotify")]
public class S1ProtoMarkDetectResultAck : S1ProtoBase
{
    public int result;
    public float x;
    public float y;
    public float w;
    public float h;
    /// <summary>
    /// The ordering of color, marker_id and distance matches the result message, so both share the
    /// same tail layout of one byte and two ushorts.
    /// </summary>
    public byte color;
    public ushort marker_id;
    public ushort distance;


    #region 实现

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(this.result);
        buffer.WriteFloat(this.x);
        buffer.WriteFloat(this.y);
        buffer.WriteFloat(this.w);
        buffer.WriteFloat(this.h);
        buffer.WriteByte(this.color);
        buffer.WriteUShort(this.marker_id);
        buffer.WriteUShort(this.distance);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.result = buffer.ReadInt();
        this.x = buffer.ReadFloat();
        this.y = buffer.ReadFloat();
        this.w = buffer.ReadFloat();
        this.h = buffer.ReadFloat();
        this.color = buffer.ReadByte();
        this.marker_id = buffer.ReadUShort();
        this.distance = buffer.ReadUShort();
        return this;
    }

    public override int GetSize()
    {
        // 4 + 4 × 4 + 1 + 2 + 2 = 25.
        return 25;
    }

    #endregion
}
