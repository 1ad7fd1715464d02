/*
 * Holds one flycat's reported status as bytes, plus a shared lookup from work_state codes to the
 * Chinese labels that Flycat and FlycatPanel display; those callers show '-' for any code missing
 * from status_str.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlycatStatus
{
    public byte team_id;            // 队伍id
    public byte online;             // 在线状态
    public byte sys_state;          // 0为正常
    public byte ctrl_state;         // 0为姿态解算直接控制，1为图传控制，2为按键其他控制
    public byte work_state;         // 工作状态
    public byte battery;            // 电池电量，0-100
    public byte motor_one_online_error;  // 第一个电机是否掉线，1掉线，0正常
    public byte motor_two_online_error;  // 第二个电机是否掉线，1掉线，0正常
    public byte motor_one_overheat_error;  // 第一个电机是否过热，1过热，0正常
    public byte motor_two_overheat_error;  // 第二个电机是否过热，1过热，0正常
    public byte low_battery_warning;      // 电池低电量警告 0为正常，1为低电量警告   状态为工作状态时非低电量才能启动
    public byte low_battery_warning_threshold;  // 电池低电量警告阈值，默认为100，20-100

    public byte battery_renew_threshold;        //电池恢复阈值，在低电量阈值的基础上+10
    /// <summary>
    /// Static and shared by every flycat; keyed by the ten FlycatStatusEnum constants 0 to 9, one
    /// label each.
    /// </summary>
    public static Dictionary<byte, string> status_str = new Dictionary<byte, string>()
    {
        {(byte)FlycatStatusEnum.FlyCatidle,"空闲" },
        {(byte)FlycatStatusEnum.FlyCatReseting,"复位中" },
        {(byte)FlycatStatusEnum.FlyCatRecycling,"回收中"},
        {(byte)FlycatStatusEnum.FlyCatStop,"急停中" },
        {(byte)FlycatStatusEnum.FlyCatGoLanding,"去停机坪中"},
        {(byte)FlycatStatusEnum.FlyCatUping,"上升中"},
        {(byte)FlycatStatusEnum.FlyCatDowning,"下降中"},
        {(byte)FlycatStatusEnum.FlyCatDocking,"对接中"},
        {(byte)FlycatStatusEnum.FlyCatUnDocking,"解除对接中" },
        {(byte)FlycatStatusEnum.FlyCatGoSiding,"去边中" }
    };

}
