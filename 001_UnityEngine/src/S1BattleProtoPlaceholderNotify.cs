/// <summary>
/// Encodes event_name in a fixed 32-byte string field followed by one state byte, 33 bytes; the
/// string comes first on the wire.
/// </summary>
public class S1BattleProtoPlaceholderNotify : S1ProtoBase
{
public string event_name;
public byte state;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteString(this.event_name,32);
buffer.WriteByte(this.state);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.event_name = buffer.ReadString(32);
this.state = buffer.ReadByte();
return this;
}
public override int GetSize()
{
int size = 33;
return size;
}

}
