using System;
using System.Collections.Generic;
using NLua;

// A connected player: packets the game service hands it wait in its queue until its Update gives them to the scripts.
public class User : Role
{
    public int m_network_session;
    readonly Queue<object> m_packets = new Queue<object>();

    public override int EnqueuePacket(object packet)
    {
        lock (m_packets)
            m_packets.Enqueue(packet);
        return (int)ErrorResult.OK;
    }

    public override object DequeuePacket()
    {
        lock (m_packets)
            return m_packets.Count > 0 ? m_packets.Dequeue() : null;
    }

    public override void ClearCachePacket()
    {
        lock (m_packets)
            m_packets.Clear();
    }

    // The gate takes login and heartbeat; a logged-in user's other packets go to the scripts as (uid, protoID, body).
    protected override void ProcessPacket()
    {
        for (object p = DequeuePacket(); p != null; p = DequeuePacket())
        {
            var body = new ByteBuffer(((ToGameSvr_RecvProtoEvent)p).data);
            var header = (S1ProtoHeader)new S1ProtoHeader().UnPack(null, body);
            if (!GSGate.Instance.ProcessPacket(this, header, body) && m_data.m_curr_location != e_Role_Location.ecl_Gate)
                GSScriptMgr.Instance.DispatchPacket_Scene(new { uid = m_data.m_uid, protoID = header.protoID, body });
        }
    }
}

// A Lua script loaded by path through GSScriptMgr's dostring; its functions of the same names get the scene's events and packets.
public class ScriptObject
{
    public Dictionary<int, bool> m_eventsToListen = new Dictionary<int, bool>();
    LuaTable m_script;

    public bool LoadScript(string path, bool reload)
    {
        if (m_script != null && !reload)
            return true;
        m_script = GSScriptMgr.Instance.m_lua.DoString("return dostring('" + path.Replace("'", "\\'") + "')", path)[0] as LuaTable;
        GSScriptMgr.Instance.AddScriptObj(this);
        Call("Init", GetHashCode());
        return m_script != null;
    }

    public object[] Call(string name, params object[] pars)
    {
        LuaFunction f = m_script == null ? null : m_script[name] as LuaFunction;
        return f == null ? null : f.Call(pars);
    }

    public void Scene_ProcessEvent(object[] pars) { Call("Scene_ProcessEvent", pars); }
    public void Scene_ProcessPaacket(object[] pars) { Call("Scene_ProcessPacket", pars); }
    public void Room_ProcessEvent(object[] pars) { Call("Room_ProcessEvent", pars); }
}

// Keyframes of (time, length) on a clock that Tick moves forward.
public class TimeAxis
{
    public List<Tuple<float, float>> m_keyframes = new List<Tuple<float, float>>();
    public float m_time;

    public void Tick(float deltaTime)
    {
        m_time += deltaTime;
    }
}
