/*
 * User state reply. online is a 4-byte int written and read on its own, so the body is 4 bytes.
 */
using UnityEngine;

public class S1ProtoUserStateAck : S1ProtoBase
{
	public int online = 0;

	// sizeof:  4

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(online);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		online = buffer.ReadInt();
        return this;
    }

    public override int GetSize()
    {
        return 4;
    }
}
