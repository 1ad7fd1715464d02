/// <summary>
/// Base for players: each Update first processes queued packets, then timers. The default queue
/// methods here store nothing and return OK or null, so a subclass must override them to hold
/// packets.
/// </summary>
public abstract class Role : BaseObject
{
    public RoleData m_data = new RoleData();

    public Role() { }

    //function
    public override void Init() { }

    public override void Release() { }

    public override void Update()
    {
        ProcessPacket();

        UpdateTimers();
    }

    public virtual int EnqueuePacket(object packet) { return (int)ErrorResult.OK; }
    public virtual object DequeuePacket() { return null; }
    public virtual void ClearCachePacket() { }

    protected virtual void ProcessPacket() { }

    protected virtual void UpdateTimers() { }
}
