/*
 * Carries one unsigned byte of player input. Pack, UnPack and GetSize all agree on a 1-byte body.
 */
using System;
using UnityEngine;

public class S1ProtoPlayerCommand_UserInput_Notify : S1ProtoBase
{
	public Byte value = 0;

	// sizeof:  1

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(value);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		value = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }
}
