/*
 * Reply to a tid change: an int result, then the uint tid, 4+4 = 8 bytes, read back in the same
 * order.
 */
using UnityEngine;

public class S1ProtoSetTidAck : S1ProtoBase
{
	public int resultID = 0;
	public uint tid = 0;

	// sizeof:  8

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(resultID);
        buffer.WriteUInt(tid);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		resultID = buffer.ReadInt();
		tid = buffer.ReadUInt();
        return this;
    }

    public override int GetSize()
    {
        return 8;
    }
}
