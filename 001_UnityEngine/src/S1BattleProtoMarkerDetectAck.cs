/// <summary>
/// Carries a single result byte, written and read unchanged, so the payload is always 1 byte.
/// </summary>
public class S1BattleProtoMarkerDetectAck : S1ProtoBase
{
public byte result;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteByte(this.result);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.result = buffer.ReadByte();
return this;
}
public override int GetSize()
{
int size = 1;
return size;
}

}
