/*
 * Disconnect notice: an 8-byte uid followed by one unsigned byte value, giving the 9 bytes GetSize
 * returns. UnPack reads them in the same order.
 */
using System;
using UnityEngine;

public class S1ProtoPlayerCommand_Disconnect_Notify : S1ProtoBase
{
	public ulong uid = 0;
	public Byte value = 0;

	// sizeof:  9

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(uid);
        buffer.WriteByte(value);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		uid = buffer.ReadULong();
		value = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 9;
    }
}
