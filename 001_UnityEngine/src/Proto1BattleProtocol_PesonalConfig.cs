/*
 * Defines custom messages for a regional competition, each labelled with a Description attribute
 * that names its command id, data direction and send rate. The messages follow the S1ProtoBase
 * contract, with matching field order in Pack and UnPack and a fixed byte count from GetSize. Two
 * of them carry a byte payload whose length is written ahead of the bytes. Their GetSize values
 * assume the default lengths of 128 and 30.
 */
using System.Collections.Generic;
using System.ComponentModel;

#region 2022广东赛事自定义协议
[Description("空中机器人能量状态0x205 AirPlane 10Hz-StuAreialEnergy")]
public class S1BattleProto2022StuAreialEnergy : S1ProtoBase
{
    public ushort Cmd;

    [Description("剩余可攻击时间30s递减至0")]
    public byte RemainTime;

    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public byte AirePlaneStatus;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(Cmd);
        buffer.WriteByte(RemainTime);
        buffer.WriteByte(AirePlaneStatus);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Cmd = buffer.ReadUShort();
        RemainTime = buffer.ReadByte();
        AirePlaneStatus = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // 3 bytes cover Cmd and RemainTime, and 1 more covers AirePlaneStatus, so 2 + 1 + 1 = 4.
        return 3 + 1;
    }
}

[Description("车间通信协议0x301-Communication")]
public class S1BattleProto2022StuCommunication : S1ProtoBase
{
    public ushort DataId;
    public ushort SenderId;
    public ushort ReceiverId;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(DataId);
        buffer.WriteUShort(SenderId);
        buffer.WriteUShort(ReceiverId);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        DataId = buffer.ReadUShort();
        SenderId = buffer.ReadUShort();
        ReceiverId = buffer.ReadUShort();
        return this;
    }

    public override int GetSize()
    {
        // Three 16-bit ids give 6 bytes.
        return 6;
    }
}

[Description("车间通信协议-CommunicationByteData")]
public class S1BattleProto2022StuCommunicationByteData : S1ProtoBase
{
    [Description("0x301车间通信r->r，0x305雷达信息r->client")]
    public ushort Cmd;

    /// <summary>
    /// Defaults to 128. Pack writes exactly this many entries from ByteDataList, so the list must
    /// hold at least that many bytes.
    /// </summary>
    public byte ByteDataListLen = (byte)128;
    public List<byte> ByteDataList = new List<byte>();

    [Description("机器人上发的协议不一定是128长，记录下来S0包头里带的包长度")]
    public ushort S0HeaderBodyLen;

    [Description("解析出的学生信息")] public ushort dataid;
    public ushort senderid;
    public ushort receiverid;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(Cmd);
        buffer.WriteByte(ByteDataListLen);
        for (int i = 0; i < ByteDataListLen; ++i)
        {
            buffer.WriteByte(ByteDataList[i]);
        }

        buffer.WriteUShort(S0HeaderBodyLen);
        buffer.WriteUShort(dataid);
        buffer.WriteUShort(senderid);
        buffer.WriteUShort(receiverid);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Cmd = buffer.ReadUShort();
        ByteDataListLen = buffer.ReadByte();
        for (int i = 0; i < ByteDataListLen; ++i)
        {
            // Entries are appended, so on a new instance ByteDataList ends up holding exactly
            // ByteDataListLen bytes.
            ByteDataList.Add(buffer.ReadByte());
        }

        S0HeaderBodyLen = buffer.ReadUShort();
        dataid = buffer.ReadUShort();
        senderid = buffer.ReadUShort();
        receiverid = buffer.ReadUShort();
        return this;
    }

    public override int GetSize()
    {
        // 2 for Cmd, 1 for the length, 128 for the payload, and 4 * 2 for the trailing ushorts:
        // 139. This equals the bytes written only when ByteDataListLen is 128.
        return 139;
    }
}

[Description("自定义控制器交互数据 0x0302-StuCustomControlData")]
public class S1BattleProto2022StuCustomControlData : S1ProtoBase
{
    public ushort Cmd;
    /// <summary>
    /// Defaults to 30. Pack writes this many bytes from data, which must hold at least that many.
    /// </summary>
    public byte ListLen = (byte)30;
    public List<byte> data = new List<byte>();

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(Cmd);
        buffer.WriteByte(ListLen);
        for (int i = 0; i < ListLen; ++i)
        {
            buffer.WriteByte(data[i]);
        }
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Cmd = buffer.ReadUShort();
        ListLen = buffer.ReadByte();
        for (int i = 0; i < ListLen; ++i)
        {
            data.Add(buffer.ReadByte());
        }

        return this;
    }

    public override int GetSize()
    {
        // Cmd 2 + length 1 + 30 payload bytes = 33. This matches only when ListLen is 30.
        return 33;
    }
}

[Description("客户端下发信息 0x0303-ClientSendCMD")]
public class S1BattleProto2022StuClientSendCMD : S1ProtoBase
{
    public ushort Cmd;
    public float TargetPosX;
    public float TargetPosY;
    public float TargetPosZ;
    public byte CmdKeyboard;
    public ushort TargetRobotId;

    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public byte CmdSource;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(Cmd);
        buffer.WriteFloat(TargetPosX);
        buffer.WriteFloat(TargetPosY);
        buffer.WriteFloat(TargetPosZ);
        buffer.WriteByte(CmdKeyboard);
        buffer.WriteUShort(TargetRobotId);
        buffer.WriteByte(CmdSource);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Cmd = buffer.ReadUShort();
        TargetPosX = buffer.ReadFloat();
        TargetPosY = buffer.ReadFloat();
        TargetPosZ = buffer.ReadFloat();
        CmdKeyboard = buffer.ReadByte();
        TargetRobotId = buffer.ReadUShort();
        CmdSource = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // The 17 covers Cmd 2, three floats 12, CmdKeyboard 1 and TargetRobotId 2. The extra 1 is
        // CmdSource, giving 18.
        return 17 + 1;
    }
}

[Description("客户端接收信息 0x0305-ClientRecvInfo")]
public class S1BattleProto2022StuClientRecvInfo : S1ProtoBase
{
    public ushort TargetRobotId;
    public float TargetPosX;
    public float TargetPosY;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(TargetRobotId);
        buffer.WriteFloat(TargetPosX);
        buffer.WriteFloat(TargetPosY);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        TargetRobotId = buffer.ReadUShort();
        TargetPosX = buffer.ReadFloat();
        TargetPosY = buffer.ReadFloat();
        return this;
    }

    public override int GetSize()
    {
        // 2-byte robot id plus two 4-byte floats = 10.
        return 10;
    }
}

#endregion
