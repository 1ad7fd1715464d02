/// <summary>
/// Int-backed robot control commands, from None at 0 through SetPowerBuffer at 7.
/// </summary>
public enum RobotCtrlCmdType : int
{
    None,
    Find,
    ChassisPowerOff,
    GimbalPowerOff,
    ShootPowerOff,
    ReviveProgress,
    KickOffRobot,
    SetPowerBuffer
}
