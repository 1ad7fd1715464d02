/// <summary>
/// Enter-room messages: the request sends the two bytes nouse1 and nouse2. The ack returns a result
/// enum written as a 4-byte int plus a 64-bit uid, 12 bytes in all. The notify carries a uid alone,
/// 8 bytes. In each class, Pack and UnPack use the same field order.
/// </summary>
public class S1ProtoEnterRoomReq : S1ProtoBase
{
	public byte nouse1;
	public byte nouse2;
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(nouse1);
		buffer.WriteByte(nouse2);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		nouse1 = buffer.ReadByte();
		nouse2 = buffer.ReadByte();
		return this;
	}
	
	public override int GetSize()
	{
		return 2;
	}
};

public class S1ProtoEnterRoomAck : S1ProtoBase
{
	public e_EnterRoomAck_ResultType resultID;
	public ulong uid;
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteInt((int)resultID);
		buffer.WriteULong(uid);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		resultID = (e_EnterRoomAck_ResultType)buffer.ReadInt();
		uid = buffer.ReadULong();
		return this;
	}
	
	public override int GetSize()
	{
		return 12;
	}
};

public class S1ProtoEnterRoomNotify : S1ProtoBase
{
	public ulong uid;
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteULong(uid);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		uid = buffer.ReadULong();
		return this;
	}
	
	public override int GetSize()
	{
		return 8;
	}
};
