using System;
using System.Runtime.InteropServices;

/** 
 * @brief 兑换机构状态推送消息 
 */ 
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ExchangeProState
{
    public byte robot_id;
    public byte is_online;      /**< 是否在线 */
    public byte exchange_level; /**< 兑换站等级 */

    public byte IrState;        /**< 兑换站红外状态 */
    public byte IR1;            /**< 红外传感器 1 状态 */
    public byte IR2;            /**< 红外传感器 2 状态 */

    public float x;             /**< 绝对坐标 x */
    public float y;             /**< 绝对坐标 y */
    public float z;             /**< 绝对坐标 z */
    public float pitch;         /**< 绝对角度 pitch */
    public float roll;          /**< 绝对角度 roll */
    public float yaw;           /**< 绝对角度 yaw */

    public byte error_code;     /**< 当前错误码 */
    public byte goldCount;      /**< 金色矿石数量 */
    public byte silverCount;    /**< 银色矿石数量 */
    public byte state;          /**< 兑换取站命令转台状态 */
    
    public byte mineral_rfid_state;     /**< 兑换站 rfid 状态 */
    public int coins_exchange;          /**< 兑换获得的能量值 */
    public float coins_add_rate;        /**< 能量获得的速率 */
    public byte engineer_level;         /**< 当前工程机器人有几级设计的 */

    public UInt16 ArmErrorCode; //当前工程车机构故障码
    public byte RfidErrorCode;  //RFID 传感器故障码
    public byte RunningState;   //兑换站转台状态，方便卡片负规则读取状态机状态
    public byte Ir1State;   //IR1 的状态
    public byte Ir2State;   //IR2 的状态
    public byte Ir3State;   //IR3 的状态 PC 方位
    public byte IrErrorCode;    //兑换站红外传感器故障码
    public Int16 TempAlertVal;  //夹爪温度关键值用于驱动
    public Int16 TempRmMotorRoll;   //夹爪电机 Roll 绕 z 轴温度
    public Int16 TempRmMotorPitch;  //夹爪电机 Pitch 绕 y 轴温度
    public Int16 TempRmMotorPush;   //推杆电机温度
    public byte MotorRollState; //夹爪电机 Roll 在线状态
    public byte MotorPitchState;    //夹爪电机 Pitch 在线状态
    public byte MotorPushState; //推杆电机在线状态
    public byte IsSoftwareEmergencyState;   //夹爪软急停触发状态
    public byte IsHardwareEmergencyState;   //夹爪硬急停触发状态
    public byte statuserror; //兑换站状态流程驱动报警
   
    public float status_durtion_time;  //状态流转持续时间
};
