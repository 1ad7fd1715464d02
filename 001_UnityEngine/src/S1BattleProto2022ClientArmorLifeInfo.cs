/*
 * Carries one armour-module lifetime result as 3 bytes: a signed short module ID, then a state
 * byte, packed and unpacked in that order. moduleId starts at -1 so that an unfilled record cannot
 * be mistaken for module 0.
 */
using System.ComponentModel;

/// <summary>
/// 2022客户端请求单个模块寿命单条返回
/// </summary>
[ DescriptionAttribute("裁判端寿命查询的单条结果")]
public class S1BattleProto2022ClientArmorLifeInfo : S1ProtoBase
{
    /// <summary>
    /// 装甲模块ID
    /// </summary>
    [ DescriptionAttribute("装甲模块ID 默认-1，因装甲ID从0开始")]
    public short moduleId = -1;

    /// <summary>
    /// 模块寿命状态 0查询无果 1无需更换 2建议更换 3需要更换 
    /// </summary>
    [ DescriptionAttribute("查询的寿命状态 0查询无果 1无需更换 2建议更换 3需要更换 ")]
    public byte lifeState;

	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteShort(moduleId);
        buffer.WriteByte(lifeState);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		moduleId= buffer.ReadShort();
        lifeState = buffer.ReadByte();
        return this;
	}

	public override int GetSize()
	{
		return 3;
	}
}
