/// <summary>
/// Encodes attackerUid (8 bytes), a gun_type byte and a float gun_speed, in that order, for 13
/// bytes; the layout matches the fire notify message.
/// </summary>
public class S1BattleProtoGunFireReq : S1ProtoBase
{
public ulong attackerUid;
public byte gun_type;
public float gun_speed;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteULong(this.attackerUid);
buffer.WriteByte(this.gun_type);
buffer.WriteFloat(this.gun_speed);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.attackerUid = buffer.ReadULong();
this.gun_type = buffer.ReadByte();
this.gun_speed = buffer.ReadFloat();
return this;
}
public override int GetSize()
{
int size = 13;
return size;
}

}
