/*
 * Carries wifi name and password, each in a 32-byte string slot, written and read in that order,
 * so GetSize returns 32+32 = 64.
 */
using System;
using UnityEngine;

public class S1ProtoSetWifiInfoNotify : S1ProtoBase
{
	public string wifi_name;
	public string wifi_password;

	public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteString(wifi_name, (Int16)32);
        buffer.WriteString(wifi_password, (Int16)32);
    }
    
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        wifi_name = buffer.ReadString(32);
        wifi_password = buffer.ReadString(32);
        return this;
    }

    public override int GetSize()
    {
        return 64;
    }
}
