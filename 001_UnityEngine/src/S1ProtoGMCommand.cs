/// <summary>
/// The GM command request sends command and pars in two 256-byte string slots, and GetSize assumes
/// each WriteString call takes exactly that width, giving 512. The ack returns a single 4-byte
/// result code.
/// </summary>
public class S1ProtoGMCommandReq : S1ProtoBase
{
	public string command = "";
	public string pars = "";
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteString(command, 256);
		buffer.WriteString(pars, 256);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		command = buffer.ReadString(256);
		pars = buffer.ReadString(256);
		return this;
	}
	
	public override int GetSize()
	{
		return 512;
	}
};

public class S1ProtoGMCommandAck : S1ProtoBase
{
	public int resultID;
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteInt(resultID);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		resultID = buffer.ReadInt();
		return this;
	}
	
	public override int GetSize()
	{
		return 4;
	}
};
