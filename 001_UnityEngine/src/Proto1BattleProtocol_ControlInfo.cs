/*
 * Defines battle-protocol messages for per-player control notices and whole-scene snapshots, each
 * a subclass of S1ProtoBase whose three overrides must agree. Pack writes the fields into a
 * ByteBuffer in a fixed order, UnPack reads them back in that same order and returns the same
 * instance, and GetSize reports how many bytes Pack produces. Variable-length messages write a
 * count first and then that many records, taken by index from parallel lists, so every list must
 * be filled up to the count before Pack. Changing a field's type or position means changing Pack,
 * UnPack and GetSize together, along with whatever parses the bytes on the other side.
 */
using System.Collections.Generic;


#region Player Info

/// <summary>
/// One-byte notice; GetSize returns 1 because Pack writes exactly one byte. The move, user-input
/// and custom-action notices below use the same layout.
/// </summary>
public class S1BattleProtoPlayerCommand_LockScreen_Notify : S1ProtoBase
{
    public byte value;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(value);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        value = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }
}

/*****************************************************
 * 底盘控制
 *****************************************************/
public class S1BattleProtoPlayerCommand_Move_Notify : S1ProtoBase
{
    public byte value;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(value);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        value = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }
}

/*****************************************************
 * 客户端UI交互响应提示
 *****************************************************/
public class S1BattleProtoPlayerCommand_UserInput_Notify : S1ProtoBase
{
    public byte value;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(value);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        value = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }
}

/*****************************************************
 * 自定义指令执行
 *****************************************************/
public class S1BattleProtoPlayerCommand_UserCustomAction_Notify : S1ProtoBase
{
    public byte value;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(value);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        value = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }
}

/// <summary>
/// The 8-byte uid goes before the 1-byte value, so the size is 8 + 1 = 9, and UnPack must read them
/// in that order.
/// </summary>
public class S1BattleProtoPlayerCommand_SetDisconnectNotify : S1ProtoBase
{
    public ulong uid;
    public byte value;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(uid);
        buffer.WriteByte(value);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        uid = buffer.ReadULong();
        value = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 9;
    }
}

/// <summary>
/// The relive, reset and init-ok notices each carry only one 64-bit id, so each reports a size of
/// 8.
/// </summary>
public class S1BattleProtoPlayerReliveNotify : S1ProtoBase
{
    public ulong uid;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(uid);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        uid = buffer.ReadULong();
        return this;
    }

    public override int GetSize()
    {
        return 8;
    }
}

public class S1BattleProtoPlayerResetNotify : S1ProtoBase
{
    public ulong player_uid;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(player_uid);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        player_uid = buffer.ReadULong();
        return this;
    }

    public override int GetSize()
    {
        return 8;
    }
}

public class S1BattleProtoPlayerInitOkNotify : S1ProtoBase
{
    public ulong uid;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(uid);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        uid = buffer.ReadULong();
        return this;
    }

    public override int GetSize()
    {
        return 8;
    }
}

/// <summary>
/// Two 64-bit ids followed by five 32-bit ints give 8 + 8 + 5 * 4 = 36 bytes.
/// </summary>
public class S1BattleProtoPlayerDeadNotify : S1ProtoBase
{
    public ulong uid;
    public ulong killer_uid;
    public int kill_honor;
    public int dead_type;
    public int flag0;
    public int flag1;
    public int flag2;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(uid);
        buffer.WriteULong(killer_uid);
        buffer.WriteInt(kill_honor);
        buffer.WriteInt(dead_type);
        buffer.WriteInt(flag0);
        buffer.WriteInt(flag1);
        buffer.WriteInt(flag2);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        uid = buffer.ReadULong();
        killer_uid = buffer.ReadULong();
        kill_honor = buffer.ReadInt();
        dead_type = buffer.ReadInt();
        flag0 = buffer.ReadInt();
        flag1 = buffer.ReadInt();
        flag2 = buffer.ReadInt();
        return this;
    }

    public override int GetSize()
    {
        return 36;
    }
}

