/*
 * Re-login request: account and password in 32-byte string slots, then a 4-byte float version and
 * a 4-byte uint tid. That gives 32+32+4+4 = 72 bytes, read back in the same order.
 */
using UnityEngine;

public class S1ProtoReLoginReq : S1ProtoBase
{
	public string account;
	public string password;
	public float version = 0;
	public uint tid = 0;

	// sizeof:  72

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteString(account, 32);
        buffer.WriteString(password, 32);
        buffer.WriteFloat(version);
        buffer.WriteUInt(tid);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		account = buffer.ReadString(32);
		password = buffer.ReadString(32);
		version = buffer.ReadFloat();
		tid = buffer.ReadUInt();
        return this;
    }

    public override int GetSize()
    {
        return 72;
    }
}
