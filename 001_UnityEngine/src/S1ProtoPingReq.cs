/*
 * Ping request whose single byte, nouse, fills a 1-byte body. Pack and UnPack move that one byte
 * and GetSize reports it.
 */
using System;
using UnityEngine;

public class S1ProtoPingReq : S1ProtoBase
{
	public Byte nouse = 0;

	// sizeof:  1

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(nouse);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		nouse = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }
}
