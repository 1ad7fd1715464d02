/*
 * Encodes end-of-game results: the winning team, a player section of uid, hp, hp_max and bekilled,
 * a win reason, a team section of three counters, and a duration. Each section is a count followed
 * by rows held in parallel lists; UnPack clamps both counts against header.dataLen.
 */
using System.Collections.Generic;

public class S1BattleProtoGameSettlementNotify : S1ProtoBase
{
public int teamid_win;
public int players_count;
public List<ulong> players_uid = new List<ulong>();
public List<int> players_hp = new List<int>();
public List<int> players_hp_max = new List<int>();
public List<int> players_bekilled = new List<int>();
public int winreason;
public int team_count;
public List<int> team_hurt_sum = new List<int>();
public List<int> team_atk_count = new List<int>();
public List<int> team_pojia_count = new List<int>();
public int durationTime;
public override void Pack(ByteBuffer buffer)
{
int i = 0;

int j = 0;

buffer.WriteInt(this.teamid_win);
buffer.WriteInt(this.players_count);
// All four player lists need at least players_count entries; each row is 8+4+4+4 = 20 bytes.
for (i = 0; i < this.players_count; i++)
{
buffer.WriteULong(this.players_uid[i]);
buffer.WriteInt(this.players_hp[i]);
buffer.WriteInt(this.players_hp_max[i]);
buffer.WriteInt(this.players_bekilled[i]);
}
buffer.WriteInt(this.winreason);
buffer.WriteInt(this.team_count);
// Team rows are three 4-byte values, 12 bytes, drawn from three parallel lists indexed by j.
for (j = 0; j < this.team_count; j++)
{
buffer.WriteInt(this.team_hurt_sum[j]);
buffer.WriteInt(this.team_atk_count[j]);
buffer.WriteInt(this.team_pojia_count[j]);
}
buffer.WriteInt(this.durationTime);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
int i = 0;

int j = 0;

this.teamid_win = buffer.ReadInt();
// The 8 covers teamid_win and the count itself, so dataLen 50 allows at most (50-8)/20 = 2
// players.
this.players_count = FitCount(buffer.ReadInt(), (long)header.dataLen - 8, 20);
for (i = 0; i < this.players_count ; i++)
{
this.players_uid.Add(buffer.ReadULong());
this.players_hp.Add(buffer.ReadInt());
this.players_hp_max.Add(buffer.ReadInt());
this.players_bekilled.Add(buffer.ReadInt());
}
this.winreason = buffer.ReadInt();
// The 16 reserves the four fixed ints before the team rows; dataLen 80 with 2 players leaves
// 80-16-40 = 24 bytes, allowing 2 teams. A negative players_count counts as zero here.
this.team_count = FitCount(buffer.ReadInt(), (long)header.dataLen - 16 - 20L * (this.players_count > 0 ? this.players_count : 0), 12);
for (j = 0; j < this.team_count ; j++)
{
this.team_hurt_sum.Add(buffer.ReadInt());
this.team_atk_count.Add(buffer.ReadInt());
this.team_pojia_count.Add(buffer.ReadInt());
}
this.durationTime = buffer.ReadInt();
return this;
}
public override int GetSize()
{
// Follows the wire layout: two ints, player rows, winreason and team_count, team rows, then
// durationTime.
int size = 8;
size = size + 20 * this.players_count;
size = size + 8;
size = size + 12 * this.team_count;
size = size + 4;
return size;
}
/// <summary>
/// Returns count unless it exceeds available/itemSize; non-positive available caps it at 0.
/// </summary>
private static int FitCount(int count, long available, int itemSize)
{
long max = available > 0 ? available / itemSize : 0;
return count > max ? (int)max : count;
}

}
