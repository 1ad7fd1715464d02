/*
 * Sends a token in a fixed 32-byte string slot. It defaults to empty until it is assigned.
 */
using UnityEngine;

public class S1ProtoSetTokenReq : S1ProtoBase
{
	public string token = "";

	// sizeof:  32

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteString(token, 32);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		token = buffer.ReadString(32);
        return this;
    }

    public override int GetSize()
    {
        return 32;
    }
}
