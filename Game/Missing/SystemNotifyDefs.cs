// Value sets SystemNotify reads from the server's marquee tokens and S1BattleProto2023ClientSubProcessStatus.
public static class USER_STATUS
{
    public const int LOG_SUCCESSFUL = 1; // clientStatus 1 = online, as the other panels' checks
}

// Team in a marquee token: 0 red, as the panels' teamid == 0 checks.
public enum TEAM_TYPE
{
    RED_TEAM,
}

// Sub-process type in the S0_SubprocessRestart token; values not given by any file.
public enum SUBPROCESS_TYPE
{
    GuardProcess,
    YCProcess,
    MarkerProcess,
    RCProcess,
    VideoProcess,
}

// RCStatus/YCStatus/MarkerStatus/VideoStatus; value not given by any file.
public enum SUBPROCESS_STATUS_TYPE
{
    RESTART = 1,
}
