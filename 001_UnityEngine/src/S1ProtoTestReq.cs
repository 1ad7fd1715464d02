/*
 * Test request whose only field fills a 10240-byte string slot, so every message has that fixed
 * size.
 */
using UnityEngine;

public class S1ProtoTestReq : S1ProtoBase
{
	public string test = "testReq";

	// sizeof:  10240

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteString(test, 10240);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		test = buffer.ReadString(10240);
        return this;
    }

    public override int GetSize()
    {
        return 10240;
    }
}
