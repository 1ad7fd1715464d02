/*
 * Events derive from BaseEvent and carry a numeric id. EventLoop keeps one multicast delegate per
 * id and a bounded FIFO queue of pending events. Producers call PostEvent, and a consumer takes
 * events with GetEvent and hands each to ProcessEvent, which runs every handler for that id and
 * then the event's SendRedisEvent. Handlers and the queue have separate locks, and handlers run
 * outside both, so they may post events or change registrations.
 */
using System;
using System.Collections.Generic;

public class SendProtoEvent : BaseEvent
{
	public int protoID;
	public S1ProtoBase proto;

	public SendProtoEvent() : base(0)
	{
	}
}

public class RecvProtoEvent : BaseEvent
{
	public S1ProtoHeader header;
	public byte[] body;

	/// <summary>
	/// The id comes from the caller, unlike the other events, so the event goes to whatever
	/// handlers are registered under that number.
	/// </summary>
	public RecvProtoEvent(int _protoid) : base(_protoid)
	{
	}
}

public class ParseProtoEvent : BaseEvent
{
	public S1ProtoHeader header;
	public S1ProtoBase body;

	public ParseProtoEvent() : base(2)
	{
	}
}

public class StartRecordVideoEvent : BaseEvent
{
	public string filename;

	public StartRecordVideoEvent(string _filename) : base(3)
	{
		filename = _filename;
	}
}

public class StopRecordVideoEvent : BaseEvent
{
	public StopRecordVideoEvent() : base(4)
	{
	}
}

public class ConnectSuccessEvent : BaseEvent
{
	public ConnectSuccessEvent() : base(5)
	{
	}
}

public class CloseConnectEvent : BaseEvent
{
	public CloseConnectEvent() : base(6)
	{
	}
}

public class DisConnectSuccessEvent : BaseEvent
{
	public DisConnectSuccessEvent() : base(7)
	{
	}
}

public class UpateTeamLogoEvent : BaseEvent
{
	public UpateTeamLogoEvent() : base(8)
	{
	}
}

public class GameProgressNotify : BaseEvent
{
	public int curProgress;

	public bool isPause;

	public GameProgressNotify() : base(9)
	{
	}
}

public class UIBuffChangeEvent : BaseEvent
{
	public int robotid;

	public int op;

	public BuffData buffdata;

	/// <summary>
	/// Holds the same 10 that is passed to the base id.
	/// </summary>
	public readonly int protoid = 10;

	public UIBuffChangeEvent() : base(10)
	{
	}

	public UIBuffChangeEvent(BuffData _buffdata) : base(10)
	{
		buffdata = _buffdata;
	}
}

public class ExceptionRecorcdUpdateEvent : BaseEvent
{
	public ExceptionRecorcdUpdateEvent() : base(11)
	{
	}

}

public class BaseEvent
{
	public readonly int id;

	public readonly int userid;

	public BaseEvent(int _id)
	{
		id = _id;
	}

	public BaseEvent(int _id, int _userid) : this(_id)
	{
		userid = _userid;
	}

	/// <summary>
	/// Runs after the handlers in ProcessEvent, and the base version does nothing.
	/// </summary>
	public virtual void SendRedisEvent()
	{
	}
}

public class EventLoop
{
	public const int MAX_QUE_EVENT_NUM = 5120;

	public int m_SvrID = 0;

	private object m_fun_lock = new object();

	private object m_event_lock = new object();

	private Dictionary<int, Delegate> m_funs = new Dictionary<int, Delegate>();

	public Queue<BaseEvent> m_events = new Queue<BaseEvent>(5120);

	/// <summary>
	/// Handlers for one id are chained with Delegate.Combine, which throws ArgumentException if the
	/// delegate types differ. Adding the same handler twice makes it run twice.
	/// </summary>
	public void AddEvent(int id, Delegate del)
	{
		lock (m_fun_lock)
		{
			if (!m_funs.ContainsKey(id))
			{
				m_funs.Add(id, del);
			}
			else
			{
				m_funs[id] = Delegate.Combine(m_funs[id], del);
			}
		}
	}

