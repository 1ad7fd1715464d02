/*
 * Wraps an opaque byte payload behind a four-byte int length so it travels as one message.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;
using Random = UnityEngine.Random;

public class S1ClientTransferRobotProto : S1ProtoBase
{
    public int dataLen = 0;
    public byte[] data;

    #region 实现
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(this.dataLen);
        buffer.WriteBytes(this.data);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
    {
        this.dataLen = buffer.ReadInt();
        // The payload may take at most header.dataLen less the four-byte length field; a message
        // length of 10 allows up to 6. The subtraction is done in long so it cannot wrap.
        if (this.dataLen < 0 || this.dataLen > (long)header.dataLen - 4)
            throw new System.IO.InvalidDataException("dataLen " + this.dataLen + " is beyond the message");
        this.data = buffer.ReadBytes(dataLen);
        return this;
    }

    public override int GetSize()
    {
        return 4 + dataLen;
    }

    #endregion

}
