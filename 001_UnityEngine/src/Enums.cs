/// <summary>
/// Named integer codes for device light effects, device control commands, bullet types, and fault
/// or exception kinds.
/// </summary>
public enum BASEDEVICE_LIGHTEFFECT
{
    /// <summary>
    /// Invalid is 0, so a zeroed field or default(BASEDEVICE_LIGHTEFFECT) reads as Invalid.
    /// </summary>
    Invalid = 0,
    Normal = 1,
    TurnLightON = 2,
    QuickFlashingLight = 3,
    White = 4,
}
public enum BASEROBOTDEVCTRL
{
    SELFCHECK = 0,
    OPEN = 1,
    CLOSE = 2,
}
public enum BLOCKHOUSE_LIGHTEFFECT
{
    Invalid = 0,
    Yellow_Breathe = 1,
    Red = 2,
    Blue = 3,
    White = 4,
    Yellow = 5,
}
public enum BULLET_TYPE
{
    /// <summary>
    /// Values start at 1, so default(BULLET_TYPE), which is 0, matches no named member.
    /// </summary>
    NORMAL = 1,
    GOLFBALL = 2,
    STRIKE = 3,
}
public enum BaseExceptionType
{
    /// <summary>
    /// Motor codes come in blocks of five per motor, always in the order offline, overheat, current
    /// warning, over-speed, over-stall; for example, twoMotorOverheat is 50 + 5 + 1 = 56.
    /// </summary>
    oneMotorOffline = 50,
    oneMotorOverheat = 51,
    oneMotorCurrentWarning = 52,
    oneMotorOverSpeed = 53,
    oneMotorOverStall = 54,
    twoMotorOffline = 55,
    twoMotorOverheat = 56,
    twoMotorCurrentWarning = 57,
    twoMotorOverSpeed = 58,
    twoMotorOverStall = 59,
    threeMotorOffline = 60,
    threeMotorOverheat = 61,
    threeMotorCurrentWarning = 62,
    threeMotorOverSpeed = 63,
    threeMotorOverStall = 64,
    baseShellOpenTimeout = 65,
    baseShellCloseTimeout = 66,
    /// <summary>
    /// The dartboard block starts at 67 with the same five kinds, then adds dartboard-specific
    /// codes up to 76.
    /// </summary>
    dartBoardMotoOffline = 67,
    dartBoardMotorOverheat = 68,
    dartBoardMotorCurrentWarning = 69,
    dartBoardMotorOverSpeed = 70,
    dartBoardMotorOverStall = 71,
    dartBoardMoveTimeout = 72,
    dartBoardIrOffline = 73,
    dartBoardIrBroken = 74,
    dartBoardLightBroken = 75,
    dartboardMotorInternalError = 76,
    currentAbnormality = 77,
    heartBeatLossRateError = 78
}
public enum BigbulletDection
{
    BigbulletDectionItem = 0
}
public enum BroadcasteExceptionType
{
    Offline = 0,
    IOffLine = 1,
    InformationWaveCloseInGame = 2,
    InterferingCloseInGame = 3,
    InformationWaveError = 4,
    InterferingWaveError = 5,
    SDROffline = 6
}
public enum CapAbnormalityType
{
    check = 0,
    realTime = 1
}
public enum ClientMalfunction
{
    subpprocess_error = 0
}
