/*
 * Sends or receives a length byte followed by one online-status byte per robot. Pack writes
 * listlength entries from status, which must hold at least that many. UnPack appends to status
 * without clearing it, and GetSize always reports 15 whatever the length.
 */
using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
/// 客户端全部参赛机器人状态裁判端同步
/// </summary>
[ DescriptionAttribute("全部客户端在线状态同步裁判端")]
public class S1BattleProto2022ClientAllClientStatusSync : S1ProtoBase
{
    public byte listlength=14;//总是固定赛场机器人列表长度为14

    public List<byte> status = new List<byte>();//在线状态

    public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(listlength);
        for (int i=0;i< listlength; i++)
        {
            buffer.WriteByte(status[i]);
        }
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
        listlength = buffer.ReadByte();
        for (int i = 0; i < listlength; i++)
        {
            status.Add(buffer.ReadByte());
        }

        return this;
	}

	public override int GetSize()
	{
		return 1+14;
	}
}
