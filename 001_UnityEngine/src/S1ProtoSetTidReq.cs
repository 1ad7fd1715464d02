/*
 * Request to set a tid: a 4-byte uint, then a token in a 32-byte string slot, 36 bytes in all.
 * token starts empty.
 */
using UnityEngine;

public class S1ProtoSetTidReq : S1ProtoBase
{
	public uint tid = 0;
	public string token = "";

	// sizeof:  36

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUInt(tid);
        buffer.WriteString(token, 32);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		tid = buffer.ReadUInt();
		token = buffer.ReadString(32);
        return this;
    }

    public override int GetSize()
    {
        return 36;
    }
}