	/// <summary>
	/// Removing the last handler leaves the id mapped to null, which ProcessEvent skips.
	/// </summary>
	public void RemoveEvent(int id, Delegate del)
	{
		lock (m_fun_lock)
		{
			if (m_funs.ContainsKey(id))
			{
				m_funs[id] = Delegate.Remove(m_funs[id], del);
			}
		}
	}

	public void RemoveAllEvent(int id)
	{
		lock (m_fun_lock)
		{
			if (m_funs.ContainsKey(id))
			{
				m_funs[id] = null;
				m_funs.Remove(id);
			}
		}
	}

	/// <summary>
	/// When the queue holds 5120 events, the oldest are discarded until there is room, and about
	/// half of the discards are logged at random.
	/// </summary>
	public void PostEvent(BaseEvent ev)
	{
		lock (m_event_lock)
		{
			while (m_events.Count >= 5120)
			{
				BaseEvent e = GetEvent();
				if (new System.Random().Next(2) == 0)
				{
					Debuger.Error(DebugLogEnum.COMMON, "SvrID={0} EventOld={1} EventNew={2} Queue is Full", m_SvrID, e.ToString(), ev.ToString());
				}
			}
			m_events.Enqueue(ev);
		}
	}

	/// <summary>
	/// Puts ev first by rebuilding the whole queue. This path has no size cap, so the queue can
	/// grow past 5120.
	/// </summary>
	public void PostEventAtHead(BaseEvent ev)
	{
		lock (m_event_lock)
		{
			BaseEvent[] waiting = m_events.ToArray();
			m_events.Clear();
			m_events.Enqueue(ev);
			foreach (BaseEvent e in waiting)
			{
				m_events.Enqueue(e);
			}
		}
	}

	public BaseEvent GetEvent()
	{
		lock (m_event_lock)
		{
			if (m_events.Count > 0)
			{
				return m_events.Dequeue();
			}
			return null;
		}
	}

	public int GetEventCount()
	{
		lock (m_event_lock)
		{
			return m_events.Count;
		}
	}

	/// <summary>
	/// The delegate is read under the lock and invoked after it is released. A handler exception
	/// escapes DynamicInvoke as TargetInvocationException and skips SendRedisEvent, and an id with
	/// no handlers also skips it.
	/// </summary>
	public void ProcessEvent(BaseEvent ev)
	{
		Delegate @delegate = null;
		lock (m_fun_lock)
		{
			if (ev == null)
			{
				return;
			}
			try
			{
				if (m_funs.ContainsKey(ev.id))
				{
					@delegate = m_funs[ev.id];
				}
			}
			catch (Exception ex)
			{
				Debuger.Error(DebugLogEnum.COMMON, "事件ID : " + ev.id);
				Debuger.Warning(DebugLogEnum.COMMON, ex.Message);
				return;
			}
		}
		if (@delegate != null)
		{
			@delegate.DynamicInvoke(ev);
			ev.SendRedisEvent();
		}
	}

	/// <summary>
	/// Includes ids whose handler chain became null through RemoveEvent.
	/// </summary>
	public int[] GetAllDelegates()
	{
		lock (m_fun_lock)
		{
			List<int> list = new List<int>();
			foreach (KeyValuePair<int, Delegate> m_fun in m_funs)
			{
				list.Add(m_fun.Key);
			}
			return list.ToArray();
		}
	}

	/// <summary>
	/// Counts the queued events per id and logs each id whose count reaches threshold.
	/// </summary>
	public Dictionary<int, int> Dump(int threshold = 100)
	{
		lock (m_event_lock)
		{
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			foreach (BaseEvent item in m_events)
			{
				if (!dictionary.ContainsKey(item.id))
				{
					dictionary.Add(item.id, 0);
				}
				dictionary[item.id]++;
			}
			foreach (KeyValuePair<int, int> item2 in dictionary)
			{
				if (item2.Value >= threshold)
				{
					Debuger.Warning(DebugLogEnum.COMMON, "SvrID:{0} eventid:{1}\t\tcount:{2}", m_SvrID, item2.Key, item2.Value);
				}
			}
			return dictionary;
		}
	}
}
