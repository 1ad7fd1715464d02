/*
 * Sends a meta key in a fixed 32-byte string slot. metakey starts as empty rather than null until
 * it is set.
 */
using UnityEngine;

public class S1ProtoSetMetaKey : S1ProtoBase
{
	public string metakey = "";

	// sizeof:  32

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteString(metakey, 32);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		metakey = buffer.ReadString(32);
        return this;
    }

    public override int GetSize()
    {
        return 32;
    }
}
