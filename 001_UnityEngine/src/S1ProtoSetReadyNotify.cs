/*
 * Tells which user changed ready state: an 8-byte uid, then a 1-byte state, 9 bytes in all, read
 * back in that order.
 */
using System;
using UnityEngine;

public class S1ProtoSetReadyNotify : S1ProtoBase
{
	public ulong uid = 0;
	public Byte state = 0;

	// sizeof:  9

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(uid);
        buffer.WriteByte(state);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		uid = buffer.ReadULong();
		state = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 9;
    }
}
