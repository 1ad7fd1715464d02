using System;
using System.IO;
using System.Collections.Generic;

#if UNITY_5_3_OR_NEWER
using UnityEngine;
#endif

#if UNITY_5_3_OR_NEWER
using UnityDebug = UnityEngine.Debug;
#endif

#if NOT_UNITY
using NLua;
#endif
using System.Diagnostics;
using System.Web;

#if NOT_UNITY
using GOEventDICT = System.Collections.Generic.SortedDictionary<ulong, System.Collections.Generic.List<BaseEvent>>;
using GOEventLIST = System.Collections.Generic.List<BaseEvent>;
#endif

public class NewGameMgr : NewGameServiceObject
{
    const float NEWGAMEMGR_TIMER_DEBUG = 1.0f;

    static NewGameMgr s_instance;
    public static NewGameMgr Instance { get { if (null == s_instance) { s_instance = new NewGameMgr(); } return s_instance; } }

    public HttpHandler m_http_handler = null;

    Dictionary<int, User> m_allusers = new Dictionary<int, User>();
    public Queue<ToGameSvr_GMCommandEvent> m_commands = new Queue<ToGameSvr_GMCommandEvent>();

    Timerr m_timer_debug = new Timerr();
    TimerMgrShared m_timer_mgr = new TimerMgrShared();

    TimeAxis m_timeaxis = new TimeAxis();

    public Dictionary<long, long> m_ddosLimit = new Dictionary<long, long>();

    NewGameMgr()
    {
    }

    public void Init()
    {
        string[] tmp_codefiles = Directory.GetFiles(".", "*.tmp", SearchOption.AllDirectories);
        string[] tmp_codefiles_1 = Directory.GetFiles(".", "*.tmp.code", SearchOption.AllDirectories);
        foreach (var tmpfile in tmp_codefiles)
        {
            System.IO.File.Delete(tmpfile);
        }
        foreach (var tmpfile in tmp_codefiles_1)
        {
            System.IO.File.Delete(tmpfile);
        }

        //addecho allproto
        m_http_handler = new HttpHandler();
        m_http_handler.Test_PBToJson();

        //InitHttp
        m_http_handler.InitHttpHandler();

        //Script Init
        {
            GSScriptMgr.Instance.Init();
        }

        //timer for debug
        {
            m_timer_debug.Init(NEWGAMEMGR_TIMER_DEBUG, -1);
        }

        //timeaxis
        m_timeaxis.m_keyframes.Add(new Tuple<float, float>(1.0f, 0.5f));
        m_timeaxis.m_keyframes.Add(new Tuple<float, float>(2.0f, 0.5f));
        m_timeaxis.m_keyframes.Add(new Tuple<float, float>(3.0f, 0.5f));
        m_timeaxis.m_keyframes.Add(new Tuple<float, float>(3.333f, 0.1f));
        m_timeaxis.m_keyframes.Add(new Tuple<float, float>(3.666f, 0.1f));
        m_timeaxis.m_keyframes.Add(new Tuple<float, float>(4.0f, 0.1f));


        //event register
        NewGameService.CurrInstance.AddEvent((int)e_GameEvent_Sub.eGE_S2G_Proto, new Action<ToGameSvr_RecvProtoEvent>(ToGameSvr_OnRecvProto), false);
        NewGameService.CurrInstance.AddEvent((int)e_GameEvent_GM.e_GM_Command, new Action<ToGameSvr_GMCommandEvent>(ToGameSvr_OnGMCommand), false);
        NewGameService.CurrInstance.AddEvent((int)e_GameEvent_Main.e_GME_Exit, new Action<ToAll_Exit_Event>(ToAll_OnExit), false);
    }

    public override void Start()
    {
        base.Start();

        m_timer_mgr.Init();
    }

    public override void Update()
    {
        base.Update();

        {
            //gate
            GSGate.Instance.Update();
        }

        {
            //lobby
            GSHall.Instance.Update();
        }

        {
            //room & match
            Room.CurrInstance?.Update();
            Match.CurrInstance?.Update();
        }

        UpdateTimers();

        ProcessGMCommand();
    }

