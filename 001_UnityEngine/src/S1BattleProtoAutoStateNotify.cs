/// <summary>
/// Carries one 4-byte integer state, written and read directly, giving a fixed 4-byte payload.
/// </summary>
public class S1BattleProtoAutoStateNotify : S1ProtoBase
{
public int state;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteInt(this.state);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.state = buffer.ReadInt();
return this;
}
public override int GetSize()
{
int size = 4;
return size;
}

}
