/// <summary>
/// Sends a single byte, nouse, written and read unchanged, so the payload is always 1 byte.
/// </summary>
public class S1BattleProtoFullSceneDataReq : S1ProtoBase
{
public byte nouse;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteByte(this.nouse);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.nouse = buffer.ReadByte();
return this;
}
public override int GetSize()
{
int size = 1;
return size;
}

}
