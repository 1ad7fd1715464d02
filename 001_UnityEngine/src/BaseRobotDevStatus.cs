/*
 * Fixed binary layouts for base device status. Two BaseRobotDevStatus records (50 bytes up to
 * heartBeatLossRateError) lie back to back in a BaseRobotDevStatusSyncData. Pack = 1 removes all padding, so field offsets
 * match the byte stream exactly.
 */
using Newtonsoft.Json;
using System.Runtime.InteropServices;


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BaseRobotDevStatusSyncData
{
    /// <summary>
    /// The array is stored inline rather than as a pointer, and it must hold exactly two elements
    /// when marshaled.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public BaseRobotDevStatus[] baseRobotDevStatus;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BaseRobotDevStatus
{
    public byte shell_status;
    public byte online;
    /// <summary>
    /// A signed 16-bit value at offset 2; multi-byte fields use the host's native byte order when
    /// marshaled.
    /// </summary>
    public short dartboard_position;
    public byte dartboard_inplace;
    public byte base_shell_one_sensor_status;
    public byte base_shell_two_sensor_status;
    public byte base_shell_three_sensor_status;
    public byte base_dartboard_sensor_status;
    public byte base_shell_moto_one_block_status;
    public byte base_shell_moto_one_online_status;
    public byte base_shell_moto_two_block_status;
    public byte base_shell_moto_two_online_status;
    public byte base_shell_moto_three_block_status;
    public byte base_shell_moto_three_online_status;
    public byte base_dartboard_moto_block_status;
    public byte base_dartboard_moto_online_status;
    public byte base_shell_selfcheck_status;
    public byte base_dartboard_selfcheck_status;
    public byte base_dartboard_move_timeout;
    public byte base_shell_open_timeout;
    public byte base_shell_close_timeout;
    public byte dart_board_ir_online;
    public byte dart_board_broken_err;
    /// <summary>
    /// The two uint fields occupy offsets 24 to 31, after five leading bytes and nineteen
    /// single-byte flags.
    /// </summary>
    public uint ir_led_status_left;
    public uint ir_led_status_right;
    public byte base_shell_moto_one_over_heat;
    public byte base_shell_moto_two_over_heat;
    public byte base_shell_moto_three_over_heat;
    public byte base_dartboard_moto_over_heat;
    public byte base_shell_moto_one_over_current;
    public byte base_shell_moto_two_over_current;
    public byte base_shell_moto_three_over_current;
    public byte base_dartboard_moto_over_current;
    public byte base_shell_moto_one_over_speed;
    public byte base_shell_moto_two_over_speed;
    public byte base_shell_moto_three_over_speed;
    public byte base_dartboard_moto_over_speed;
    public byte dartboard_servo_error;
    /// <summary>
    /// Sits at offset 45; without Pack = 1 it would be aligned to 46, shifting every later field.
    /// </summary>
    public ushort dartboard_servo_errorcode;
    public byte led_current_error;
    public byte ntp_timestamp_error;
    public byte heartBeatLossRateError;
    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public byte innerdata1;
    public byte dartboard_motor_temp;
    public short dartboard_motor_curr;
    public ushort led_current;

    // The adapter's names for fields above: the over_speed flags (expected and real speed differ too much) and the NTP flag.
    public byte base_shell_moto_one_unexpect_speed => base_shell_moto_one_over_speed;
    public byte base_shell_moto_two_unexpect_speed => base_shell_moto_two_over_speed;
    public byte base_shell_moto_three_unexpect_speed => base_shell_moto_three_over_speed;
    public byte base_dartboard_moto_unexpect_speed => base_dartboard_moto_over_speed;
    public byte ntp_time_stamp_error => ntp_timestamp_error;
}
