/*
 * Holds per-player state that NewGameMgr searches by uid, mark, account, nickname and current
 * location, and uses to pick the gate, hall, room or match a kicked player is removed from.
 */
using System;

public class RoleData
{
    public long m_login_time = -1;
    /// <summary>
    /// Compared against the hash passed to NewGameMgr.FindUser_ByHash.
    /// </summary>
    public long m_mark;
    //login
    public String m_account;
    //nickname & pw
    public String m_nickname;
    public String m_password;
    //friend
    public ulong m_uid;
    public uint m_tid;

    //current location
    public e_Role_Location m_curr_location;
    //last location
    public e_Role_Location m_last_location;
    //will location
    public e_Role_Location m_will_location;

    public bool m_bKick;
    //-1:no team  x1:usable   x2:team index
    //上两个字段会有重复状态值:team_id==-1&&seat_index==-1
    public sbyte m_team_id = -1;
    public sbyte m_seat_index = -1;
    public int m_ready_state = (int)e_Room_Role_ReadyState.ReadyState_NoBody;

    public RoleData() { }
}
