/*
 * Room snapshot sent on re-login. It holds the receiver's own uid, tid, team and seat, then six
 * int room fields, then one 14-byte record per player, then wifi name and password in 32-byte
 * slots. The four players_ lists are parallel: index i in each list describes the same player.
 * room_players_count is written before the records and bounds the loop on both sides, so Pack and
 * UnPack must keep the same field order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class S1ProtoReLoginRoomNotify : S1ProtoBase
{
	public ulong self_uid = 0;
	public uint self_tid = 0;
	public sbyte self_teamId = 0;
	public sbyte self_seatIndex = 0;
	public Int32 room_state = 0;
	public Int32 room_state_time_left = 0;
	public Int32 room_seat_islock = 0;
	public Int32 room_teams_count = 0;
	public Int32 room_teams_player_max = 0;
	public Int32 room_players_count = 0;
	public List<ulong> players_uid = new List<ulong>();
	public List<uint> players_tid = new List<uint>();
	public List<sbyte> players_teamId = new List<sbyte>();
	public List<sbyte> players_seatIndex = new List<sbyte>();
	public string wifi_name;
	public string wifi_password;

	// sizeof:  38 + (14 * room_players_count) + 32 + 32

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(self_uid);
        buffer.WriteUInt(self_tid);
        buffer.WriteSByte(self_teamId);
		buffer.WriteSByte(self_seatIndex);

        buffer.WriteInt(room_state);
        buffer.WriteInt(room_state_time_left);
        buffer.WriteInt(room_seat_islock);
        buffer.WriteInt(room_teams_count);
        buffer.WriteInt(room_teams_player_max);

        buffer.WriteInt(room_players_count);
        // Pack reads index i from every list, so each list must hold at least room_players_count
        // entries or the indexer throws.
        for (Int32 i = 0; i < room_players_count; i++)
        {
            buffer.WriteULong(players_uid[i]);
            buffer.WriteUInt(players_tid[i]);
            buffer.WriteSByte(players_teamId[i]);
            buffer.WriteSByte(players_seatIndex[i]);
        }

		buffer.WriteString(wifi_name, 32);
        buffer.WriteString(wifi_password, 32);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        self_uid = buffer.ReadULong();
        self_tid = buffer.ReadUInt();
		self_teamId = buffer.ReadSByte();
		self_seatIndex = buffer.ReadSByte();


        room_state = buffer.ReadInt();
        room_state_time_left = buffer.ReadInt();
        room_seat_islock = buffer.ReadInt();
        room_teams_count = buffer.ReadInt();
        room_teams_player_max = buffer.ReadInt();

        room_players_count = buffer.ReadInt();
        // UnPack appends to the lists without clearing them, so entries already present stay ahead
        // of the decoded ones. A zero or negative count skips the loop.
        for (Int32 i = 0; i < room_players_count; i++)
        {
            players_uid.Add(buffer.ReadULong());
            players_tid.Add(buffer.ReadUInt());
            players_teamId.Add(buffer.ReadSByte());
            players_seatIndex.Add(buffer.ReadSByte());
        }

        wifi_name = buffer.ReadString(32);
        wifi_password = buffer.ReadString(32);

        return this;
    }

    public override int GetSize()
    {
        // The fixed head is 8+4+1+1 for the self fields plus 6 ints, which makes 38. Each player
        // adds 8+4+1+1 = 14. For example, 3 players gives 38+42+64 = 144 bytes.
        return 38 + (14 * room_players_count) + 32 + 32;
    }
}
