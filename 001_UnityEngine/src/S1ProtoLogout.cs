/// <summary>
/// The logout request sends account in a 32-byte string slot, and the ack returns a 4-byte result
/// code. Neither UnPack checks header.dataLen; each reads its fixed layout directly.
/// </summary>
public class S1ProtoLogoutReq : S1ProtoBase
{
	public string account;
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteString(account, 32);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		account = buffer.ReadString(32);
		return this;
	}
	
	public override int GetSize()
	{
		return 32;
	}
};

public class S1ProtoLogoutAck : S1ProtoBase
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
