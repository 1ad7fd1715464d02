using UnityEngine;

// App.progress at which ExceptionUC checks capacitors; value not given by any file.
public static class AppProgress
{
    public const int AppWaitRobotcheckIn = 1;
}

// Type token of the S0_AssembleAchievementNotify marquee; value not given by any file.
public enum e_assemble_achievement_type
{
    AssembleAchievementWarning = 1,
}

// Dart launcher widget of a robot group (ServerUI/Launch); it keeps the team and robot it shows.
public class Launch : MonoBehaviour
{
    private int m_teamId;
    private int m_robotId;

    public void Init(int teamId, int robotId)
    {
        m_teamId = teamId;
        m_robotId = robotId;
    }
}

// Radar widget of a robot group (ServerUI/Radar); it keeps the team and robot it shows.
public class Radar : MonoBehaviour
{
    private int m_teamId;
    private int m_robotId;

    public void Init(int teamId, int robotId)
    {
        m_teamId = teamId;
        m_robotId = robotId;
    }
}

// App.progress of the battle in the MELMETOR panels: 5, where RobotPanelPerformanceSet checks progress != 5 in the same place.
public static class CustomGameManager
{
    public static class CustomProgress
    {
        public const int Game = 5;
    }
}
