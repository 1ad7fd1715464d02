using System;
using System.Collections.Generic;
using System.Threading;

// A service: its event loop (events posted to it by service id) and the objects it ticks; RunUpdateLoop is its thread's loop.
public abstract class BaseService
{
    public EventLoop m_eventLoop = new EventLoop();
    public UpdateLoop m_updateLoop = new UpdateLoop();
    protected float deltaTime;
    public float DeltaTime { get { return deltaTime; } }

    public virtual void Init() { }
    protected virtual void Awake() { }
    protected virtual void Start() { }
    public abstract void OnCloseService();
    // The gate's and the log service's loop: their events, one at a time; the game service has its own.
    public virtual void RunUpdateLoop()
    {
        while (true)
        {
            BaseEvent ev = m_eventLoop.GetEvent();
            if (ev == null)
                Thread.Sleep(1);
            else
                m_eventLoop.ProcessEvent(ev);
        }
    }

    public void AddEvent(int id, Delegate del, bool combine)
    {
        if (!combine)
            m_eventLoop.RemoveAllEvent(id);
        m_eventLoop.AddEvent(id, del);
    }

    // svrID picks the service that gets the event (ServiceManager ids)
    public void PostEvent(int svrID, BaseEvent ev)
    {
        ServiceManager.GetService(svrID)?.m_eventLoop.PostEvent(ev);
    }

    // the event is handled before those already waiting
    public void PostEventAtHead(int svrID, BaseEvent ev)
    {
        ServiceManager.GetService(svrID)?.m_eventLoop.PostEventAtHead(ev);
    }
}

// Services by id: 0 gate, 1 game, 2 log.
public static class ServiceManager
{
    static readonly Dictionary<int, BaseService> s_services = new Dictionary<int, BaseService>();

    public static void AddService(int svrID, BaseService svc) { s_services[svrID] = svc; }

    public static BaseService GetService(int svrID)
    {
        BaseService svc;
        return s_services.TryGetValue(svrID, out svc) ? svc : null;
    }
}

// Objects a service ticks: each is started on its first tick, then updated every tick.
public class UpdateLoop
{
    readonly List<NewGameServiceObject> m_objects = new List<NewGameServiceObject>();
    readonly HashSet<NewGameServiceObject> m_started = new HashSet<NewGameServiceObject>();

    public void Add(NewGameServiceObject obj) { m_objects.Add(obj); }

    public void Update()
    {
        foreach (var obj in m_objects.ToArray())
        {
            if (m_started.Add(obj))
                obj.Start();
            obj.Update();
        }
    }
}

// Logic object of the game service: made while the service stands, it is ticked by the service's update loop.
public class NewGameServiceObject
{
    public NewGameServiceObject()
    {
        NewGameService.CurrInstance?.m_updateLoop.Add(this);
    }

    public virtual void Start() { }
    public virtual void Update() { }
}

// A game object with a life: Init, Update each tick, Release.
public abstract class BaseObject
{
    public abstract void Init();
    public abstract void Release();
    public abstract void Update();
}
