/*
 * Re-login reply: a result enum sent as an int, an 8-byte uid, then token, wifi name and wifi
 * password, each in a 32-byte string slot. That gives 4+8+96 = 108 bytes.
 */
using System;
using UnityEngine;

public class S1ProtoReLoginAck : S1ProtoBase
{
	public e_LoginAck_ResultType resultID = 0;
	public ulong uid = 0;
	public string token;
	public string wifi_name;
	public string wifi_password;

	// sizeof:  108

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt((Int32)resultID);
        buffer.WriteULong(uid);
        buffer.WriteString(token, 32);
        buffer.WriteString(wifi_name, 32);
        buffer.WriteString(wifi_password, 32);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		// The int is cast straight to e_LoginAck_ResultType, so a number with no matching enum
		// name still comes through as that value.
		resultID = (e_LoginAck_ResultType)buffer.ReadInt();
		uid = buffer.ReadULong();
		token = buffer.ReadString(32);
		wifi_name = buffer.ReadString(32);
		wifi_password = buffer.ReadString(32);
        return this;
    }

    public override int GetSize()
    {
        return 108;
    }
}