/// <summary>
/// Both fields are signed bytes, so each value must fit in -128 to 127.
/// </summary>
public class S1BattleProtoShareBulletReq : S1ProtoBase
{
    public sbyte team_id;
    public sbyte bullet_index;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteSByte(team_id);
        buffer.WriteSByte(bullet_index);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        team_id = buffer.ReadSByte();
        bullet_index = buffer.ReadSByte();
        return this;
    }

    public override int GetSize()
    {
        return 2;
    }
}

/// <summary>
/// Layout is uid (8), state (1), timeleft (4), timemax (4), so 8 + 1 + 4 + 4 = 17.
/// </summary>
public class S1BattleProtoPoJiaNotify : S1ProtoBase
{
    public ulong uid;
    public byte state;
    public float timeleft;
    public float timemax;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(uid);
        buffer.WriteByte(state);
        buffer.WriteFloat(timeleft);
        buffer.WriteFloat(timemax);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        uid = buffer.ReadULong();
        state = buffer.ReadByte();
        timeleft = buffer.ReadFloat();
        timemax = buffer.ReadFloat();
        return this;
    }

    public override int GetSize()
    {
        return 17;
    }
}

public class S1BattleProtoProgressNotify : S1ProtoBase
{
    public ulong player_uid;
    public string event_name;
    public float time_max;
    public float time_left;
    public byte state;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(player_uid);
        // The name is written into a 32-byte field, and GetSize counts it as 32 bytes whatever its
        // length.
        buffer.WriteString(event_name, 32);
        buffer.WriteFloat(time_max);
        buffer.WriteFloat(time_left);
        buffer.WriteByte(state);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        player_uid = buffer.ReadULong();
        event_name = buffer.ReadString(32);
        time_max = buffer.ReadFloat();
        time_left = buffer.ReadFloat();
        state = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // 8 for the id, 32 for the name, 4 + 4 for the two floats and 1 for state, which is 49
        // bytes.
        return 8 + 32 + 4 + 4 + 1;
    }
}

#endregion


#region Scene Info

/// <summary>
/// A player count followed by one 14-byte record per player, drawn from four parallel lists that
/// share the same index.
/// </summary>
public class S1BattleProtoSceneInfosNotify : S1ProtoBase
{
    /// <summary>
    /// players_count drives the loops in Pack, UnPack and GetSize. Pack throws
    /// ArgumentOutOfRangeException if any of the four lists holds fewer entries than this.
    /// </summary>
    public int players_count = 0;

    public List<ulong> players_uid = new List<ulong>();
    public List<uint> players_tid = new List<uint>();
    public List<sbyte> players_teamId = new List<sbyte>();
    public List<sbyte> players_seatIndex = new List<sbyte>();


    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(players_count);
        for (int i = 0; i < players_count; i++)
        {
            buffer.WriteULong(players_uid[i]);
            buffer.WriteUInt(players_tid[i]);
            buffer.WriteSByte(players_teamId[i]);
            buffer.WriteSByte(players_seatIndex[i]);
        }
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        // UnPack appends to the lists, so on a new instance they start empty and afterwards hold
        // exactly players_count entries.
        players_count = buffer.ReadInt();
        for (int i = 0; i < players_count; i++)
        {
            players_uid.Add(buffer.ReadULong());
            players_tid.Add(buffer.ReadUInt());
            players_teamId.Add(buffer.ReadSByte());
            players_seatIndex.Add(buffer.ReadSByte());
        }

        return this;
    }

    public override int GetSize()
    {
        // Each record is uid 8 + tid 4 + team 1 + seat 1 = 14. For example, 3 players give 4 + 14
        // * 3 = 46 bytes.
        return 4 + 14 * players_count;
    }
}


/// <summary>
/// The enum state goes over the wire as a 4-byte int, followed by time_left, team_count and one
/// pair of ints per team.
/// </summary>
public class S1BattleProtoSceneStateNotify : S1ProtoBase
{
    public e_Scene_StateType state;
    public int time_left;
    public int team_count;
    public List<int> team_hurt_sum = new List<int>();
    public List<int> team_bekill_count = new List<int>();

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt((int)state);
        buffer.WriteInt(time_left);
        buffer.WriteInt(team_count);
        for (int i = 0; i < team_count; i++)
        {
            buffer.WriteInt(team_hurt_sum[i]);
            buffer.WriteInt(team_bekill_count[i]);
        }
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        state = (e_Scene_StateType)buffer.ReadInt();
        time_left = buffer.ReadInt();
        team_count = buffer.ReadInt();
        for (int i = 0; i < team_count; i++)
        {
            team_hurt_sum.Add(buffer.ReadInt());
            team_bekill_count.Add(buffer.ReadInt());
        }

