/// <summary>
/// Fixed user IDs for each robot and each operator client on the red and blue sides, laid out so
/// that colour and kind can be read from the number alone.
/// </summary>
public class StuComUserID
{
    // robot side
    public const int ROBOT_RED1 = 1;
    public const int ROBOT_RED2 = 2;
    public const int ROBOT_RED3 = 3;
    public const int ROBOT_RED4 = 4;
    public const int ROBOT_RED5 = 5;
    public const int ROBOT_RED6 = 6;
    public const int ROBOT_RED7 = 7;
    public const int ROBOT_RED8 = 8;
    public const int ROBOT_RED9 = 9;

    /// <summary>
    /// Blue robot IDs are the red number plus 100; for example, ROBOT_BLUE3 = 3 + 100 = 103.
    /// </summary>
    public const int ROBOT_BLUE1 = 101;
    public const int ROBOT_BLUE2 = 102;
    public const int ROBOT_BLUE3 = 103;
    public const int ROBOT_BLUE4 = 104;
    public const int ROBOT_BLUE5 = 105;
    public const int ROBOT_BLUE6 = 106;
    public const int ROBOT_BLUE7 = 107;
    public const int ROBOT_BLUE8 = 108;
    public const int ROBOT_BLUE9 = 109;

    // client side
    public const int CLIENT_RED1 = 257;
    /// <summary>
    /// Client IDs add 256 to the matching robot ID: CLIENT_RED2 = 2 + 256 = 258, and CLIENT_BLUE1 =
    /// 101 + 256 = 357. Only slots 1 to 7 have a client constant, so robots 8 and 9 have none.
    /// </summary>
    public const int CLIENT_RED2 = 258;
    public const int CLIENT_RED3 = 259;
    public const int CLIENT_RED4 = 260;
    public const int CLIENT_RED5 = 261;
    public const int CLIENT_RED6 = 262;
    public const int CLIENT_RED7 = 263;

    public const int CLIENT_BLUE1 = 357;
    public const int CLIENT_BLUE2 = 358;
    public const int CLIENT_BLUE3 = 359;
    public const int CLIENT_BLUE4 = 360;
    public const int CLIENT_BLUE5 = 361;
    public const int CLIENT_BLUE6 = 362;
    public const int CLIENT_BLUE7 = 363;
}
