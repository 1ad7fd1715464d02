// Text ExceptionWidget shows for each tech core fault bit (TechCoreExceptionType), from the meanings noted beside the enum.
using System.Collections.Generic;

/// <summary>
/// Built once, when the class is first used; readonly fixes only the reference, so entries could
/// still be changed through the dictionary.
/// </summary>
public static class TechCoreExceptionTypeString
{
    /// <summary>
    /// Each key is one TechCoreExceptionType member: a value holding several fault bits, or a
    /// member not listed, has no entry, so the indexer throws KeyNotFoundException and TryGetValue
    /// returns false, and a caller reporting several faults has to look up each bit on its own.
    /// </summary>
    public static readonly Dictionary<TechCoreExceptionType, string> ExceptionDescriptions = new Dictionary<TechCoreExceptionType, string>
    {
        { TechCoreExceptionType.Offline, "离线" },
        { TechCoreExceptionType.ArmOffLine, "机械臂离线" },
        { TechCoreExceptionType.ArmPhysicStop, "机械臂急停" },
        { TechCoreExceptionType.IOCtrOffLine, "机械手臂控制板通讯异常" },
        { TechCoreExceptionType.ArmActionTimeOut, "机械臂动作超时" },
        { TechCoreExceptionType.ArmSelfCheckFail, "机械臂自检错误" },
        { TechCoreExceptionType.DockingDeviceSelfCheckFail, "对接机构自检错误" },
        { TechCoreExceptionType.DockingDeviceActionTimeOut, "对接机构动作超时" },
        { TechCoreExceptionType.MoveMotorOffLine, "公转电机离线" },
        { TechCoreExceptionType.PitchMotorOffLine, "俯仰电机离线" },
        { TechCoreExceptionType.RotationMotorOffLine, "卷绕电机离线" },
        { TechCoreExceptionType.SensorTriggerAfterArmReset, "机械手归位后到达目标位置时未触发到位信号" },
        { TechCoreExceptionType.SensorTriggerNotInBattle, "非对战模式下接收到判定装配成功信号" },
        { TechCoreExceptionType.ArmSoftWareStopk, "上位机强制停止机械臂" },
        { TechCoreExceptionType.MagnetTempProtection, "取矿磁铁温度过高保护" },
        { TechCoreExceptionType.MagnetTempSensorFault, "取矿磁铁温度传感器故障" },
        { TechCoreExceptionType.CollisionLockOut, "防碰撞锁定" },
        { TechCoreExceptionType.DockingSelfCheckTimeOut, "当次对接机构自检超时" },
        { TechCoreExceptionType.DockingMotorOverHeat, "对接机构电机过热" },
        { TechCoreExceptionType.RestartAutoRecoverFail, "机械手重启自动复位失败" },
    };
}
