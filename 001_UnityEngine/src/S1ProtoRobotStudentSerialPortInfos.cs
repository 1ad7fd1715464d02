/*
 * Information about the opposing robot: a 1-byte type and two 2-byte unsigned values, PLR and
 * delay, packed into 1+2+2 = 5 bytes.
 */
using System;
using UnityEngine;

[System.ComponentModel.Description("S1ProtoRobotStudentSerialPortInfos")]
public class S1ProtoRobotStudentSerialPortInfos : S1ProtoBase
{
    public Byte other_type; //type是攻击还是防守...，0则为没有信息，其他都是显示对面机器人的信息。
    public UInt16 other_PLR;
    public UInt16 other_delay;

    // sizeof:  1+2+2 = 5

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(other_type);
        buffer.WriteUShort(other_PLR);
        buffer.WriteUShort(other_delay);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        other_type = buffer.ReadByte();
        other_PLR = buffer.ReadUShort();
        // The read order must mirror Pack. The two UShort fields have the same width, so swapping
        // their reads would silently exchange the values.
        other_delay = buffer.ReadUShort();
        return this;
    }

    public override int GetSize()
    {
        return 5;
    }
}
