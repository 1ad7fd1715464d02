using System.Runtime.InteropServices;
using UnityEngine;

public enum moduleVersionID
{
    BigArmor0,
    BigArmor1,
    BigArmor2,
    BigArmor3,
    BigArmor4,
    BigArmor5,
    BigArmor6,
    SmallArmor0,
    SmallArmor1,
    SmallArmor2,
    SmallArmor3,
    SmallArmor4,
    SmallArmor5,
    SmallArmor6,
    UWB,
    Cap,
    MainControl,
    Power,
    LightBar,
    Camera,
    RFID,
    BigShooter,
    SmallShooter,
    LD01
}

public enum enumSlotType : int
{

    est_Weapon1 = 0,
    est_Weapon2 = 1,
    est_Weapon3 = 2,
    est_Weapon4 = 3,
    est_Weapon5 = 4,

    est_Armor1 = 5,//装甲模块只允许插入 装甲模块
    est_Armor2 = 6,
    est_Armor3 = 7,
    est_Armor4 = 8,
    est_Armor5 = 9,
    est_Armor6 = 10,
    est_Armor7 = 11,

    est_IOCtr1 = 12,
    est_IOCtr2 = 13,
    est_IOCtr3 = 14,

    est_Cap = 15,
    est_Tuchuan = 16,

    est_Max
}

//	可触发特效
public enum lightEffect_t
{
    LIGHTEFFECT_DEFENCE_BUFF = 1 << 0,
    LIGHTEFFECT_ATTACK_BUFF1 = 1 << 1,
    LIGHTEFFECT_ATTACK_BUFF2 = 1 << 2,
    LIGHTEFFECT_BEGAIN_BUFF = 1 << 3,                               //重生buff
    LIGHTEFFECT_ROBOT_DEAD = 1 << 4,                                //死亡
    LIGHTEFFECT_ROBOT_PUNISH_DEAD = 1 << 5,                                //死亡-惩罚
    LIGHTEFFECT_ROBOT_REGAINNING = 1 << 6,                           //重生
    LIGHTEFFECT_GOD_MODE = 1 << 7,                                   //无敌
    LIGHTEFFECT_ROBOT_WARNING = 1 << 8,                          //告警
    LIGHTEFFECT_FIRST_BLOOD = 1 << 9,                                  //一血
    LIGHTEFFECT_BASE_INVENTED_SHIELD = 1 << 10,      //基地虚拟护盔
    LIGHTEFFECT_OUTPOST_ALIVE = 1 << 11       //存活灯光
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct robot_data_sync 
{
    public int curhp;
    public int maxhp;
    public byte level;
    public uint lightEffectMask;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public float[] shooter_heat; 
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public float[] shooterHeatThres;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
	public float[] curHeatCool;
	public ushort guardstatus;
    public ushort InventedShieldValue;

    public ushort fixpower;
    public ushort fixSamllShootSpeed1;
    public ushort fixBigShootSpeed;
    public ushort fixSamllShootSpeed2;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct module_errorcode//机器人模块错误码
{
    public byte power;//电源模块
    public byte rfid0;//rfid模块0
    public byte rfid1;//rfid模块1
    public byte camera;//相机模块
    public byte blood0;//血条模块0
    public byte blood1;//血条模块1
    public byte shooterDetect0;//发射机构检测模块0 发射速度
    public byte shooterDetect1;//发射机构检测模块1 发射热量
    public byte shooterDetect2;//发射机构检测模块2 未知
    public byte uwb;//uwb模块
    public byte armor0;//装甲模块前
    public byte armor1;//装甲模块后
    public byte armor2;//装甲模块左
    public byte armor3;//装甲模块右
    public byte armor4;//装甲模块后上
    public byte armor5;//装甲模块后下
    public byte armor6;//装甲模块左上
    public byte armor7;//装甲模块左下
    public byte armor8;//装甲模块右上
    public byte armor9;//装甲模块右下
    public byte cap;//cap模块
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct power_switch_state
{
    public byte chassis;
    public byte gimbal;
    public byte shooter;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct gps_data_t
{
    public float x;
    public float y;
    public float z;
    public float compass;
    public byte anchor_mask;
    public byte wifi_en;
    public byte rsv0;
    public byte rsv1;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct robot_status_t
{
    public ushort hp;                 // 机器人血量
    public float voltage;            // 总电压
    public float current;            // 总电流
    public float chassisPower;       // 底盘功率
    public float powerBuffer;        // 能量缓冲
    public float gimbalVoltage;      // 云台电压
    public float gimbalPower;        // 云台功率
    public float shooterVoltage;     // 发射电压
    public float shooterPower;       // 发射机构功率
    public byte rssi;
    public uint hwID;
    public short shooterPitch; // 云台pitch轴角度
    public short shooterRoll;  // 云台roll轴角度
    public short shooterYaw;   // 云台yaw轴角度
    public system_status_t status;   // 机器人状态
    public gps_data_t gps;           // gps数据
    public power_switch_state powerState;    // 电源状态控制 1-关, 0-开
    public ulong timestamp;          // 时间戳
    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public float chassisTotalEnergy;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct magazine_t {

	public tMagazineDownLinkData down_data;
	public tMagazineUpLinkData up_data;
	public ushort total_bullets;
	public ushort real_total_bullets;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct position_mode_pid_t
{
    public float kp;
    public float ki;
    public float kd;
    public byte no_response;  //当控制模式为速度模式 0：error为速度, 1：error为电流
    public ushort intergral_limit;
    public ushort max_speed;

}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct speed_mode_pid_t
{
    public float kp;
    public float ki;
    public float kd;
    public ushort max_output;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct hp_change_detail_pct {
	public float byattack		; // 被攻击
	public float byoverspeed	; // 超射速
	public float byoverfreq		; // 超射频
	public float byoverpower 	; // 超功率
	public float byoverheat 	; // 超热量
	public float bymoduleoffline; // 模块离线
	public float bypunish 		; // 惩罚掉血
	public float bykill 		; // 击打掉码
	public float bycrash		; // 碰撞掉码
	public float bywifioffline 	; // wifi离线
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct hp_change_detail_val {
	public int bybullet		; // 被17mm击打
	public int bygolf		; // 被42mm击打
	public int bymissile	;
	public int byoverspeed	; // 超射速
	public int byoverfreq	; // 超射频
	public int byoverpower 	; // 超功率
	public int byoverheat 	; // 超热量
	public int bymoduleoffline; // 模块离线
	public int bypunish 	; // 惩罚掉血
	public int bykill 		; // 击打掉码
	public int bycrash		; // 碰撞掉码
	public int bywifioffline ; // wifi离线
	public int all 			; // all
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct robot_property_t {
    public byte type;
    public byte id;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct pkg_robot_status_t
{
    public robot_status_t status;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class newheartbeat
{
	public byte nouse;
	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public uint robotIdentifier;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct flash_timestamp_t
{
    public uint magic;
    //数据结构标志
    public byte data_ver;
    //数据结构版本
    public uint timestamp;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
    public byte[] res;
};
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct siloctrlleddata
{
    public uint rgb;//灯光颜色（RGB三通道）
    // Fields after here: set by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public byte lightState;
};

public enum enumS1DeadType
{
	Be_Kill = 0,
	Be_ChassisPower = 1,
	Be_ShootSpeed = 2,
	Be_ShootHeat = 3,
	Be_ModuleOffline = 4,
	Be_RobotOffline = 5,
	Be_Penalty = 6,
	Be_Max
};
