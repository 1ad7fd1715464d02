/*
 * Places that hold players, keyed by network session, and the steps that move a player between
 * them. GSGate, on the game service, makes a user for each new session, answers its login and
 * heartbeat, and on login moves it into the room; a removed session is handed to NewGameMgr to
 * kick. Room and Match pass their queued GM commands to the scripts before ticking their users,
 * while the base Update drops whatever is still queued. The file also holds the server settings
 * with their token file write, and bit-field helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using NLua;

public enum AITIMER_RETCODE { EATIMER_CONTINUE = 1 }
public enum e_Room_Role_ReadyState { ReadyState_NoBody = 0 }

// Players of one place (gate, hall, room, match) by network session.
public class ObjectMgr
{
    /// <summary>
    /// A user's m_network_session must be set before it is added, as it is the key.
    /// </summary>
    public Dictionary<int, User> m_objects = new Dictionary<int, User>();

    public bool AddObject(User u)
    {
        // A second user with a session already held is refused and the first one stays.
        if (m_objects.ContainsKey(u.m_network_session))
            return false;
        m_objects.Add(u.m_network_session, u);
        return true;
    }

    public bool RemoveObject(int network_session) { return m_objects.Remove(network_session); }
}

// A place players are in: its users, the GM commands sent to it, ticked by NewGameMgr.
public class Scene
{
    public ObjectMgr m_users = new ObjectMgr();
    public Queue<ToGameSvr_GMCommandEvent> m_commands = new Queue<ToGameSvr_GMCommandEvent>();

    public virtual void Init() { }

    public virtual void Update()
    {
        // GetUsers is a copy, so a user leaving during its own Update does not break the loop;
        // commands still queued are dropped, which is why Room and Match post theirs first.
        foreach (User u in GetUsers())
            u.Update();
        m_commands.Clear();
    }

    // The queued GM commands go to the scripts (event 10016), each with the web query it answers.
    protected void PostCommandsToScripts()
    {
        while (m_commands.Count > 0)
        {
            // Commands go out in the order queued; only command, pars0 and requestId are carried
            // on.
            ToGameSvr_GMCommandEvent c = m_commands.Dequeue();
            NewGameService.CurrInstance.PostEvent((int)EventCategory.EventCategory_GM, new ToScript_GMCommand_Event { command = c.command, pars = c.pars0, requestId = c.requestId });
        }
    }

    public List<User> GetUsers() { return new List<User>(m_users.m_objects.Values); }
    public int Get_User_Count() { return m_users.m_objects.Count; }

    public List<User> GetUser_ByTeamID(sbyte teamid)
    {
        return GetUsers().FindAll(u => u.m_data.m_team_id == teamid);
    }

    public bool Enter(User u)
    {
        // Locations change only when the user was added; m_last_location keeps the place it came
        // from.
        if (!m_users.AddObject(u))
            return false;
        u.m_data.m_last_location = u.m_data.m_curr_location;
        u.m_data.m_curr_location = Location;
        return true;
    }

    /// <summary>
    /// Leaving does not touch the user's location fields; the next Enter sets them.
    /// </summary>
    public bool Leave(User u) { return m_users.RemoveObject(u.m_network_session); }

    protected virtual e_Role_Location Location { get { return e_Role_Location.ecl_null; } }
}

// The gate: a new session's user waits here until it logs in, then goes on to the room.
public class GSGate : Scene
{
    public static readonly GSGate Instance = new GSGate();

    public override void Init()
    {
        // Both handlers run on the game service's loop.
        NewGameService.CurrInstance.AddEvent(10004, new Action<ToGameSvr_AddSessionEvent>(OnAddSession), false);
        NewGameService.CurrInstance.AddEvent(10010, new Action<ToGameSvr_RemoveSessionEvent>(ev => NewGameMgr.Instance.KickUser(ev.network_session, false)), false);
    }

    void OnAddSession(ToGameSvr_AddSessionEvent ev)
    {
        var u = new User { m_network_session = ev.network_session };
        // The user enters the gate only when NewGameMgr accepts it.
        if (NewGameMgr.Instance.AddUser(u))
            Enter(u);
    }

    // Login and heartbeat are the gate's; false for any other packet.
    public bool ProcessPacket(User u, S1ProtoHeader header, ByteBuffer body)
    {
        if (header.protoID == S1ProtoDef.ID_S1ProtoLoginReq)
        {
            var req = (S1ProtoLoginReq)new S1ProtoLoginReq().UnPack(header, body);
            // The account doubles as nickname and is the input of the uid.
            u.m_data.m_account = u.m_data.m_nickname = req.account;
            u.m_data.m_tid = req.tid;
            u.m_data.m_team_id = (sbyte)req.teamid;
            u.m_data.m_uid = Common.BuildUID(req.account);
            u.m_data.m_login_time = Common.GetCurrTimeStamp(0);
            // The ack always reports success with an empty token; it is sent before the player
            // script event and before the move to the room.
            NewGameMgr.Instance.SendS1Proto(u, S1ProtoDef.ID_S1ProtoLoginAck, new S1ProtoLoginAck { resultID = e_LoginAck_ResultType.elrt_成功, uid = u.m_data.m_uid, token = "" });
            NewGameService.CurrInstance.PostEvent((int)EventCategory.EventCategory_GM, new ToScript_CreatePlayer_Event { user = u });
            // Only a user still in the gate moves on, so a repeated login from a user already in
            // the room is acked again but does not re-enter.
            if (Leave(u))
                Room.CurrInstance.Enter(u);
            return true;
        }
        if (header.protoID == S1ProtoDef.ID_S1ProtoHeartBeatReq)
        {
            var req = (S1ProtoHeartBeatReq)new S1ProtoHeartBeatReq().UnPack(header, body);
            // The ack echoes the request's s0clientid.
            NewGameMgr.Instance.SendS1Proto(u, S1ProtoDef.ID_S1ProtoHeartBeatAck, new S1ProtoHeartBeatAck { s0clientid = req.s0clientid });
            NewGameService.CurrInstance.PostEvent((int)EventCategory.EventCategory_GM, new ToScript_HeartBeat_Event { user = u });
            return true;
        }
        return false;
    }

    protected override e_Role_Location Location { get { return e_Role_Location.ecl_Gate; } }
}

public class GSHall : Scene
{
    public static readonly GSHall Instance = new GSHall();
    protected override e_Role_Location Location { get { return e_Role_Location.ecl_Hall; } }
}

public class RoomTimerState { public float m_left_time; }

// The room: its script object m_rooom runs the room's Lua script (Lua/room.lua).
public class Room : Scene
{
    public static Room CurrInstance;
    public ScriptObject m_rooom = new ScriptObject();
    public RoomTimerState m_timer_state = new RoomTimerState();
    public override void Init() { m_rooom.LoadScript("room", false); }
    /// <summary>
    /// Commands are posted before the users are ticked, so the base Clear finds the queue already
    /// empty.
    /// </summary>
    public override void Update() { PostCommandsToScripts(); base.Update(); }
    protected override e_Role_Location Location { get { return e_Role_Location.ecl_Room; } }
}

public class Match : Scene
{
    public static Match CurrInstance;
    public override void Update() { PostCommandsToScripts(); base.Update(); }
    protected override e_Role_Location Location { get { return e_Role_Location.ecl_Match; } }
}

// Server settings; Main sets the addresses from its settings, the token file is GameSystemConfig.xml.
public static class GameSystemManagerConfig
{
    public static string GRedisAddr;
    public static string HmsIP = "";
    public static string HmsToken = "";
    public static string GToken = "";
    public static string GSUrl = "";
    public static string PSUrl = "";
    public static string SNCodeUrl = "";
    public static bool SNCodeDown;
    public static string Version = "";

    public static void SetGameTokenConfig(string filePath, string token)
    {
        var doc = new XmlDocument();
        if (File.Exists(filePath))
            doc.Load(filePath);
        else
            doc.AppendChild(doc.CreateElement("GameSystemConfig"));
        // GToken is looked for as a direct child of the root and added when absent.
        XmlNode node = doc.DocumentElement.SelectSingleNode("GToken") ?? doc.DocumentElement.AppendChild(doc.CreateElement("GToken"));
        node.InnerText = token;
        doc.Save(filePath);
        // The static is set only after Save returns, so a failed write throws and leaves the old
        // token in memory.
        GToken = token;
    }
}

public static class ProtoManager
{
    public static byte GetBitValue(byte src, int bitIndex, int bitLen)
    {
        // Reads bitLen bits starting at bitIndex: src 182 (1011 0110), index 2, length 3 gives 45
        // & 7 = 5.
        return (byte)((src >> bitIndex) & ((1 << bitLen) - 1));
    }

    public static void SetBitValue(ref byte src, byte val, int bitIndex, int bitLen)
    {
        int mask = ((1 << bitLen) - 1) << bitIndex;
        // Clears the field, then ORs in val shifted into place; bits of val beyond bitLen are
        // masked off. src 0, val 5, index 2, length 3: mask 28, result 20.
        src = (byte)((src & ~mask) | ((val << bitIndex) & mask));
    }

    // No proto layout by id is declared in 002 yet: nothing to pack, null.
    public static ByteBuffer GetByteBuffer_Of_Proto(int protoID, LuaTable body) { return null; }
}
