/*
 * Sends a string whose fixed width is given by an int prefix that is also sent.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;
using Random = UnityEngine.Random;

public class S1ProtoClientExceptionInfo : S1ProtoBase
{
    public int dataLen = 0;
    public string data;

    #region 实现
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(this.dataLen);
        // dataLen serves both as the prefix and as the string width, so it must be set before
        // Pack.
        buffer.WriteString(this.data,this.dataLen);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
    {
        this.dataLen = buffer.ReadInt();
        // The string may take at most header.dataLen minus the four-byte prefix, computed in long,
        // and negative lengths are rejected.
        if (this.dataLen < 0 || this.dataLen > (long)header.dataLen - 4)
            throw new System.IO.InvalidDataException("dataLen " + this.dataLen + " is beyond the message");
        this.data = buffer.ReadString(dataLen);
        return this;
    }

    public override int GetSize()
    {
        return 4 + dataLen;
    }

    #endregion
}