        return this;
    }

    public override int GetSize()
    {
        // 12 bytes for the three ints plus 8 per team. For example, 2 teams give 12 + 16 = 28.
        return 12 + 8 * team_count;
    }
}


#region BattleProtocol_GameSet

/// <summary>
/// Full snapshot for a rejoining player: own identity and scene counters, per-team damage,
/// per-player records with nested buff lists, per-team device states, then two 32-byte strings.
/// scene_teams_count sizes the team and device loops, and scene_players_count sizes the player
/// loop.
/// </summary>
public class S1BattleProtoReloginNotify : S1ProtoBase
{
    public ulong self_uid;
    public uint self_tid;
    public sbyte self_teamId;
    public sbyte self_seatIndex;

    public int scene_state;
    public int scene_state_time_left;
    public int scene_teams_count;
    public int scene_teams_player_max;
    public int scene_players_count;
    /// <summary>
    /// Sent as a standalone value. The buff loops are driven by players_buff_count[i], not by this
    /// total.
    /// </summary>
    public uint players_total_buff_count;

    public List<uint> teams_total_damage = new List<uint>();

    public List<ulong> players_uid = new List<ulong>();
    public List<uint> players_tid = new List<uint>();
    public List<sbyte> players_teamId = new List<sbyte>();
    public List<sbyte> players_seatIndex = new List<sbyte>();
    public List<sbyte> players_state = new List<sbyte>();
    public List<float> players_cd_left_time = new List<float>();
    public List<float> players_cd_max_time = new List<float>();
    public List<uint> players_hp = new List<uint>();
    public List<uint> players_max_hp = new List<uint>();
    public List<float> players_heat = new List<float>();
    public List<float> players_max_heat = new List<float>();
    public List<uint> players_bullet_num = new List<uint>();
    public List<uint> players_max_bullet_num = new List<uint>();
    public List<int> players_armor = new List<int>();
    public List<int> players_max_armor = new List<int>();
    public List<int> players_durability = new List<int>();
    public List<int> players_max_durability = new List<int>();
    public List<uint> players_buff_count = new List<uint>();
    /// <summary>
    /// The outer index is the player and the inner index is the buff. Each inner list needs at
    /// least players_buff_count[i] entries for Pack.
    /// </summary>
    public List<List<ulong>> players_buff_uid = new List<List<ulong>>();
    public List<List<uint>> players_buff_tid = new List<List<uint>>();
    public List<List<uint>> players_buff_level = new List<List<uint>>();
    public List<List<float>> players_buff_left_time = new List<List<float>>();
    public List<sbyte> players_gun_ctrl_state = new List<sbyte>();
    public List<sbyte> players_move_ctrl_state = new List<sbyte>();
    public List<sbyte> players_user_input_state = new List<sbyte>();
    public List<sbyte> players_lock_screen_state = new List<sbyte>();
    public List<sbyte> players_user_custom_action_state = new List<sbyte>();
    public List<sbyte> players_auto_mode_ctrl_state = new List<sbyte>();


    //-----设备-----------------------
    public List<sbyte> devices_base_station_state = new List<sbyte>();
    public List<float> devices_base_station_state_left_time = new List<float>();
    public List<sbyte> devices_rune_state = new List<sbyte>();
    public List<float> devices_rune_state_left_time = new List<float>();


    //report wifi name/password.
    public string wifi_name;
    public string wifi_password;


