/*
 * Defines three penalty messages: a single penalty record, a table that carries an upload-type
 * byte, a count byte and that many records, and a two-byte acknowledgement echoing a state and the
 * upload type. The table's Pack and UnPack hand each entry to the record's own Pack and UnPack, so
 * the record's layout fixes the table's stride on the wire.
 */
using System.Collections.Generic;
using UnityEngine;
using System.ComponentModel;


public class S1BattleProto2023ClientPenaltyInfo : S1ProtoBase
{
    [Description("被罚机器人id")]
    public byte robotId;
    
    [Description("判罚类型")]
    public byte penaltyType;
    
    [Description("被罚原因")]
    [Length("S1Common.Buff_Len_128")]
    public string penaltyReason;

    #region 实现

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(robotId);
        buffer.WriteByte(penaltyType);
        // The reason string is passed a width of 128 on both the write and the read side, and
        // GetSize counts it as 128 bytes whatever the text length.
        buffer.WriteString(penaltyReason,128);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        robotId = buffer.ReadByte();
        penaltyType = buffer.ReadByte();
        penaltyReason = buffer.ReadString(128);
        return this;
    }

    public override int GetSize()
    { 
        // 1 + 1 + 128 = 130.
        return 130; 
    }

    #endregion
}

public class S1BattleProto2023ClientPenaltyTableInfos : S1ProtoBase
{
    [Description("判罚上传类型 0 自动，1手动")]
    public byte uploadType;
    /// <summary>
    /// Defaults to 56. Pack writes this many records from infos, so the list must hold at least
    /// that many entries before sending, or infosLen must be lowered to match.
    /// </summary>
    public byte infosLen = 56;
    [Description("判罚信息表")]
    public List<S1BattleProto2023ClientPenaltyInfo> infos = new List<S1BattleProto2023ClientPenaltyInfo>();

    #region 实现

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(uploadType);
        buffer.WriteByte(infosLen);
        for(int i = 0; i < infosLen; i++)
        {
            infos[i].Pack(buffer);
        }
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        uploadType = buffer.ReadByte();
        infosLen = buffer.ReadByte();
        for(int i = 0; i < infosLen; i++)
        {
            // A new record is made for each entry, and the cast is sound because the record's
            // UnPack returns the same instance.
            var info = new S1BattleProto2023ClientPenaltyInfo();
            infos.Add((S1BattleProto2023ClientPenaltyInfo)info.UnPack(header,buffer));
        }
        return this;
    }

    public override int GetSize()
    {
        // 1 + 1 + 56 × 130 = 7282, the size with the default count of 56. It does not follow
        // infosLen.
        return 7282;
    }

    #endregion
}

public class S1BattleProto2023ClientPenaltyTableInfosAck : S1ProtoBase
{
    [Description("判罚信息表接收状态")]
    public byte state;

    [Description("判罚上传类型 0 自动，1手动")]
    public byte uploadType;

    #region 实现

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(state);
        buffer.WriteByte(uploadType);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        state = buffer.ReadByte();
        uploadType = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 2;
    }

    #endregion

}
