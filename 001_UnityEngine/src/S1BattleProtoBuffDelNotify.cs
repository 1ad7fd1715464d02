/// <summary>
/// Carries two 8-byte identifiers, player_uid then buff_uid, written and read in that order for a
/// fixed 16 bytes.
/// </summary>
public class S1BattleProtoBuffDelNotify : S1ProtoBase
{
public ulong player_uid;
public ulong buff_uid;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteULong(this.player_uid);
buffer.WriteULong(this.buff_uid);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.player_uid = buffer.ReadULong();
this.buff_uid = buffer.ReadULong();
return this;
}
public override int GetSize()
{
int size = 16;
return size;
}

}
