/*
 * Sends one robot ID byte followed by two uint link speeds, uplink then downlink, in a fixed
 * layout.
 */
using System;
using System.ComponentModel;
using UnityEngine;
using UnityEngine.Assertions;
using Random = UnityEngine.Random;

[Description("S1ProtoClientNetworkInfoNotify")]
public class S1ProtoClientNetworkInfoNotify : S1ProtoBase
{
    public byte robotid;

    /// <summary>
    /// Unsigned four-byte values that can never be negative. This code does not fix their unit.
    /// </summary>
    public uint vt_uplink_speed;
    public uint vt_downlink_speed;

    #region 实现

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.robotid);
        buffer.WriteUInt(this.vt_uplink_speed);
        buffer.WriteUInt(this.vt_downlink_speed);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
    {
        this.robotid = buffer.ReadByte();
        this.vt_uplink_speed = buffer.ReadUInt();
        this.vt_downlink_speed = buffer.ReadUInt();
        return this;
    }

    public override int GetSize()
    {
        // 1 + 4 + 4 = 9.
        return 9;
    }

    #endregion
}
