/// <summary>
/// Encodes a hit notice as index, attackType, attackerUid, beAttackerUid and damage, all
/// fixed-width and read without length checks; 4+4+8+8+4 yields the 28 bytes GetSize reports.
/// </summary>
public class S1BattleProtoBeAttackNotify : S1ProtoBase
{
public int index;
public int attackType;
public ulong attackerUid;
public ulong beAttackerUid;
public int damage;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteInt(this.index);
buffer.WriteInt(this.attackType);
buffer.WriteULong(this.attackerUid);
buffer.WriteULong(this.beAttackerUid);
buffer.WriteInt(this.damage);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.index = buffer.ReadInt();
this.attackType = buffer.ReadInt();
this.attackerUid = buffer.ReadULong();
this.beAttackerUid = buffer.ReadULong();
this.damage = buffer.ReadInt();
return this;
}
public override int GetSize()
{
int size = 28;
return size;
}

}
