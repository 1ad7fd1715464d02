/*
 * Announces a user's tid: an 8-byte uid followed by a 4-byte uint tid, 12 bytes in all, in a fixed
 * order.
 */
using UnityEngine;

public class S1ProtoSetTidNotify : S1ProtoBase
{
	public ulong uid = 0;
	public uint tid = 0;

	// sizeof:  12

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(uid);
        buffer.WriteUInt(tid);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		uid = buffer.ReadULong();
		tid = buffer.ReadUInt();
        return this;
    }

    public override int GetSize()
    {
        return 12;
    }
}
