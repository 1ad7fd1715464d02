/*
 * Asks for a user's state with account and password, each in a 32-byte string slot, 64 bytes in
 * all, read back in that order.
 */
using UnityEngine;

public class S1ProtoUserStateReq : S1ProtoBase
{
	public string account;
	public string password;

	// sizeof:  64

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteString(account, 32);
        buffer.WriteString(password, 32);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		account = buffer.ReadString(32);
		password = buffer.ReadString(32);
        return this;
    }

    public override int GetSize()
    {
        return 64;
    }
}
