/*
 * Room state change: the state enum sent as a 4-byte int, followed by seconds left and a pause
 * flag as ints, 12 bytes in all.
 */
using System;
using UnityEngine;

public class S1ProtoRoomStateNotify : S1ProtoBase
{
	public e_Room_StateType state = 0;
	public Int32 time_left = 0; // Unit: sec
	public Int32 is_pause = 0;

	// sizeof:  12

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt((Int32)state);
        buffer.WriteInt(time_left);
        // is_pause is a full int on the wire, not a byte, so its 4 bytes count toward the 12.
        buffer.WriteInt(is_pause);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		state = (e_Room_StateType)buffer.ReadInt();
		time_left = buffer.ReadInt();
		is_pause = buffer.ReadInt();
        return this;
    }

    public override int GetSize()
    {
        return 12;
    }
}
