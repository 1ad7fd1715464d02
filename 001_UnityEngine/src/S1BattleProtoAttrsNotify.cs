/// <summary>
/// Serializes an attribute snapshot keyed by uid: uid (8 bytes), tid (4), teamid and seatIndex as
/// signed bytes (1 each), nine 4-byte integers for current and maximum values plus attack1, then
/// attack2 as a 4-byte float. Pack and UnPack walk the fields in the same order with no length
/// checks, and GetSize returns 8+4+2+36+4 = 54. Any field change must be mirrored in both methods
/// and the size.
/// </summary>
public class S1BattleProtoAttrsNotify : S1ProtoBase
{
public ulong uid;
public uint tid;
public sbyte teamid;
public sbyte seatIndex;
public int hp;
public int hp_max;
public int armor;
public int armor_max;
public int durability;
public int durability_max;
public int bullet;
public int bullet_max;
public int attack1;
public float attack2;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteULong(this.uid);
buffer.WriteUInt(this.tid);
buffer.WriteSByte(this.teamid);
buffer.WriteSByte(this.seatIndex);
buffer.WriteInt(this.hp);
buffer.WriteInt(this.hp_max);
buffer.WriteInt(this.armor);
buffer.WriteInt(this.armor_max);
buffer.WriteInt(this.durability);
buffer.WriteInt(this.durability_max);
buffer.WriteInt(this.bullet);
buffer.WriteInt(this.bullet_max);
buffer.WriteInt(this.attack1);
buffer.WriteFloat(this.attack2);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.uid = buffer.ReadULong();
this.tid = buffer.ReadUInt();
this.teamid = buffer.ReadSByte();
this.seatIndex = buffer.ReadSByte();
this.hp = buffer.ReadInt();
this.hp_max = buffer.ReadInt();
this.armor = buffer.ReadInt();
this.armor_max = buffer.ReadInt();
this.durability = buffer.ReadInt();
this.durability_max = buffer.ReadInt();
this.bullet = buffer.ReadInt();
this.bullet_max = buffer.ReadInt();
this.attack1 = buffer.ReadInt();
this.attack2 = buffer.ReadFloat();
return this;
}
public override int GetSize()
{
int size = 54;
return size;
}

}
