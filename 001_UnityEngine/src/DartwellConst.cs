/*
 * Declares an exception-type enum and four packed wire records: a name-carrying acknowledgement, a
 * one-byte request, a one-byte heartbeat and a 32-bit time acknowledgement.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Its 21 members run implicitly from Offline = 0 to errorCamerasFrameRate = 20, so inserting a
/// member renumbers every later one.
/// </summary>
public enum DartwellExceptionType
{
    Offline,
    errorEmergencyStop,
    errorMotorBroken,
    errorMotorOverHeat,
    errorFacingObstacle,
    errorOpenOverTime,
    errorCloseOverTime,
    errorBrakeConstNo,
    errorBrakeConstYes,
    errorGateSensorUp,
    errorGateSensorDown,
    errorGateSensorBoth,
    errorBaseBoardSensor,
    errorFloorStatus,
    errorCamerasTimeStam,
    errorCamerasOfline,
    errorCamerasMark,
    errorCamerasWork,
    errorCamerasOverHeat,
    errorCamersaNoFrame,
    errorCamerasFrameRate,
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct EnvDevicesDescripeAck
{
    /// <summary>
    /// The struct's size follows the marshalled layout of RobotDynamicUIStr.
    /// </summary>
    public RobotDynamicUIStr name;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct EnvDevicesDescripeReq
{
    public byte res;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Env_Heart_Beat
{
    public byte status;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Env_Heart_Beat_Ack
{
    public UInt32 time;
}
