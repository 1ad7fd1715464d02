/// <summary>
/// Integer robot user IDs: red robots are 1–11, and blue ones use the same numbers plus 100. The
/// role constants alias numbered ones, e.g. ROBOT_REDAIRPLANE and ROBOT_RED6 are both 6, and
/// ROBOT_BLUEOUTPOST and ROBOT_BLUE11 are both 111, so a switch cannot list both names. The MAX
/// values 12 and 112 are one past each numbered range, while 99, 199 and 200 are wider bounds
/// matching the 1–99 and 101–199 team ranges used in Utility.
/// </summary>
public class RobotUserID
{
    public const int ROBOT0 = 0;
    public const int ROBOT_RED1 = 1;
    public const int ROBOT_RED2 = 2;
    public const int ROBOT_RED3 = 3;
    public const int ROBOT_RED4 = 4;
    public const int ROBOT_RED5 = 5;
    public const int ROBOT_RED6 = 6;
    public const int ROBOT_RED7 = 7;
    public const int ROBOT_RED8 = 8;
    public const int ROBOT_RED9 = 9;
    public const int ROBOT_RED10 = 10;
    public const int ROBOT_RED11 = 11;
    public const int ROBOT_REDMAX = 12;
    public const int ROBOT_REDAIRPLANE = 6;
    public const int ROBOT_REDGUARD = 7;
    public const int ROBOT_REDLAUNCH = 8;
    public const int ROBOT_REDRADAR = 9;
    public const int ROBOT_REDBASE = 10;
    public const int ROBOT_REDOUTPOST = 11;
    public const int ROBOT_REDALLMAX = 99;

    public const int ROBOT_BLUE1 = 101;
    public const int ROBOT_BLUE2 = 102;
    public const int ROBOT_BLUE3 = 103;
    public const int ROBOT_BLUE4 = 104;
    public const int ROBOT_BLUE5 = 105;
    public const int ROBOT_BLUE6 = 106;
    public const int ROBOT_BLUE7 = 107;
    public const int ROBOT_BLUE8 = 108;
    public const int ROBOT_BLUE9 = 109;
    public const int ROBOT_BLUE10 = 110;
    public const int ROBOT_BLUE11 = 111;
    public const int ROBOT_BLUEMAX = 112;
    public const int ROBOT_BLUEAIRPLANE = 106;
    public const int ROBOT_BLUEGUARD = 107;
    public const int ROBOT_BLUELAUNCH = 108;
    public const int ROBOT_BLUERADAR = 109;
    public const int ROBOT_BLUEBASE = 110;
    public const int ROBOT_BLUEOUTPOST = 111;
    public const int ROBOT_BLUEALLMAX = 199;

    public const int ROBOT_MAX = 200;
}
