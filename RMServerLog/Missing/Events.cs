// Events of the log window and the loop that hands them to the window's thread.
using System;
using System.Collections.Generic;
using DotNetty.Transport.Channels;

namespace RMServerLog
{
    /// <summary>
    /// Ids of the window's own events; RecvProtoEvent uses the proto id as its id instead, so these
    /// share one key space with proto ids in EventLoop.
    /// </summary>
    public enum GameEventDef
    {
        UDPConnectEvent = 1,
        DisplayLogDataChanged = 2,
    }

    public class BaseEvent
    {
        public readonly int id;

        public BaseEvent(int _id)
        {
            id = _id;
        }
    }

    // A message from the server: id is its proto id, proto the message read from the datagram.
    public class RecvProtoEvent : BaseEvent
    {
        public ProtoClientHeader header;
        public object proto;

        public RecvProtoEvent(int _protoid) : base(_protoid)
        {
        }
    }

    public class UDPConnectEvent : BaseEvent
    {
        public IChannel channel;

        public UDPConnectEvent(IChannel _channel) : base((int)GameEventDef.UDPConnectEvent)
        {
            channel = _channel;
        }
    }

    public class DisplayLogDataChangedEvent : BaseEvent
    {
        public DisplayLogDataChangedEvent() : base((int)GameEventDef.DisplayLogDataChanged)
        {
        }
    }

    public class EventLoop
    {
        private readonly object m_lock = new object();
        private readonly Dictionary<int, Delegate> m_funs = new Dictionary<int, Delegate>();
        private readonly Queue<BaseEvent> m_events = new Queue<BaseEvent>();

        public void AddEvent(int id, Delegate del)
        {
            lock (m_lock)
            {
                // Combine turns several handlers for one id into a multicast delegate: all run in
                // the order added, and one handler added twice runs twice.
                m_funs[id] = m_funs.TryGetValue(id, out Delegate old) ? Delegate.Combine(old, del) : del;
            }
        }

        /// <summary>
        /// Only queues, under the lock, so any thread may post; nothing runs until RunInMainThread
        /// is called.
        /// </summary>
        public void PostEvent(BaseEvent ev)
        {
            lock (m_lock)
            {
                m_events.Enqueue(ev);
            }
        }

        // Called on the window's thread: runs the handlers of every queued event.
        public void RunInMainThread()
        {
            while (true)
            {
                BaseEvent ev;
                Delegate del;
                // One event is taken under the lock and its handler run outside it, so other
                // threads can keep posting meanwhile, and events posted by a handler are handled
                // in this same call.
                lock (m_lock)
                {
                    if (m_events.Count == 0)
                        return;
                    ev = m_events.Dequeue();
                    // An event whose id has no handler is dropped.
                    m_funs.TryGetValue(ev.id, out del);
                }
                try
                {
                    // Handlers must take one parameter the event can be passed as, or
                    // DynamicInvoke throws; a throwing handler is logged and the loop goes on with
                    // the next event.
                    del?.DynamicInvoke(ev);
                }
                catch (Exception e)
                {
                    Shell.LogError(e.ToString());
                }
            }
        }
    }

    public class MainThreadMsgCenter
    {
        public static readonly MainThreadMsgCenter Instance = new MainThreadMsgCenter();

        public readonly EventLoop m_loop = new EventLoop();
    }

    public interface INotifier
    {
        void AddEvent(int id, Delegate del);
    }

    // Registers the window's handlers on the window-thread loop.
    public class Notifier : INotifier
    {
        public void AddEvent(int id, Delegate del)
        {
            MainThreadMsgCenter.Instance.m_loop.AddEvent(id, del);
        }
    }
}
