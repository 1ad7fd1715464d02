/// <summary>
/// Carries a single 4-byte integer result, written and read unchanged, for a fixed 4-byte payload.
/// </summary>
public class S1BattleProtoGunFireAck : S1ProtoBase
{
public int result;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteInt(this.result);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.result = buffer.ReadInt();
return this;
}
public override int GetSize()
{
int size = 4;
return size;
}

}
