/// <summary>
/// Int-backed identifiers for server UI popups, from ServerUIExit at 0 through
/// ServerUISoftwareUnavailable at 7.
/// </summary>
public enum PopID : int
{
    ServerUIExit,
    ServerUIServeError,
    ServerUIValidate,
    ServerUIRobotPanel,
    ServerUIClearNotify,
    ServerUIGameEngineNeedUpdate,
    ServerUIJudgeSystemNeedUpdate,
    ServerUISoftwareUnavailable
}
