/// <summary>
/// Encodes an 8-byte uid followed by two signed 16-bit counts, gun_bullet_max then gun_bullet, for
/// a fixed 12-byte payload with no length checks.
/// </summary>
public class S1BattleProtoGunBulletNotify : S1ProtoBase
{
public ulong uid;
public short gun_bullet_max;
public short gun_bullet;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteULong(this.uid);
buffer.WriteShort(this.gun_bullet_max);
buffer.WriteShort(this.gun_bullet);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.uid = buffer.ReadULong();
this.gun_bullet_max = buffer.ReadShort();
this.gun_bullet = buffer.ReadShort();
return this;
}
public override int GetSize()
{
int size = 12;
return size;
}

}
