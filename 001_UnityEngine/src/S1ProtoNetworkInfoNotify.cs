/*
 * Carries one robot's network report: Wi-Fi and video-link speeds in both directions as 32-bit
 * values, four 16-bit packet-loss figures, an extra link type with its own loss and delay, and an
 * overall 32-bit delay. Pack and UnPack walk the fields in the same order, which fixes the wire
 * layout.
 */
using UnityEngine;
using System.ComponentModel;

[Description("S1ProtoNetworkInfoNotify")]
public class S1ProtoNetworkInfoNotify : S1ProtoBase
{
    public byte robotid; //机器人ID
    public uint wifi_uplink_speed; //wifi上行速度
    public uint wifi_downlink_speed; //wifi下行速度
    public uint vt_uplink_speed; //图传上行速度
    public uint vt_downlink_speed; //图传下行速度

    public ushort wifi_uplink_PLR; //wifi上行丢包率
    public ushort wifi_downlink_PLR; //wifi下行丢包率
    public ushort vt_uplink_PLR; //图传上行丢包率
    public ushort vt_downlink_PLR; //图传下行丢包率
    public byte other_type; //other_type
    public ushort other_PLR; //other_PLR
    public ushort other_delay; //other_delay
    public uint delay; //延时
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(robotid);
        buffer.WriteUInt(wifi_uplink_speed);
        buffer.WriteUInt(wifi_downlink_speed);
        buffer.WriteUInt(vt_uplink_speed);
        buffer.WriteUInt(vt_downlink_speed);

        buffer.WriteUShort(wifi_uplink_PLR);
        buffer.WriteUShort(wifi_downlink_PLR);
        buffer.WriteUShort(vt_uplink_PLR);
        buffer.WriteUShort(vt_downlink_PLR);

        buffer.WriteByte(other_type);
        buffer.WriteUShort(other_PLR);
        buffer.WriteUShort(other_delay);
        buffer.WriteUInt(delay);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        robotid = buffer.ReadByte();
        wifi_uplink_speed = buffer.ReadUInt();
        wifi_downlink_speed = buffer.ReadUInt();
        vt_uplink_speed = buffer.ReadUInt();
        vt_downlink_speed = buffer.ReadUInt();

        wifi_uplink_PLR = buffer.ReadUShort();
        wifi_downlink_PLR = buffer.ReadUShort();
        vt_uplink_PLR = buffer.ReadUShort();
        vt_downlink_PLR = buffer.ReadUShort();

        other_type = buffer.ReadByte();
        other_PLR = buffer.ReadUShort();
        other_delay = buffer.ReadUShort();
        delay = buffer.ReadUInt();

        return this;
    }
    public override int GetSize()
    {
        // 1 + 4×4 + 4×2 + 1 + 2 + 2 + 4 = 34 bytes; adding or resizing a field needs this constant
        // updated along with Pack and UnPack.
        return 34;
    }

}
