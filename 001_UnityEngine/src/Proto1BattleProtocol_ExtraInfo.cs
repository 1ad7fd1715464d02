/*
 * Further battle messages that follow the same Pack, UnPack and GetSize contract. Some are
 * fixed-size notices keyed by a 64-bit player id. Two carry text prefixed by its length: the
 * writer sets dataLen, Pack writes it ahead of the string, and UnPack reads it back to know how
 * many bytes of text follow.
 */
#region Comm Base Info

public class S1BattleProtoWarningNotify : S1ProtoBase
{
    public ulong player_uid;
    public byte warning_level;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(player_uid);
        buffer.WriteByte(warning_level);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        player_uid = buffer.ReadULong();
        warning_level = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // 8-byte player id plus 1-byte level, 9 bytes in total.
        return 9;
    }
}

/// <summary>
/// One 64-bit id and three 16-bit shorts: 8 + 3 * 2 = 14.
/// </summary>
public class S1BattleProto_Base_Armor_State_Notify : S1ProtoBase
{
    public ulong player_uid;
    public short armor_id;
    public short armor_count;
    public short armor_value;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(player_uid);
        buffer.WriteShort(armor_id);
        buffer.WriteShort(armor_count);
        buffer.WriteShort(armor_value);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        player_uid = buffer.ReadULong();
        armor_id = buffer.ReadShort();
        armor_count = buffer.ReadShort();
        armor_value = buffer.ReadShort();
        return this;
    }

    public override int GetSize()
    {
        return 14;
    }
}

/// <summary>
/// 8-byte id plus two 4-byte floats = 16.
/// </summary>
public class S1BattleProtoReduceReliveTimeNotify : S1ProtoBase
{
    public ulong player_uid;
    public float time_max;
    public float time_left;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(player_uid);
        buffer.WriteFloat(time_max);
        buffer.WriteFloat(time_left);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        player_uid = buffer.ReadULong();
        time_max = buffer.ReadFloat();
        time_left = buffer.ReadFloat();
        return this;
    }

    public override int GetSize()
    {
        return 16;
    }
}

public class S1BattleProtoTeamInfoNotify : S1ProtoBase
{
    public int dataLen;
    public string data;

    public override void Pack(ByteBuffer buffer)
    {
        // dataLen must be set before Pack. It fixes both the width of the string field and the 4 +
        // dataLen that GetSize reports, for example 4 + 100 = 104.
        buffer.WriteInt(dataLen);
        buffer.WriteString(data, dataLen);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        dataLen = buffer.ReadInt();
        data = buffer.ReadString(dataLen);
        return this;
    }

    public override int GetSize()
    {
        return 4 + dataLen;
    }
}

/// <summary>
/// Same length-prefixed text layout and size rule as the team-info message above.
/// </summary>
public class S1BattleProtoUploadModuleInfo : S1ProtoBase
{
    public int dataLen;
    public string data;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(dataLen);
        buffer.WriteString(data, dataLen);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        dataLen = buffer.ReadInt();
        data = buffer.ReadString(dataLen);
        return this;
    }

    public override int GetSize()
    {
        return 4 + dataLen;
    }
}

#endregion
