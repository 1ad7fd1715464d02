/*
 * Logout notice carrying a user id and a signed reason code. It is packed as an 8-byte ulong
 * followed by 1 signed byte, which gives the 9 bytes GetSize returns.
 */
using UnityEngine;

public class S1ProtoLogoutNotify : S1ProtoBase
{
	public ulong uid = 0;
	public sbyte reason = 0;

	// sizeof:  9

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(uid);
        buffer.WriteSByte(reason);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		uid = buffer.ReadULong();
		reason = buffer.ReadSByte();
        return this;
    }

    public override int GetSize()
    {
        return 9;
    }
}
