/// <summary>
/// Serializes an 8-byte uid followed by a signed one-byte bullet_index, in that order, for a fixed
/// 9-byte payload.
/// </summary>
public class S1BattleProtoAddBulletNotify : S1ProtoBase
{
public ulong uid;
public sbyte bullet_index;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteULong(this.uid);
buffer.WriteSByte(this.bullet_index);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.uid = buffer.ReadULong();
this.bullet_index = buffer.ReadSByte();
return this;
}
public override int GetSize()
{
int size = 9;
return size;
}

}
