/// <summary>
/// Encodes a uid, two single bytes act and markerId, then markerStr in a fixed 32-byte string
/// field: 8+1+1+32 = 42 bytes.
/// </summary>
public class S1BattleProtoMarkerDetectReq : S1ProtoBase
{
public ulong uid;
public byte act;
public byte markerId;
public string markerStr;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteULong(this.uid);
buffer.WriteByte(this.act);
buffer.WriteByte(this.markerId);
buffer.WriteString(this.markerStr,32);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.uid = buffer.ReadULong();
this.act = buffer.ReadByte();
this.markerId = buffer.ReadByte();
this.markerStr = buffer.ReadString(32);
return this;
}
public override int GetSize()
{
int size = 42;
return size;
}

}
