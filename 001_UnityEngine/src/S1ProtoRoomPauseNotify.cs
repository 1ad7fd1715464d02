/*
 * Pause notice carrying one int, time_elapse, in a 4-byte body that Pack, UnPack and GetSize agree
 * on.
 */
using System;
using UnityEngine;

public class S1ProtoRoomPauseNotify : S1ProtoBase
{
	public Int32 time_elapse = 0;

	// sizeof:  4

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(time_elapse);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		time_elapse = buffer.ReadInt();
        return this;
    }

    public override int GetSize()
    {
        return 4;
    }
}
