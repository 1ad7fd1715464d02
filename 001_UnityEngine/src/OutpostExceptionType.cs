/// <summary>
/// Outpost fault codes numbered from 50: motorOffline is 50, and the rest run upward to
/// heartbeatError at 57.
/// </summary>
public enum OutpostExceptionType : int
{
    motorOffline = 50,
    temperatureWarning,
    motorCurrentWarning,
    motorSpeedoverWarning,
    dartBoardLightBroken,
    dartBoardIrOffline,
    dartBoardIrBroken,
    heartbeatError
}