    public void SendS0Proto(User u, int protoID, object proto, byte flag = 1)
    {
        ProtoClientHeader s0header = new ProtoClientHeader();
        s0header.prefix = 241;
        s0header.receiver_id = 0;
        s0header.sender_id = 0;
        s0header.protoid = (ushort)protoID;

        object s0body = proto;

        ToGateSvr_SendProtoEvent e = new ToGateSvr_SendProtoEvent();
        e.network_session = u.m_network_session;
        e.s0cheader = s0header;
        e.s0cbody = s0body;
        e.s0cbodyflag = flag;

        NewGameService.CurrInstance.PostEvent((int)e_GameEvent_Main.e_GME_Proto, e);
    }
    //S1-UPD
    public void SendS1Proto(User u, int protoID, S1ProtoBase proto)
    {
        S1ProtoHeader s1header = new S1ProtoHeader();
        s1header.protoID = (ushort)protoID;
        s1header.dataLen = (uint)proto.GetSize();

        ByteBuffer s1body = new ByteBuffer();
        proto.Pack(s1body);

        ToGateSvr_SendProtoEvent e = new ToGateSvr_SendProtoEvent();
        e.network_session = u.m_network_session;
        e.s1cheader = s1header;
        e.s1cbody = s1body;

        NewGameService.CurrInstance.PostEvent((int)e_GameEvent_Main.e_GME_Proto, e);
    }
    public void SendS1Proto(User u, int protoID, ushort bodyLen, ByteBuffer body, int ackType)
    {
        S1ProtoHeader s1header = new S1ProtoHeader();
        s1header.protoID = (ushort)protoID;
        s1header.dataLen = bodyLen;
        s1header.ackType = (byte)ackType;

        ByteBuffer s1body = body;

        ToGateSvr_SendProtoEvent e = new ToGateSvr_SendProtoEvent();
        e.network_session = u.m_network_session;
        e.s1cheader = s1header;
        e.s1cbody = s1body;
        NewGameService.CurrInstance.PostEvent((int)e_GameEvent_Main.e_GME_Proto, e);
    }

    #region user management
    public bool AddUser(User u)
    {
        if (IsUserExist(u.m_network_session))
            return false;

        m_allusers.Add(u.m_network_session, u);
        return true;
    }
    public bool RemoveUser(int network_session)
    {
        if (!IsUserExist(network_session))
            return false;

        return m_allusers.Remove(network_session);
    }
    public bool IsUserExist(int network_session)
    {
        return m_allusers.ContainsKey(network_session);
    }
    public User FindUser_ByNetworkSession(int network_session)
    {
        if (!IsUserExist(network_session))
            return null;

        return m_allusers[network_session];
    }
    public User FindUser_ByUID(ulong uid)
    {
        foreach(var uk in m_allusers)
        {
            if (uk.Value.m_data.m_uid == uid)
                return uk.Value;
        }
        return null;
    }
    public User FindUser_ByHash(long hash)
    {
        foreach (var uk in m_allusers)
        {
            if (uk.Value.m_data.m_mark == hash)
                return uk.Value;
        }
        return null;
    }
    public List<User> FindUser_ByAccount(string account)
    {
        List<User> result = new List<User>();
        foreach (var uk in m_allusers)
        {
            if (uk.Value.m_data.m_account == account)
                result.Add(uk.Value);
        }
        return result;
    }
    public List<User> FindUser_ByNickName(string nickname)
    {
        List<User> result = new List<User>();
        foreach (var uk in m_allusers)
        {
            if (uk.Value.m_data.m_nickname == nickname)
                result.Add(uk.Value);
        }
        return result;
    }
    public List<User> FindUser_ByLocation(e_Role_Location l)
    {
        List<User> result = new List<User>();
        foreach (var uk in m_allusers)
        {
            if (uk.Value.m_data.m_curr_location == l)
                result.Add(uk.Value);
        }
        return result;
    }

    void _KickUser(int network_session, bool notifyGateSvr)
    {
        try
        {
            bool isOK = false;
            User u = FindUser_ByNetworkSession(network_session);
            if (null == u)
                return;

            if (u.m_data.m_curr_location == e_Role_Location.ecl_Gate)
                isOK = GSGate.Instance.m_users.RemoveObject(network_session);
            else if (u.m_data.m_curr_location == e_Role_Location.ecl_Hall)
                isOK = GSHall.Instance.m_users.RemoveObject(network_session);
            else if (u.m_data.m_curr_location == e_Role_Location.ecl_Room)
                isOK = Room.CurrInstance.m_users.RemoveObject(network_session);
            else if (u.m_data.m_curr_location == e_Role_Location.ecl_Match)
                isOK = Match.CurrInstance.m_users.RemoveObject(network_session);

            if (isOK)
            {
                RemoveUser(network_session);

                if (notifyGateSvr)
                {
                    ToGateSvr_RemoveSessionEvent ev1 = new ToGateSvr_RemoveSessionEvent();
                    ev1.network_session = u.m_network_session;
                    NewGameService.CurrInstance.PostEvent((int)e_GameEvent_Main.e_GME_Proto, ev1);
                }
            }
        }
        catch (Exception ex)
        {
            string msg = string.Format("_KickUser exception {0}", ex.Message);
            Shell.LogError_Debug(LogType.Log_Other, 0, msg);
            Common._Trace(msg);
        }
    }

