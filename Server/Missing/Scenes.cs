using System.Collections.Generic;
using System.IO;
using System.Xml;
using NLua;

public enum AITIMER_RETCODE { EATIMER_CONTINUE = 1 }
public enum e_Room_Role_ReadyState { ReadyState_NoBody = 0 }

// Players of one place (gate, hall, room, match) by network session.
public class ObjectMgr
{
    public Dictionary<int, User> m_objects = new Dictionary<int, User>();

    public bool AddObject(User u)
    {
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
    public virtual void Update() { m_commands.Clear(); }

    public List<User> GetUsers() { return new List<User>(m_users.m_objects.Values); }
    public int Get_User_Count() { return m_users.m_objects.Count; }

    public List<User> GetUser_ByTeamID(sbyte teamid)
    {
        return GetUsers().FindAll(u => u.m_data.m_team_id == teamid);
    }

    public bool Enter(User u)
    {
        if (!m_users.AddObject(u))
            return false;
        u.m_data.m_last_location = u.m_data.m_curr_location;
        u.m_data.m_curr_location = Location;
        return true;
    }

    public bool Leave(User u) { return m_users.RemoveObject(u.m_network_session); }

    protected virtual e_Role_Location Location { get { return e_Role_Location.ecl_null; } }
}

public class GSGate : Scene
{
    public static readonly GSGate Instance = new GSGate();
    protected override e_Role_Location Location { get { return e_Role_Location.ecl_Gate; } }
}

public class GSHall : Scene
{
    public static readonly GSHall Instance = new GSHall();
    protected override e_Role_Location Location { get { return e_Role_Location.ecl_Hall; } }
}

public class RoomTimerState { public float m_left_time; }

// The room: its script object m_rooom runs the room's Lua script.
public class Room : Scene
{
    public static Room CurrInstance;
    public ScriptObject m_rooom = new ScriptObject();
    public RoomTimerState m_timer_state = new RoomTimerState();
    protected override e_Role_Location Location { get { return e_Role_Location.ecl_Room; } }
}

public class Match : Scene
{
    public static Match CurrInstance;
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
        XmlNode node = doc.DocumentElement.SelectSingleNode("GToken") ?? doc.DocumentElement.AppendChild(doc.CreateElement("GToken"));
        node.InnerText = token;
        doc.Save(filePath);
        GToken = token;
    }
}

public static class ProtoManager
{
    public static byte GetBitValue(byte src, int bitIndex, int bitLen)
    {
        return (byte)((src >> bitIndex) & ((1 << bitLen) - 1));
    }

    public static void SetBitValue(ref byte src, byte val, int bitIndex, int bitLen)
    {
        int mask = ((1 << bitLen) - 1) << bitIndex;
        src = (byte)((src & ~mask) | ((val << bitIndex) & mask));
    }

    // No proto layout by id is declared in 002 yet: nothing to pack, null.
    public static ByteBuffer GetByteBuffer_Of_Proto(int protoID, LuaTable body) { return null; }
}
