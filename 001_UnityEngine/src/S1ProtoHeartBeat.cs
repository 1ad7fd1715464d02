/// <summary>
/// Heartbeat request and ack whose UnPack reads each field only once header.dataLen covers the
/// running byte total, so a shorter payload still decodes and any unread fields keep their current
/// values.
/// </summary>
public class S1ProtoHeartBeatReq : S1ProtoBase
{
	public byte nouse;

	public byte s0clientid;
	
	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public uint robotIdentifier;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteByte(nouse);
		buffer.WriteByte(s0clientid);
		buffer.WriteUInt(robotIdentifier);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		// needbytes accumulates each field's end offset, 1, 2 and then 6; a 2-byte payload fills
		// nouse and s0clientid and leaves robotIdentifier unread.
		uint needbytes = 0;
		
		needbytes += 1;
		if (header.dataLen >= needbytes)
			nouse = buffer.ReadByte();

		needbytes += 1;
		if (header.dataLen >= needbytes)
			s0clientid = buffer.ReadByte();

		needbytes += 4;
		if (header.dataLen >= needbytes)
			robotIdentifier = buffer.ReadUInt();

		return this;
	}

	public override int GetSize()
	{
		return 1 + 1 + 4;
	}
};

public class S1ProtoHeartBeatAck : S1ProtoBase
{
	public int resultID;

	public byte s0clientid;
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteInt(resultID);
		buffer.WriteByte(s0clientid);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		// The thresholds here are 4 and then 5; a 4-byte payload sets only resultID.
		uint needbytes = 0;
		
		needbytes += 4;
		if (header.dataLen >= needbytes)
			resultID = buffer.ReadInt();
		
		needbytes += 1;
		if (header.dataLen >= needbytes)
			s0clientid = buffer.ReadByte();

		return this;
	}

	public override int GetSize()
	{
		return 4 + 1;
	}
};
