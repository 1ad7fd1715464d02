/*
 * Team logo data: a 4-byte team id, a 4-byte length, then that many bytes of string. GetSize is 8
 * plus dataLen, so 100 bytes of data gives 108.
 */
using UnityEngine;

public class S1ProtoTeamLogoNotify : S1ProtoBase
{
    public int teamid;
    public int dataLen; // data length
    public string data;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(teamid);
        buffer.WriteInt(dataLen);
        buffer.WriteString(data, dataLen);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        teamid = buffer.ReadInt();
        dataLen = buffer.ReadInt();
        data = buffer.ReadString(dataLen);
        return this;
    }

    public override int GetSize()
    {
        return 8 + dataLen;
    }
}
