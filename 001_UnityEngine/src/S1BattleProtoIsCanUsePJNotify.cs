/*
 * Encodes a team count followed by that many pairs of team id and state, both 4-byte integers
 * stored in parallel lists.
 */
using System.Collections.Generic;

public class S1BattleProtoIsCanUsePJNotify : S1ProtoBase
{
public int teamcount;
public List<int> teamid = new List<int>();
public List<int> state = new List<int>();
public override void Pack(ByteBuffer buffer)
{
int i = 0;
buffer.WriteInt(this.teamcount);
// teamid and state must each hold at least teamcount entries, or indexing throws.
for (i = 0; i < this.teamcount; i++)
{
buffer.WriteInt(this.teamid[i]);
buffer.WriteInt(this.state[i]);
}
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
int i = 0;
// The count is clamped to fit after the 4-byte count at 8 bytes per pair; dataLen 20 allows 16/8 =
// 2.
this.teamcount = FitCount(buffer.ReadInt(), (long)header.dataLen - 4, 8);
for (i = 0; i < this.teamcount ; i++)
{
this.teamid.Add(buffer.ReadInt());
this.state.Add(buffer.ReadInt());
}
return this;
}
public override int GetSize()
{
int size = 4;
size = size + 8 * this.teamcount;
return size;
}
/// <summary>
/// A non-positive available yields 0; a negative count passes through, so the loop reads nothing.
/// </summary>
private static int FitCount(int count, long available, int itemSize)
{
long max = available > 0 ? available / itemSize : 0;
return count > max ? (int)max : count;
}

}
