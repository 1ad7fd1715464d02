/*
 * Carries one detection result in a fixed layout. The fields are a box given by x, y, w and h,
 * three angles, the 16 floats of T44_c2m, a color byte, and two ushorts for marker_id and
 * distance. Pack and UnPack walk the same order.
 */
using System.ComponentModel;

[Description("S1ProtoClientNetworkInfoNotify")]
public class S1ProtoMarkDetectResult : S1ProtoBase
{
    public float x;
    public float y;
    public float w;
    public float h;
    public float pitch;
    public float yaw;
    public float roll;
    /// <summary>
    /// Both methods index 0 through 15, so a replacement array shorter than 16 makes them throw.
    /// </summary>
    public float[] T44_c2m = new float[16];
    public byte color;
    public ushort marker_id;
    public ushort distance;

    #region 实现

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteFloat(this.x);
        buffer.WriteFloat(this.y);
        buffer.WriteFloat(this.w);
        buffer.WriteFloat(this.h);
        buffer.WriteFloat(this.pitch);
        buffer.WriteFloat(this.yaw);
        buffer.WriteFloat(this.roll);
        for (int i = 0; i < 16; ++i)
        {
            buffer.WriteFloat(this.T44_c2m[i]);
        }

        buffer.WriteByte(this.color);
        buffer.WriteUShort(this.marker_id);
        buffer.WriteUShort(this.distance);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.x = buffer.ReadFloat();
        this.y = buffer.ReadFloat();
        this.w = buffer.ReadFloat();
        this.h = buffer.ReadFloat();
        this.pitch = buffer.ReadFloat();
        this.yaw = buffer.ReadFloat();
        this.roll = buffer.ReadFloat();
        for (int i = 0; i < 16; ++i)
        {
            // Fills the existing array in place rather than making a new one.
            this.T44_c2m[i] = buffer.ReadFloat();
        }

        this.color = buffer.ReadByte();
        this.marker_id = buffer.ReadUShort();
        this.distance = buffer.ReadUShort();
        return this;
    }

    public override int GetSize()
    {
        // 7 × 4 + 16 × 4 + 1 + 2 + 2 = 97.
        return 97;
    }

    #endregion
}
