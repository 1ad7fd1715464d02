using UnityEngine;

public class S1ProtoRobotSNCodesAck : S1ProtoBase
{
    public string sn_code;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteString(sn_code, 14);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        sn_code = buffer.ReadString(14);
        return this;
    }
    public override int GetSize()
    {
        return 14;
    }
}
