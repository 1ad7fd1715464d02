/*
 * Encodes a count followed by that many pairs of a state byte and an 8-byte player uid, held in
 * two parallel lists sharing one index.
 */
using System.Collections.Generic;

public class S1BattleProtoDeviceBulletNotify : S1ProtoBase
{
public int bullet_bottle_count;
public List<byte> bullet_bottle_state = new List<byte>();
public List<ulong> players_uid = new List<ulong>();
public override void Pack(ByteBuffer buffer)
{
int i = 0;
buffer.WriteInt(this.bullet_bottle_count);
// Both lists need at least bullet_bottle_count entries, or indexing throws.
for (i = 0; i < this.bullet_bottle_count; i++)
{
buffer.WriteByte(this.bullet_bottle_state[i]);
buffer.WriteULong(this.players_uid[i]);
}
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
int i = 0;
// Clamps the declared count to what fits after the 4-byte count at 9 bytes per pair; dataLen 31
// allows 27/9 = 3.
this.bullet_bottle_count = FitCount(buffer.ReadInt(), (long)header.dataLen - 4, 9);
for (i = 0; i < this.bullet_bottle_count ; i++)
{
this.bullet_bottle_state.Add(buffer.ReadByte());
this.players_uid.Add(buffer.ReadULong());
}
return this;
}
public override int GetSize()
{
int size = 4;
// Four bytes for the count plus 9 per pair.
size = size + 9 * this.bullet_bottle_count;
return size;
}
/// <summary>
/// Returns count unless it exceeds available/itemSize; non-positive available caps it at 0, and a
/// negative count passes through, so the loop runs zero times.
/// </summary>
private static int FitCount(int count, long available, int itemSize)
{
long max = available > 0 ? available / itemSize : 0;
return count > max ? (int)max : count;
}

}
