/// <summary>
/// 客户端请求飞机某种指令的结果
/// </summary>
public class S1BattleProto2022ClientAirplaneCtrlReq :S1ProtoBase
{
    public byte robotid;
    public byte controlCode;//对于2019飞机而言，只有0代表正常发射

	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(robotid);
        buffer.WriteByte(controlCode);
	}

	/// <summary>
	/// Each field is read only if header.dataLen reaches its end offset. With dataLen 1, just
	/// robotid is read, and controlCode keeps its earlier value, which is 0 on a fresh object.
	/// </summary>
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
        uint headerIndex = 0;
        headerIndex++;
		if (header.dataLen >= headerIndex)
			robotid = buffer.ReadByte();
		headerIndex++;
        if (header.dataLen >= headerIndex)
            controlCode = buffer.ReadByte();
      

        return this;
	}

	/// <summary>
	/// Fixed at 2, even when UnPack read fewer bytes.
	/// </summary>
	public override int GetSize()
	{
		return 2;
	}
}
