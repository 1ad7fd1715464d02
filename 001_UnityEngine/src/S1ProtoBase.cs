/// <summary>
/// Base for S1 messages with overridable Pack, UnPack and GetSize, plus the fixed 12-byte packet
/// header: two ushorts, a uint and four single bytes, written and read in the same field order.
/// </summary>
public abstract class S1ProtoBase
{
	public virtual void Pack(ByteBuffer buffer){}
	public virtual S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer){return null;}
	public virtual int GetSize(){return 0;}
}

public class S1ProtoHeader : S1ProtoBase
{
	/// <summary>
	/// Field order here must match UnPack exactly; byte order is whatever ByteBuffer uses.
	/// </summary>
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(protoID);
		buffer.WriteUShort(protoType);
		buffer.WriteUInt(dataLen);
		buffer.WriteByte(sequenceID);
		buffer.WriteByte(ackType);
		buffer.WriteByte(nouse1);
		buffer.WriteByte(nouse2);
	}

	/// <summary>
	/// The header argument is ignored; the fields are filled on this instance, which is returned.
	/// </summary>
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		protoID = buffer.ReadUShort();
		protoType = buffer.ReadUShort();
		dataLen = buffer.ReadUInt();
		sequenceID = buffer.ReadByte();
		ackType = buffer.ReadByte();
		nouse1 = buffer.ReadByte();
		nouse2 = buffer.ReadByte();
		return this;
	}

	/// <summary>
	/// 2 + 2 + 4 + 1 + 1 + 1 + 1 = 12 bytes, matching what Pack writes.
	/// </summary>
	public override int GetSize(){return 12;}

	public static int GetMaxSize(){return 12;}

	public ushort protoID;
	public ushort protoType;
	public uint dataLen;
	public byte sequenceID;
	public byte ackType;
	public byte nouse1;
	public byte nouse2;
}