    public override void Pack(ByteBuffer buffer)
    {
        //基本数据
        buffer.WriteULong(self_uid);
        buffer.WriteUInt(self_tid);
        buffer.WriteSByte(self_teamId);
        buffer.WriteSByte(self_seatIndex);
        buffer.WriteInt(scene_state);
        buffer.WriteInt(scene_state_time_left);
        buffer.WriteInt(scene_teams_count);
        buffer.WriteInt(scene_teams_player_max);
        buffer.WriteInt(scene_players_count);

        //队伍(基地)信息
        for (int i = 0; i < scene_teams_count; i++)
        {
            // teams_total_damage must hold at least scene_teams_count entries.
            buffer.WriteUInt(teams_total_damage[i]);
        }

        //玩家信息
        buffer.WriteUInt(players_total_buff_count);
        // Each player record is 73 fixed bytes plus 20 per buff. The buff block sits between max
        // durability and the six control-state bytes, so a reader must consume it before reading
        // those states.
        for (int i = 0; i < scene_players_count; i++)
        {
            buffer.WriteULong(players_uid[i]);
            buffer.WriteUInt(players_tid[i]);
            buffer.WriteSByte(players_teamId[i]);
            buffer.WriteSByte(players_seatIndex[i]);
            buffer.WriteSByte(players_state[i]);
            buffer.WriteFloat(players_cd_left_time[i]);
            buffer.WriteFloat(players_cd_max_time[i]);
            buffer.WriteUInt(players_hp[i]);
            buffer.WriteUInt(players_max_hp[i]);
            buffer.WriteFloat(players_heat[i]);
            buffer.WriteFloat(players_max_heat[i]);
            buffer.WriteUInt(players_bullet_num[i]);
            buffer.WriteUInt(players_max_bullet_num[i]);
            buffer.WriteInt(players_armor[i]);
            buffer.WriteInt(players_max_armor[i]);
            buffer.WriteInt(players_durability[i]);
            buffer.WriteInt(players_max_durability[i]);

            buffer.WriteUInt(players_buff_count[i]);
            // j is an int compared against a uint, so the comparison is done as long and never
            // wraps.
            for (int j = 0; j < players_buff_count[i]; j++)
            {
                buffer.WriteULong(players_buff_uid[i][j]);
                buffer.WriteUInt(players_buff_tid[i][j]);
                buffer.WriteUInt(players_buff_level[i][j]);
                buffer.WriteFloat(players_buff_left_time[i][j]);
            }

            buffer.WriteSByte(players_gun_ctrl_state[i]);
            buffer.WriteSByte(players_move_ctrl_state[i]);
            buffer.WriteSByte(players_user_input_state[i]);
            buffer.WriteSByte(players_lock_screen_state[i]);
            buffer.WriteSByte(players_user_custom_action_state[i]);
            buffer.WriteSByte(players_auto_mode_ctrl_state[i]);
        }

        //设备信息
        for (int i = 0; i < scene_teams_count; i++)
        {
            // Two separate per-team passes: all base-station entries first, then all rune entries,
            // each 1 byte of state plus a 4-byte timer.
            buffer.WriteSByte(devices_base_station_state[i]);
            buffer.WriteFloat(devices_base_station_state_left_time[i]);
        }

        for (int i = 0; i < scene_teams_count; i++)
        {
            buffer.WriteSByte(devices_rune_state[i]);
            buffer.WriteFloat(devices_rune_state_left_time[i]);
        }

        // Each string takes a fixed 32-byte field, matching the 32 + 32 counted in GetSize.
        buffer.WriteString(wifi_name, 32);
        buffer.WriteString(wifi_password, 32);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        //基本数据
        self_uid = buffer.ReadULong();
        self_tid = buffer.ReadUInt();
        self_teamId = buffer.ReadSByte();
        self_seatIndex = buffer.ReadSByte();
        scene_state = buffer.ReadInt();
        scene_state_time_left = buffer.ReadInt();
        scene_teams_count = buffer.ReadInt();
        scene_teams_player_max = buffer.ReadInt();
        scene_players_count = buffer.ReadInt();


        //队伍(基地)信息
        teams_total_damage = new List<uint>();
        for (int i = 0; i < scene_teams_count; i++)
        {
            teams_total_damage.Add(buffer.ReadUInt());
        }


        //玩家信息
        players_total_buff_count = buffer.ReadUInt();
        players_buff_uid = new List<List<ulong>>();
        players_buff_tid = new List<List<uint>>();
        players_buff_level = new List<List<uint>>();
        players_buff_left_time = new List<List<float>>();
        for (int i = 0; i < scene_players_count; i++)
        {
            players_uid.Add(buffer.ReadULong());
            players_tid.Add(buffer.ReadUInt());
            players_teamId.Add(buffer.ReadSByte());
            players_seatIndex.Add(buffer.ReadSByte());
            players_state.Add(buffer.ReadSByte());
            players_cd_left_time.Add(buffer.ReadFloat());
            players_cd_max_time.Add(buffer.ReadFloat());
            players_hp.Add(buffer.ReadUInt());
            players_max_hp.Add(buffer.ReadUInt());
            players_heat.Add(buffer.ReadFloat());
            players_max_heat.Add(buffer.ReadFloat());
            players_bullet_num.Add(buffer.ReadUInt());
            players_max_bullet_num.Add(buffer.ReadUInt());
            players_armor.Add(buffer.ReadInt());
            players_max_armor.Add(buffer.ReadInt());
            players_durability.Add(buffer.ReadInt());
            players_max_durability.Add(buffer.ReadInt());

            players_buff_count.Add(buffer.ReadUInt());

            // New inner lists for each player keep every player's buffs separate, and they are
            // added at the same outer index i as the player.
            List<ulong> buff_uid = new List<ulong>();
            List<uint> buff_tid = new List<uint>();
            List<uint> buff_level = new List<uint>();
            List<float> buff_left_time = new List<float>();

            for (int l = 0; l < players_buff_count[i]; l++)
            {
                buff_uid.Add(buffer.ReadULong());
                buff_tid.Add(buffer.ReadUInt());
                buff_level.Add(buffer.ReadUInt());
                buff_left_time.Add(buffer.ReadFloat());
            }

            players_buff_uid.Add(buff_uid);
            players_buff_tid.Add(buff_tid);
            players_buff_level.Add(buff_level);
            players_buff_left_time.Add(buff_left_time);

            players_gun_ctrl_state.Add(buffer.ReadSByte());
            players_move_ctrl_state.Add(buffer.ReadSByte());
            players_user_input_state.Add(buffer.ReadSByte());
            players_lock_screen_state.Add(buffer.ReadSByte());
            players_user_custom_action_state.Add(buffer.ReadSByte());
            players_auto_mode_ctrl_state.Add(buffer.ReadSByte());
        }


        //设备信息
        for (int i = 0; i < scene_teams_count; i++)
        {
            devices_base_station_state.Add(buffer.ReadSByte());
            devices_base_station_state_left_time.Add(buffer.ReadFloat());
        }

        for (int i = 0; i < scene_teams_count; i++)
        {
            devices_rune_state.Add(buffer.ReadSByte());
            devices_rune_state_left_time.Add(buffer.ReadFloat());
        }

        wifi_name = buffer.ReadString(32);
        wifi_password = buffer.ReadString(32);

        return this;
    }

