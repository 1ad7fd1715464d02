/*
 * Serializes a radar decision upload: four two-byte ids, a debuff flag, a command type, a length
 * byte, then that many key bytes. UnPack takes the key length from the packet itself.
 */
using System.Collections.Generic;
using System.ComponentModel;

[DescriptionAttribute("车间通信子内容ID 车间通信子内容ID 雷达决策上传")]
public class S1BattleProto2022StuRadarDecision : S1ProtoBase
{
    public ushort CmdID;

    public ushort DataID;

    public ushort SenderID;

    public ushort ReceiverID;

    [DescriptionAttribute("是否开启双倍易伤debuff")]
    public byte StartDoubleDebuff;

    [DescriptionAttribute("密钥指令类型：1=更新己方密钥, 2=验证破解对方密钥")]
    public byte PasswordCmd;

    /// <summary>
    /// Defaults to 6 but is overwritten by whatever UnPack reads; Pack writes exactly this many
    /// bytes from SecretKeyASCII.
    /// </summary>
    [DescriptionAttribute("密钥数据长度，固定为6")]
	public byte PasswordLen = 6;
	
    [DescriptionAttribute("密钥内容（ASCII码，共6字节）")]
    public List<byte> SecretKeyASCII = new List<byte>();
    
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(this.CmdID);
        buffer.WriteUShort(this.DataID);
        buffer.WriteUShort(this.SenderID);
        buffer.WriteUShort(this.ReceiverID);
        buffer.WriteByte(this.StartDoubleDebuff);
        buffer.WriteByte(this.PasswordCmd);
        buffer.WriteByte(this.PasswordLen);
        // SecretKeyASCII must hold at least PasswordLen bytes before Pack runs, or the list
        // indexer throws ArgumentOutOfRangeException.
        for(int i = 0; i < this.PasswordLen; i++)
        {
            buffer.WriteByte(this.SecretKeyASCII[i]);
        }
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.CmdID = buffer.ReadUShort();
        this.DataID = buffer.ReadUShort();
        this.SenderID = buffer.ReadUShort();
        this.ReceiverID = buffer.ReadUShort();
        this.StartDoubleDebuff = buffer.ReadByte();
        this.PasswordCmd = buffer.ReadByte();
        this.PasswordLen = buffer.ReadByte();
        // Cleared first so unpacking into a reused instance does not append to the previous key
        // bytes.
        this.SecretKeyASCII.Clear();
        for(int i = 0; i < this.PasswordLen; i++)
        {
            this.SecretKeyASCII.Add(buffer.ReadByte());
        }
        return this;
    }

    /// <summary>
    /// 4 × 2 + 3 + 6 = 17, which equals the packed length when PasswordLen is 6.
    /// </summary>
    public override int GetSize()
    {
        return 17;
    }
    
}
