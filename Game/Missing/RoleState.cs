// A changed attribute of a role, as Role.SetVal/AddVal record it: the role, the values and the attribute.
public class BroadcastAttrChange<TRole, TVal, TOld, TAttr>
{
    public TRole role; public TVal val; public TOld old_val; public TAttr attr;

    public BroadcastAttrChange(TRole role, TVal val, TOld old_val, TAttr attr)
    {
        this.role = role; this.val = val; this.old_val = old_val; this.attr = attr;
    }
}

public class BroadcastAttrChange<TRole, TVal, TNew, TOld, TAttr, TLimit>
{
    public TRole role; public TVal val; public TNew new_val; public TOld old_val; public TAttr attr; public TLimit haveLimit;

    public BroadcastAttrChange(TRole role, TVal val, TNew new_val, TOld old_val, TAttr attr, TLimit haveLimit)
    {
        this.role = role; this.val = val; this.new_val = new_val; this.old_val = old_val; this.attr = attr; this.haveLimit = haveLimit;
    }
}

// A role's self-check readiness before a match (Role.m_ready_state); a role starts out iInited.
public enum eSelfCheckState
{
    iInited,
}
