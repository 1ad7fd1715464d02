/*
 * Ready request carrying one unsigned byte state. Pack, UnPack and GetSize give a 1-byte body.
 */
using System;
using UnityEngine;

public class S1ProtoSetReadyReq : S1ProtoBase
{
	public Byte state = 0;

	// sizeof:  1

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(state);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		state = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }
}
