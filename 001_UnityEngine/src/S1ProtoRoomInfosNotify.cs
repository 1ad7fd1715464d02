/*
 * Room roster: a 4-byte player count, then one 14-byte record per player taken from four parallel
 * lists, then wifi name, wifi password and current match, each in a 32-byte string slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class S1ProtoRoomInfosNotify : S1ProtoBase
{
	public int players_count = 0;
	public List<ulong> players_uid = new List<ulong>();
	public List<uint> players_tid = new List<uint>();
	public List<sbyte> players_teamId = new List<sbyte>();
	public List<sbyte> players_seatIndex = new List<sbyte>();
	public string wifi_name;
	public string wifi_password;
	public string curr_match;	//当前正在比赛的数据包

	// sizeof:  4 + 14 * players_count + 32 + 32 + 32

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(players_count);
        // Index i is read from all four lists, so each list must hold at least players_count
        // entries.
        for (Int32 i = 0; i < players_count; i++)
        {
            buffer.WriteULong(players_uid[i]);
            buffer.WriteUInt(players_tid[i]);
            buffer.WriteSByte(players_teamId[i]);
            buffer.WriteSByte(players_seatIndex[i]);
        }

        buffer.WriteString(wifi_name, 32);
        buffer.WriteString(wifi_password, 32);
        buffer.WriteString(curr_match, 32);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        players_count = buffer.ReadInt();
        // Entries are appended, so anything already in the lists stays before the decoded records.
        for (Int32 i = 0; i < players_count; i++)
        {
            players_uid.Add(buffer.ReadULong());
            players_tid.Add(buffer.ReadUInt());
            players_teamId.Add(buffer.ReadSByte());
            players_seatIndex.Add(buffer.ReadSByte());
        }

        wifi_name = buffer.ReadString(32);
        wifi_password = buffer.ReadString(32);
        curr_match = buffer.ReadString(32);

        return this;
    }

    public override int GetSize()
    {
        // For example, 2 players gives 4 + 28 + 96 = 128 bytes.
        return 4 + (14 * players_count) + 32 + 32 + 32;
    }
}
