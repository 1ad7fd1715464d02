/*
 * Variable-length team camp text behind a 4-byte length prefix. UnPack checks that length against
 * the message size before reading.
 */
using UnityEngine;

public class S1ProtoTeamCampNotify : S1ProtoBase
{
    public int dataLen; // data length
    public string data;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(dataLen);
        buffer.WriteString(data, dataLen);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        dataLen = buffer.ReadInt();
        // The length must fit within what follows the 4-byte prefix. With header.dataLen at 20,
        // values 0 to 16 pass and 17 throws. Doing the subtraction in long keeps it from wrapping.
        if (dataLen < 0 || dataLen > (long)header.dataLen - 4)
            throw new System.IO.InvalidDataException("dataLen " + dataLen + " is beyond the message");
        data = buffer.ReadString(dataLen);
        return this;
    }

    public override int GetSize()
    {
        return 4 + dataLen;
    }
}
