/// <summary>
/// Counts 22 and 12 match FirstSync's fixed robot and client arrays.
/// </summary>
public static class DataManager
{
    public const int TOTAL_ROBOT_NUM = 22;
    public const int TOTAL_CLIENT_NUM = 12;
};
