/*
 * Reports the match pause state: the pause type, who started it, the remaining short and long
 * pauses for each side, the elapsed pause time, and the per-format limits. Six single bytes come
 * first, then a 32-bit duration and two signed 16-bit limits, which can hold the -1 their
 * descriptions give.
 */
using UnityEngine;
using System.ComponentModel;

public class S1ProtoTechnicalPauseInfoNotify : S1ProtoBase
{
    [Description("当前暂停时间类型 0：未暂停 1：官方技术暂停中,不计时；2：2分钟暂停中；3：3分钟暂停中")]
    public byte PauseTimeType;

    [Description("当前暂停的发起方：0红，1蓝，2官方")]
    public byte PauseSide;

    [Description("红方剩余2min暂停次数")]
    public byte RedShortPauseLeftCount;

    [Description("红方剩余3min暂停次数")]
    public byte RedLongPauseLeftCount;

    [Description("蓝方剩余2min暂停次数")]
    public byte BlueShortPauseLeftCount;

    [Description("蓝方剩余3min暂停次数")]
    public byte BlueLongPauseLeftCount;

    [Description("正向计时暂停的时长(ms)")]
    public uint PausedDuration;

    [Description("当前此赛制下，2min暂停次数上限,当前未连接流程系统，默认-1")]
    public short ShortPauseMax;

    [Description("当前此赛制下，3min暂停次数上限，当前未连接流程系统，默认-1")]
    public short LongPauseMax;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(PauseTimeType);
        buffer.WriteByte(PauseSide);
        buffer.WriteByte(RedShortPauseLeftCount);
        buffer.WriteByte(RedLongPauseLeftCount);
        buffer.WriteByte(BlueShortPauseLeftCount);
        buffer.WriteByte(BlueLongPauseLeftCount);
        buffer.WriteUInt(PausedDuration);
        buffer.WriteShort(ShortPauseMax);
        buffer.WriteShort(LongPauseMax);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        PauseTimeType = buffer.ReadByte();
        PauseSide = buffer.ReadByte();
        RedShortPauseLeftCount = buffer.ReadByte();
        RedLongPauseLeftCount = buffer.ReadByte();
        BlueShortPauseLeftCount = buffer.ReadByte();
        BlueLongPauseLeftCount = buffer.ReadByte();
        PausedDuration = buffer.ReadUInt();
        ShortPauseMax = buffer.ReadShort();
        LongPauseMax = buffer.ReadShort();

        return this;
    }

    public override int GetSize()
    {
        // 6 single bytes + 4 for PausedDuration + 2 + 2 for the two limits = 14.
        return 14;
    }
}
