/*
 * Seat lock setting sent as one unsigned byte. Pack, UnPack and GetSize together fix the body at 1
 * byte.
 */
using System;
using UnityEngine;

public class S1ProtoSetLockSeatNotify : S1ProtoBase
{
	public Byte lock_seat = 0;

	// sizeof:  1

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(lock_seat);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		lock_seat = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }
}
