/// <summary>
/// Leave-room messages: a one-byte request, an ack whose result enum is sent as a 4-byte int, and a
/// notify holding a uid and a destination, 9 bytes.
/// </summary>
public class S1ProtoLeaveRoomReq : S1ProtoBase
{
	public byte nouse;
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(nouse);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		nouse = buffer.ReadByte();
		return this;
	}
	
	public override int GetSize()
	{
		return 1;
	}
};

public class S1ProtoLeaveRoomAck : S1ProtoBase
{
	public e_LeaveRoomAck_ResultType resultID;
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteInt((int)resultID);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		resultID = (e_LeaveRoomAck_ResultType)buffer.ReadInt();
		return this;
	}
	
	public override int GetSize()
	{
		return 4;
	}
};

public class S1ProtoLeaveRoomNotify : S1ProtoBase
{
	public ulong uid;
	public e_Role_Location willgo;
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteULong(uid);
		// willgo is written as one byte, so its value must lie in 0 to 255 to read back unchanged.
		buffer.WriteByte((byte)willgo);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		uid = buffer.ReadULong();
		willgo = (e_Role_Location)buffer.ReadByte();
		return this;
	}
	
	public override int GetSize()
	{
		return 8 + 1;
	}
};