    public void KickUser(int network_session, bool notifyGateSvr = true, float delay = 0.0f)
    {
        if (!IsUserExist(network_session))
            return;

        if (delay > 0)
        {
            AddTimer(-1, delay, 1, (Func<int, long, int>)((timerID, callcount) =>
            {
                _KickUser(network_session, notifyGateSvr);

                return 1;
            }));
            return;
        }

        _KickUser(network_session, notifyGateSvr);
    }

    public void KickAllUser(bool notifyGateSvr)
    {
        int fk = 0;
        foreach (var kv in m_allusers)
        {
            var u = kv.Value;
            fk++;

            Instance.m_timer_mgr.AddTimer(-1, 0.01f * fk, 1, (Func<int, long, int>)((timerID, callcount) =>
            {
                Instance.KickUser(u.m_network_session, notifyGateSvr, 0.0f);

                return 1;
            }));
        }
    }
    #endregion

    void UpdateTimers()
    {
        m_timer_debug.Tick(NewGameService.CurrInstance.DeltaTime);
        if (m_timer_debug.isActive())
        {
            m_timer_debug.Reset(false);
            Trace.WriteLine(string.Format("GameSvr All User Count={0} [S0TCP:{1} S0UDP:{2}] [S1TCP:{3} S1UDP:{4}]", m_allusers.Count, NewGateMgr.Instance.Count_S0TCP(), NewGateMgr.Instance.Count_S0UDP(), NewGateMgr.Instance.Count_S1TCP(), NewGateMgr.Instance.Count_S1UDP()));
        }

        m_timer_mgr.Update();

        m_timeaxis.Tick(NewGameService.CurrInstance.DeltaTime);
    }

    void ProcessGMCommand()
    {
        while (true)
        {
            if (m_commands.Count == 0)
                break;

            ToGameSvr_GMCommandEvent c = m_commands.Dequeue();
            string k = c.command;

            Dictionary<string, string> p = new Dictionary<string, string>();
            foreach (var kv in c.pars1)
            {
                string key = HttpUtility.UrlDecode(kv.Key, System.Text.Encoding.UTF8);
                string value = HttpUtility.UrlDecode(kv.Value, System.Text.Encoding.UTF8);

                p.Remove(key);
                p.Add(key, value);
            }

            if (k.Contains("_test_"))
            {
            }
            else if (k.Contains("_set_wifi_info_"))
            {
                if (p.ContainsKey("name"))
                    Common.g_wifi_name = p["name"];

                if (p.ContainsKey("password"))
                    Common.g_wifi_password = p["password"];
            }
        }
    }

    public void AddTimer(int timerID, float delay, long callcount, Delegate callback)
    {
        m_timer_mgr.AddTimer(timerID, delay, callcount, callback);
    }

    public void AddTimer(int timerID, float delay, long callcount, TimerCallBack callback)
    {
        m_timer_mgr.AddTimer(timerID, delay, callcount, callback);
    }

    //event handle functions
    void ToGameSvr_OnRecvProto(ToGameSvr_RecvProtoEvent ev)
    {
        if (null == ev)
            return;

        if (m_allusers.ContainsKey(ev.network_session))
        {
            m_allusers[ev.network_session].EnqueuePacket(ev);
        }
        else
        {
            Shell.LogWarning_Debug(LogType.Log_Other, 0, string.Format("RecvProtoEvent No User Process evid:{0}  networksession:{1}",ev.id,ev.network_session));
            ev = null;
        }

        Common.g_recv_packets_count++;
    }
    void ToGameSvr_OnGMCommand(ToGameSvr_GMCommandEvent ev)
    {
        if (null == ev)
            return;

        if (ev.obj_name == "Global")
        {
            m_commands.Enqueue(ev);
        }
        else if (ev.obj_name == "Hall")
        {
            GSHall.Instance.m_commands.Enqueue(ev);
        }
        else if (ev.obj_name == "Room")
        {
            if (Room.CurrInstance != null)
                Room.CurrInstance.m_commands.Enqueue(ev);
        }
        else if (ev.obj_name == "Match")
        {
            bool enqueued = false;
            if (Room.CurrInstance != null)
            {
                Room.CurrInstance.m_commands.Enqueue(ev);
                enqueued = true;
            }
            if (Match.CurrInstance != null)
            {
                Match.CurrInstance.m_commands.Enqueue(ev);
                enqueued = true;
            }
            if (!enqueued && ev.responseTcs != null)
            {
                ev.responseTcs.TrySetResult("{\"error\":\"no room or match instance\"}");
            }
        }
        else
        {
            ev = null;
        }
    }
    void ToAll_OnExit(ToAll_Exit_Event ev)
    {
    }
}
