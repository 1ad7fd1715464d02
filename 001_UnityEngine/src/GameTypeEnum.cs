/// <summary>
/// 比赛形式
/// </summary>
public enum GameStyle
{
    /// <summary>
    /// RealGame is 0 and SimulatorGame is 1, both implicit.
    /// </summary>
    RealGame,
    SimulatorGame,
}

/// <summary>
/// 赛事类型
/// </summary>
public enum GameTypeEnum
{
    /// <summary>
    /// Implicit values run from RMUC = 0 to RMUCJLS = 10; inserting a member shifts every later
    /// value.
    /// </summary>
    RMUC,
    MELMETOR3V3,
    MELMETOR1V1,
    MELMETOR1V1SAPPER,
    RMUCSTUDENT,
    MELMETOR3V3STUDENT,
    MELMETOR1V1STUDENT,
    MELMETOR1V1SAPPERSTUDENT,
    RMUCCHECKIN,
    RMULCHECKIN,
    RMUCJLS,
}

/// <summary>
/// 赛事版本
/// </summary>
public enum GameTypeVersionEnum
{
    CompetitionVersion,
    StudentVersion,
    CheckVersion,
}
