/*
 * Variable-length text message: a 4-byte length prefix, then a string of that many bytes, so
 * GetSize is 4 plus dataLen.
 */
using UnityEngine;

public class S1ProtoPushFeedback : S1ProtoBase
{
	public int dataLen = 0;
	public string data;


    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(dataLen);
        // dataLen must match data before Pack, because it is written as the prefix and also passed
        // as the string width.
        buffer.WriteString(data, dataLen);
    }
    
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		dataLen = buffer.ReadInt();
		data = buffer.ReadString(dataLen);
        return this;
    }

    public override int GetSize()
    {
        return (4 + dataLen);
    }
}
