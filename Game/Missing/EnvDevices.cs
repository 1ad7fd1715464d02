using UnityEngine;

// Device items and panels EnvDeviceControlPanel adds to its prefabs; callers only set the team (0 red, 1 blue), which each keeps,
// and open the rune panel.
public class BaseControl : MonoBehaviour
{
    private int teamId = -1;

    public void Init(int team_id)
    {
        teamId = team_id;
    }
}

public class Dartwell : MonoBehaviour
{
    private int teamId = -1;

    public void Init(int team_id)
    {
        teamId = team_id;
    }
}

public class DartwellPanel : MonoBehaviour
{
    private int teamId = -1;

    public void Init(int team_id)
    {
        teamId = team_id;
    }
}

public class EnvTechCore : MonoBehaviour
{
    private int teamId = -1;

    public void Init(int team_id)
    {
        teamId = team_id;
    }
}

// One rune panel serves both teams; Init has nothing to set.
public class EnvRunePanel : MonoBehaviour
{
    public void Init()
    {
    }

    // Asks the judge server for the rune armors' life, as RuneControlItem does when the rune logs in.
    public void QueryRuneArmor()
    {
        Utility.JudgeSendGMOrder("-runearmorlife");
    }
}

// Tech core commands EnvTechCorePanel sends with -techcoreadminctrl. Names shared with TechCoreCommand take its
// values; the others are not given by any file and follow after TechCoreCommand's last (8).
public enum Techcore2026Command
{
    StartExchange = 1,
    EmergencyStop = 5,
    StopRecover = 6,
    WholeSelfCheck = 9,
    DockingReset,
    WholeReset,
    RemoveUnit,
    CloseMagnet,
}
