/*
 * Packed 28-byte outpost device snapshot mixing status bytes, an int temperature, a float speed
 * ratio and two uint IR status words.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct OutpostDeviceStatusSync
{
    public byte robot_id;
    public byte online;
    public byte status_code;
    /// <summary>
    /// Pack=1 puts this int at offset 3, unaligned. Reading the buffer through a struct packed
    /// differently would shift every field after it.
    /// </summary>
    public int cur_temperature;
    public byte temperature_warning;
    public float spin_speed_ratio;
    public byte motor_online;
    public byte motor_current_warning;
    public byte motor_speedover_warning;
    public byte is_magnet_on;
    public byte action_timeout;
    public byte dart_board_ir_online;
    public byte dart_board_broken_err;
    /// <summary>
    /// The left and right IR words occupy offsets 19 and 23, which leaves heartbeat_error as the
    /// final byte at 27.
    /// </summary>
    public uint irled_status_left;
    public uint irled_status_right;
    public byte heartbeat_error;
}
