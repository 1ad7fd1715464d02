// Small value sets the client's panels name: match model, how a result number is shown, camp index.
public enum GameModelEnum
{
    SchoolGame = 1, // the model MatchConfig loads; StartPage/SplashPage then pick the student game types
}

public static class DecimalType
{
    public const int INT = 0;  // MiddleBloodCompared shows the number
    public const int TIME = 1; // MiddleBloodCompared shows it as a time
}

public enum CAMP
{
    Red, // index of App.Team, as UserIDConvertor.Team
    Blue,
}

// Pause buttons' ids in OperationPanel, as MoreOperationPanel passes them: red 0, blue 1, official 2.
public enum ATTACKSIDE
{
    RED,
    BLUE,
}

public enum PAUSEMAXSEC
{
    FIVE = 2,
}
