/*
 * Sets the number of players per team as one unsigned byte, so values run from 0 to 255 in a
 * 1-byte body.
 */
using System;
using UnityEngine;

public class S1ProtoSetTeamPlayerNumNotify : S1ProtoBase
{
	public Byte player_num = 0;

	// sizeof:  1

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(player_num);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		player_num = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }
}
