/*
 * Large test reply: an int result, then text in a 10240-byte slot, 4+10240 = 10244 bytes. test
 * starts as a short default string.
 */
using UnityEngine;

public class S1ProtoTestAck : S1ProtoBase
{
	public int resultID = 0;
	public string test = "testAck";

	// sizeof:  10244

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(resultID);
        buffer.WriteString(test, 10240);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		resultID = buffer.ReadInt();
		test = buffer.ReadString(10240);
        return this;
    }

    public override int GetSize()
    {
        return 10244;
    }
}
