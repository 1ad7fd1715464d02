/*
 * Encodes and decodes a rule message made of three lists of ushort values, each preceded by a
 * one-byte count, followed by one trailing ushort. Pack and UnPack walk the fields in the same
 * order, so a field added to one must be added to the other at the same position. The count fields
 * drive both loops, and the lists' own Count does not.
 */
using System.Collections.Generic;
using UnityEngine;
using System.ComponentModel;

public class S1BattleProto2023ClientInitRuleParms : S1ProtoBase
{
    [Description("矿石等级上限")]
    public byte GoldMineralCoinsLen = 5;
    [Description("金矿不同等级的金币价值")]
    public List<ushort> GoldMineralCoins = new List<ushort>();
    public byte SilverMineralCoinsLen = 5;
    [Description("银矿不同等级的金币价值")]
    public List<ushort> SilverMineralCoins = new List<ushort>();
    public byte MineralLevelThresholdLen = 5;
    [Description("工程不同矿石等级的累计金币阈值限制( coins < x时,允许被选择)")]
    public List<ushort> ExchangeMineralLevelThreshold = new List<ushort>();
    public ushort OpenShellHpThredshold;

    #region 实现

    public override void Pack(ByteBuffer buffer)
    {
        // Each count byte comes from its Len field, not from the list's Count, so the list must
        // hold at least that many entries before Pack or the indexer throws.
        buffer.WriteByte(GoldMineralCoinsLen);
        for (int i = 0; i < GoldMineralCoinsLen; ++i)
        {
            buffer.WriteUShort(GoldMineralCoins[i]);
        }
        buffer.WriteByte(SilverMineralCoinsLen);
        for (int i = 0; i < SilverMineralCoinsLen; ++i)
        {
            buffer.WriteUShort(SilverMineralCoins[i]);
        }
        buffer.WriteByte(MineralLevelThresholdLen);
        for (int i = 0; i < MineralLevelThresholdLen; ++i)
        {
            buffer.WriteUShort(ExchangeMineralLevelThreshold[i]);
        }
        buffer.WriteUShort(OpenShellHpThredshold);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        // UnPack appends to the lists without clearing them, so decoding into an instance that
        // already holds entries keeps the old ones in front.
        GoldMineralCoinsLen = buffer.ReadByte();
        for (int i = 0; i < GoldMineralCoinsLen; ++i)
        {
            GoldMineralCoins.Add(buffer.ReadUShort());
        }
        SilverMineralCoinsLen = buffer.ReadByte();
        for (int i = 0; i < SilverMineralCoinsLen; ++i)
        {
            SilverMineralCoins.Add(buffer.ReadUShort());
        }
        MineralLevelThresholdLen = buffer.ReadByte();
        for (int i = 0; i < MineralLevelThresholdLen; ++i)
        {
            ExchangeMineralLevelThreshold.Add(buffer.ReadUShort());
        }
        OpenShellHpThredshold = buffer.ReadUShort();
        return this;
    }

    public override int GetSize()
    {
        // Fixed at 35, which is the layout when all three counts are five and each ushort takes
        // two bytes: 3 × (1 + 5 × 2) + 2 = 35.
        return 35;
    }

    #endregion
}
