/// <summary>
/// Login request and ack. The request packs account and password into 32-byte string slots,
/// followed by version, tid, teamid and a 64-bit hash, 84 bytes in all. Its UnPack reads each field
/// only once header.dataLen reaches that field's end offset. The ack returns a result code, a uid
/// and a 32-byte token, 44 bytes, and reads them without checking the length.
/// </summary>
public class S1ProtoLoginReq : S1ProtoBase
{
	public string account = "";
	public string password = "";
	public uint version;
	public uint tid;
	public uint teamid;
	public long hash;
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteString(account, 32);
		buffer.WriteString(password, 32);
		buffer.WriteUInt(version);
		buffer.WriteUInt(tid);
		buffer.WriteUInt(teamid);
		buffer.WriteLong(hash);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		// End offsets are 32, 64, 68, 72, 76 and 84; a 76-byte payload fills every field except
		// hash, which keeps its prior value.
		uint needbytes = 0;
		
		needbytes += 32;
		if (header.dataLen >= needbytes)
			account = buffer.ReadString(32);
		
		needbytes += 32;
		if (header.dataLen >= needbytes)
			password = buffer.ReadString(32);
		
		needbytes += 4;
		if (header.dataLen >= needbytes)
			version = buffer.ReadUInt();
		
		needbytes += 4;
		if (header.dataLen >= needbytes)
			tid = buffer.ReadUInt();
		
		needbytes += 4;
		if (header.dataLen >= needbytes)
			teamid = buffer.ReadUInt();
		
		needbytes += 8;
		if (header.dataLen >= needbytes)
			hash = buffer.ReadLong();
		
		return this;
	}
	
	public override int GetSize()
	{
		return 84;
	}
	/// <summary>
	/// Prints a fixed placeholder in place of the password while showing the other fields as
	/// stored.
	/// </summary>
	public override string ToString()
	{
		return string.Format("account: {0}, password: {1}, version: {2}, tid: {3}, teamid: {4}, hash: {5}",
			account,"***",version,tid,teamid,hash);
	}
};

public class S1ProtoLoginAck : S1ProtoBase
{
	public e_LoginAck_ResultType resultID;
	public ulong uid;
	public string token;
	
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteInt((int)resultID);
		buffer.WriteULong(uid);
		buffer.WriteString(token,32);
	}
	
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		resultID = (e_LoginAck_ResultType)buffer.ReadInt();
		uid = buffer.ReadULong();
		token = buffer.ReadString(32);
		return this;
	}
	
	public override int GetSize()
	{
		return 44;
	}
	/// <summary>
	/// Unlike the request's ToString, this one prints token as stored.
	/// </summary>
	public override string ToString()
	{
		return string.Format("resultID: {0}, uid: {1}, token: {2}",
			resultID,uid,token);
	}
};
