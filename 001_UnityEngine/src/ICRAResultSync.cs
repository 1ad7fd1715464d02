using System.Runtime.InteropServices;

/// <summary>
/// 推送内容
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ICRAResultSync
{
    /// <summary>
    /// 队名
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string teamName;

    /// <summary>
    /// (0:红 1:蓝）
    /// </summary>
    public int round;

    /// <summary>
    /// 蓝方队伍承受总血量
    /// </summary>
    public int blueTeamDamage;

    /// <summary>
    /// 比赛剩余时间
    /// </summary>
    public int gameLeftTime;

    /// <summary>
    /// 红方队伍承受总血量
    /// </summary>
    public int redTeamDamage;

    /// <summary>
    /// 比赛在线确认总数
    /// </summary>
    public int attendRobotNumber;

    public float score;
}
