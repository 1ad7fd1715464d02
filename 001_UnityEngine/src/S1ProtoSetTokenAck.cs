/*
 * Reply to a token request: one int result, written and read as a 4-byte body.
 */
using UnityEngine;

public class S1ProtoSetTokenAck : S1ProtoBase
{
	public int resultID = 0;

	// sizeof:  4

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(resultID);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		resultID = buffer.ReadInt();
        return this;
    }

    public override int GetSize()
    {
        return 4;
    }
}
