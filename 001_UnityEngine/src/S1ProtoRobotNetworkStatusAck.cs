/*
 * Replies with two 16-bit downlink packet-loss figures, Wi-Fi first and then the video link, in a
 * fixed 4-byte frame.
 */
using UnityEngine;

public class S1ProtoRobotNetworkStatusAck : S1ProtoBase
{
    public ushort wifi_downlink_PLR; //wifi下行丢包率
    public ushort vt_downlink_PLR; //图传下行丢包率
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(wifi_downlink_PLR);
        buffer.WriteUShort(vt_downlink_PLR);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        wifi_downlink_PLR = buffer.ReadUShort();
        vt_downlink_PLR = buffer.ReadUShort();

        return this;
    }
    public override int GetSize()
    {
        return 4;
    }
}
