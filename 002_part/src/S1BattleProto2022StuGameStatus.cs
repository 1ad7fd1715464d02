/*
 * Serializes the match status message as a two-byte command word, two one-byte mode and stage
 * codes, a two-byte remaining time and an eight-byte timestamp. Pack writes these fields and
 * UnPack reads them back in the same order.
 */
using System.ComponentModel;

[DescriptionAttribute("比赛状态信息0x0001 AllRobot 1Hz-StuGameStatus")]
public class S1BattleProto2022StuGameStatus : S1ProtoBase
{
    public ushort cmd;

    [DescriptionAttribute("比赛类型")]
    public byte GameMode;

    [DescriptionAttribute("比赛阶段")]
    public byte GameStatus;

    [DescriptionAttribute("当前阶段剩余时间")]
    public ushort RemainTime;

    [DescriptionAttribute("机器人接收到该指令的精确unix时间(ms), 服务器这不做处理，占据协议字段")]
    public ulong SyncTimeStamp;

    
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(this.cmd);
        buffer.WriteByte(this.GameMode);
        buffer.WriteByte(this.GameStatus);
        buffer.WriteUShort(this.RemainTime);
        buffer.WriteULong(this.SyncTimeStamp);
    
    }

    /// <summary>
    /// Overwrites this instance from the buffer and returns it; the header argument is not used.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
    {
        this.cmd = buffer.ReadUShort();
        this.GameMode = buffer.ReadByte();
        this.GameStatus = buffer.ReadByte();
        this.RemainTime = buffer.ReadUShort();
        this.SyncTimeStamp = buffer.ReadULong();
        return this;
    
    }

    /// <summary>
    /// 2 + 1 + 1 + 2 + 8 = 14 bytes, cmd included; changing any field's type means changing this
    /// count too.
    /// </summary>
    public override int GetSize()
    {
        return 14;
    }
    
}
