/*
 * Server state reply: the room state enum as an int, seconds left and a pause flag as ints, then
 * the current match in a 64-byte string slot. That gives 12+64 = 76 bytes.
 */
using System;
using UnityEngine;

public class S1ProtoSvrStateAck : S1ProtoBase
{
	public e_Room_StateType state = 0;
	public int time_left = 0;
	public int is_pause = 0;
	public string curr_match;

	// sizeof:  76

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt((Int32)state);
        buffer.WriteInt(time_left);
        buffer.WriteInt(is_pause);
        // This curr_match slot is 64 bytes, wider than the 32 bytes the roster message uses for
        // its field of the same name.
        buffer.WriteString(curr_match, 64);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		state = (e_Room_StateType)buffer.ReadInt();
		time_left = buffer.ReadInt();
		is_pause = buffer.ReadInt();
		curr_match = buffer.ReadString(64);
        return this;
    }

    public override int GetSize()
    {
        return 76;
    }
}
