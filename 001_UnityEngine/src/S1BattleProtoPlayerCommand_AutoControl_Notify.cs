/// <summary>
/// Carries a single command byte, value, written and read unchanged, so the payload is always 1
/// byte.
/// </summary>
public class S1BattleProtoPlayerCommand_AutoControl_Notify : S1ProtoBase
{
public byte value;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteByte(this.value);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.value = buffer.ReadByte();
return this;
}
public override int GetSize()
{
int size = 1;
return size;
}

}
