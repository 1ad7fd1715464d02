/*
 * Five enums for flycat state, command, control type, error level and exception log type, each
 * numbered implicitly from 0.
 */
using UnityEngine;

public enum FlycatState            //飞猫状态
{
    Running,
    Resetted,
    PREPARED,
    Recycled,
    Error,
};

public enum FlycatCommand          //飞猫指令
{
    /// <summary>
    /// None is 0, so a zeroed or default FlycatCommand means no command.
    /// </summary>
    None,
    Reset,
    Prepared,
    Recycle,
};

public enum FlycatControlType      //飞猫控制类型
{
    Auto,
    Manual,
};

public enum FlycatErrorLevel       //飞猫错误等级
{
    Normal,
    Warning,
    Error,
};

public enum FlycatExceptionType             //飞猫异常日志类型
{
    Offline,
    motorOneOffline,
    motorOneOverheat,
    motorTwoOffline,
    motorTwoOverheat,
    ctrlStateError,
    needChangeBattery,
    lowBatteryWarning,
}
