/// <summary>
/// 事件ID说明
/// 1~256			：全局信息
/// 257~512			：地面信息
/// 513~768			：机器人信息
/// 769~1024		：客户端信息
/// </summary>
public class StuComEventID
{
    //------------Global Status--------
    public const int game_status = 1;
    /// <summary>
    /// Global event IDs run consecutively from 1; new global events must stay at or below 256.
    /// </summary>
    public const int game_result = 2;
    public const int robot_current_hp = 3;
    public const int missile_status = 4;
    public const int icra_status = 5;
    // ---ground-------------
    public const int env_status = 257;
    public const int supply_status = 258;
    public const int supply_addbullets = 259;
    public const int warning_status = 260;
    public const int missile_remaining_time = 261;
    // ---------------robot--------------
    public const int robot_state = 513;
    /// <summary>
    /// Robot events count up from 513; new ones must stay at or below 768 so they don't run into
    /// the client range.
    /// </summary>
    public const int robot_powerheat = 514;
    public const int robot_pos = 515;
    public const int robot_buff = 516;
    public const int airRobot_power = 517;
    public const int hit_state = 518;
    public const int robot_shoot = 519;
    public const int robot_left_bullet = 520;
    public const int rfid_status = 521;
    public const int silo_info = 522;     // 地面机器人发射井信息 ---键鼠

    // ----------client msg-------------
    public const int communication = 769;
    /// <summary>
    /// Client events count up from 769 and must stay within 1024 to keep to the ranges listed
    /// above.
    /// </summary>
    public const int CUSTOM_CONTROLLER_DATA = 770;
    public const int map_data = 771;
    public const int key_mouse_data = 772;    //键鼠信息
    public const int RADER_DATA_TO_CLIENT = 773;
}
