/*
 * Server name in a fixed 32-byte string slot. svr_name defaults to empty, so it has a value before
 * it is assigned.
 */
using UnityEngine;

public class S1ProtoSetSvrInfoReq : S1ProtoBase
{
	public string svr_name = "";

	// sizeof:  32

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteString(svr_name, 32);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		svr_name = buffer.ReadString(32);
        return this;
    }

    public override int GetSize()
    {
        return 32;
    }
}
