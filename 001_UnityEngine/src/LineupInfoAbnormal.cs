/// <summary>
/// Int-backed set of six lineup error cases, numbered 0 through 5 in declaration order.
/// </summary>
public enum LineupInfoAbnormal : int
{
    teamNum,
    sessionNum,
    sameRedTeam,
    sameBlueTeam,
    errorRedName,
    errorBlueName
}