    public override int GetSize()
    {
        //基本数据
        int size_base = 8 + 4 + 1 + 1 + 4 + 4 + 4 + 4 + 4;

        //队伍(基地)信息
        int size_teams = 4 * scene_teams_count;

        //玩家信息
        int size_players = 4;
        for (int i = 0; i < scene_players_count; i++)
        {
            // 8 + 4 + 1 + 1 + 1 for the id, tid, team, seat and state, thirteen 4-byte values from
            // the cd times through the buff count, and six 1-byte control states: 15 + 52 + 6 =
            // 73.
            size_players += 8 + 4 + 1 + 1 + 1 +
                            4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 +
                            1 + 1 + 1 + 1 + 1 + 1;
            for (int i1 = 0; i1 < players_buff_count[i]; i1++)
            {
                // Each buff is uid 8 + tid 4 + level 4 + left time 4 = 20 bytes.
                size_players += 8 + 4 + 4 + 4;
            }
        }

        //设备信息
        int size_device = 0;
        for (int i = 0; i < scene_teams_count; i++)
        {
            size_device += 1 + 4;
        }

        for (int i = 0; i < scene_teams_count; i++)
        {
            size_device += 1 + 4;
        }

        //最终buffer数据
        int size_buffer = 32 + 32;

        // Example with 2 teams and 3 players, one of them holding 2 buffs: base 34 + teams 8 +
        // players (4 + 3 * 73 + 2 * 20 = 263) + devices 2 * 5 * 2 = 20 + strings 64 = 389 bytes.
        return size_base + size_teams + size_players + size_device + size_buffer;
    }
}

#endregion


#endregion
