/// <summary>
/// Encodes an armor-hit request as index, attackType, attackerUid and two integer values in fixed
/// order with no length checks; widths 4+4+8+4+4 give the constant 24 bytes from GetSize.
/// </summary>
public class S1BattleProtoArmorHitReq : S1ProtoBase
{
public int index;
public int attackType;
public ulong attackerUid;
public int accValue;
public int micValue;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteInt(this.index);
buffer.WriteInt(this.attackType);
buffer.WriteULong(this.attackerUid);
buffer.WriteInt(this.accValue);
buffer.WriteInt(this.micValue);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.index = buffer.ReadInt();
this.attackType = buffer.ReadInt();
this.attackerUid = buffer.ReadULong();
this.accValue = buffer.ReadInt();
this.micValue = buffer.ReadInt();
return this;
}
public override int GetSize()
{
int size = 24;
return size;
}

}
