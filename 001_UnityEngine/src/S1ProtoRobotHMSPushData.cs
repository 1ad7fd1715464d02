/*
 * Hardware data point: a key in a 16-byte string slot, an 8-byte double value and an 8-byte long
 * timestamp, packed and read in that order.
 */
using System;
using UnityEngine;

// 硬件通讯的---hms
public class S1ProtoRobotHMSPushData : S1ProtoBase
{
    public string key;
    public double value;
    public long timestamp;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteString(key, (Int16)16);
        buffer.WriteDouble(value);
        buffer.WriteLong(timestamp);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        key = buffer.ReadString(16);
        value = buffer.ReadDouble();
        timestamp = buffer.ReadLong();
        return this;
    }

    public override int GetSize()
    {
        // 16 + 8 + 8
        return 32;
    }
}
