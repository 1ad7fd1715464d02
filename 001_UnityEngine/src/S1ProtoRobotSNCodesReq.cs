/*
 * A request whose payload is one placeholder byte; Pack, UnPack and GetSize all handle just that
 * byte.
 */
using UnityEngine;

public class S1ProtoRobotSNCodesReq : S1ProtoBase
{
    public byte nouse; //nouse
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(nouse);

    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        nouse = buffer.ReadByte();

        return this;
    }
    public override int GetSize()
    {
        return 1;
    }
}
