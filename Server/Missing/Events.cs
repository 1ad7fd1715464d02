/*
 * Each class is the payload of one event between services: its constructor hands BaseEvent the id
 * under which a handler is registered with AddEvent, for example 10005 by NewGateService.Init,
 * 10004 and 10010 by GSGate.Init and 10009 by NewLogService.Init. The sender fills the public
 * fields and posts the object with PostEvent to a service id, and that service's loop invokes the
 * handler with it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

// Event ids and service ids of the server's events; PostEvent's first argument is the id of the service that gets the event.
public enum e_GameEvent_Main { e_GME_Proto = 0, e_GME_Exit = 10001 }
public enum e_GameEvent_Sub { eGE_S2G_Proto = 10002 }
public enum e_GameEvent_GM { e_GM_Command = 10003 }
/// <summary>
/// Both members are 1, which is the game service's id in ServiceManager, so posting to either one
/// reaches the game service.
/// </summary>
public enum EventCategory { EventCategory_GM = 1, BoardClientMsg = 1 }
public enum ErrorResult { OK = 0 }

public class ToGameSvr_AddSessionEvent : BaseEvent
{
    public int network_session;
    public ToGameSvr_AddSessionEvent() : base(10004) { }
}

public class ToGameSvr_RemoveSessionEvent : BaseEvent
{
    public int network_session;
    public ToGameSvr_RemoveSessionEvent() : base(10010) { }
}

/// <summary>
/// data is one whole TCP frame as cut by ClientHandler, header included, or one whole datagram.
/// </summary>
public class ToGameSvr_RecvProtoEvent : BaseEvent
{
    public int network_session;
    public byte[] data;
    public ToGameSvr_RecvProtoEvent() : base((int)e_GameEvent_Sub.eGE_S2G_Proto) { }
}

public class ToGameSvr_GMCommandEvent : BaseEvent
{
    public string svr_name;
    public string obj_name;
    public string command;
    public string pars0;
    public Dictionary<string, string> pars1;
    public string requestId;
    public TaskCompletionSource<string> responseTcs;
    public ToGameSvr_GMCommandEvent() : base((int)e_GameEvent_GM.e_GM_Command) { }
}

public class ToAll_Exit_Event : BaseEvent
{
    public ToAll_Exit_Event() : base((int)e_GameEvent_Main.e_GME_Exit) { }
}

/// <summary>
/// OnSendProto takes the S1 fields whenever s1cheader is set and the S0 ones otherwise; s0cbody may
/// be a byte array, sent as it is, or a struct to marshal.
/// </summary>
public class ToGateSvr_SendProtoEvent : BaseEvent
{
    public int network_session;
    public ProtoClientHeader s0cheader;
    public object s0cbody;
    public byte s0cbodyflag;
    public S1ProtoHeader s1cheader;
    public ByteBuffer s1cbody;
    public ToGateSvr_SendProtoEvent() : base(10005) { }
}

public class ToGateSvr_RemoveSessionEvent : BaseEvent
{
    public int network_session;
    public ToGateSvr_RemoveSessionEvent() : base(10006) { }
}

/// <summary>
/// Dropped by the gate while NewGateMgr has no networking handler, as is the set event below.
/// </summary>
public class ToGateSvr_RedisPublishEvent : BaseEvent
{
    public string channel_name;
    public string data;
    public ToGateSvr_RedisPublishEvent() : base(10007) { }
}

public class ToGateSvr_RedisSetEvent : BaseEvent
{
    public string key;
    public string val;
    public ToGateSvr_RedisSetEvent() : base(10008) { }
}

// Script events keep the ids GSScriptMgr listens on (10014..10018).
public class ToScript_CreatePlayer_Event : BaseEvent
{
    public User user;
    public ToScript_CreatePlayer_Event() : base(10014) { }
}

public class ToScript_HeartBeat_Event : BaseEvent
{
    public User user;
    public ToScript_HeartBeat_Event() : base(10015) { }
}

public class ToScript_GMCommand_Event : BaseEvent
{
    public string command;
    public string pars;
    public string requestId;
    public ToScript_GMCommand_Event() : base(10016) { }
}

public class ToScript_ReLogin_Event : BaseEvent
{
    public User user;
    public ToScript_ReLogin_Event() : base(10017) { }
}

public class ToScript_Common_Event : BaseEvent
{
    public int script_event_id;
    public object pars;
    public ToScript_Common_Event() : base(10018) { }
}
