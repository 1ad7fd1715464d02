using System.Runtime.InteropServices;
using UnityEngine;

// 注释后缀一定以“- 注释”的格式
// 数据结构大小的修改会影响到协议帧的大小，进而导致解析问题。关注下面类型的大小
/// <summary>
/// 1v1所有的数据结构体定义都在这里
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class weapon_fire_event_t
{
	public byte shooterID;//发弹兵种 0 - 1 步兵 2 - 英雄
	public byte bullet_type;//发射单位类型 0 - 42mm 1 - 17mm
	public float speed; // 发弹瞬时枪口发弹速度 m/s
	public float frequency; //发弹瞬时枪口发弹频率 单位Hz
	public float yaw;//云台朝向 与正北夹角 东-西为正 [-180,180] 有偏移 z轴
	public float pitch;//云台俯仰角 [-180,180] 有偏移 y轴
	public float rollAngle;//枪管横滚角 [-180,180] 有偏移
	public ulong timeStamp; // 精确到 ms
	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public ushort shoot_cnt_game;
	public float x;
	public float y;
	public float z;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class on_hit_event_t
{
	public byte onHitType;  // 下位机收到攻击类型
	public ushort attackSpeed; // 收到攻击的机器人的发弹速度（仅当onHitType = 1、onHitType = 3）
    public byte armorNumber; //装甲编码（仅当为装甲或者振动时）
    public float press; // 掉血区分 装甲压力掉血时上报
    public ulong timeStamp; // 精确到 ms
	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public float x;
	public float y;
	public float z;
	public float HitPlateX;
	public float HitPlateY;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class order_server_event_t
{			
	public byte orderServerType;//状态类型
	public byte buffid; // buff状态 依赖种类不同而决定buff状态请看规则手册
};//2



/// <summary>工程RFID状态- cmdID=0x0216</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotRfidData
{
	private byte innerData1; // 设置或取出时先与data做或运算
	public ushort time; // 时间戳
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
	public byte[] data;

	// CardId + data就是据rfid卡简要数据
	// 内生属性type:已激活的增益点类型索引,只有在对应radioID前提下才是确定的,比如radioID=0，工程对自身当前的增益点状态判别时才能用，其它情况信息无用
	// 0 - 空白
	// 1 - 补给区 
	// 2 - 小桥 
	// 3 - 大桥 
	// 4 - 环形高地 
	// 5 - 梯形高地 
	// 6 - 远程增益点
	// 7 - 基地一号虚拟 
	// 8 - 基地固定 
	// 9 - 基地移动 
	// 10 - 基地二号虚拟 
	// 11 - 岛5 
	// 12 - 岛6 
	// 13 - 能量机关小能量符 
	// 14 - 能量机关大能量符 
	// 15 - 关口左下工程 
	// 16 - 关口右上工程 
	// 17 - 兑换区左下工程 
	// 18 - 兑换区右上工程 
	// 19 - 飞坡道右下工程 
	// 20 - 飞坡道左上工程
	public byte type { // 内生属性-已激活的增益点类型索引
		get {
			return ProtoManager.GetBitValue(innerData1, 0, 5);
		}
		set {
			ProtoManager.SetBitValue(ref innerData1, value, 0, 5);
		}
	}
	// 内生属性是否有补血点增益 range:cmdID=0x209 rfid
	public byte ifOffocoal {
		get {
			return ProtoManager.GetBitValue(innerData1, 5, 1);
		}
		set {
			ProtoManager.SetBitValue(ref innerData1, value, 5, 1);
		}
	}
	// 枚举类型 增益点Effect
	public byte effect {
		get {
			return ProtoManager.GetBitValue(innerData1, 6, 2);
		}
		set {
			ProtoManager.SetBitValue(ref innerData1, value, 6, 2);
		}
	}
	// 取自time的高4位
	public ushort CardId {
		get {
			return ProtoManager.GetBitValueFromUInt16(time, (int)12, (int)4);
		}
		set {
			ProtoManager.SetBitValueFromUInt16(ref time, value, (int)12, (int)4);
		}
	}
}; // 内生属性也有set属性可以设置局部属性 这里playback协议只监控client接收到的数据

/// <summary>工程RFID状态 - cmdID=0x0216</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotRfidData2020
{
	public byte type; /// 0-效果 1-RFID 2-物资
	public byte area; /// 0-无 1-补给区 2-小资源岛 3-大资源岛
	public byte data0;
	public byte data1;
	/// 当前兑换区数据1表示为当前兑换区内可兑换的物资数量
	public byte data2;
	/// 当前兑换区数据2表示当前兑换区内可兑换的物资主控上限 
	public byte data3;
	///当前兑换区数据3表示当前兑换区内可兑换的物资下位机上限
	public byte data4;
	/// 当前兑换区数据4表示当前兑换区数据1是否有做修改，若没有为0xFF，若有修改为数字0-10，当下位机接收到主控发送的此数据则复位为0xFF
	public byte data5;
	public ulong timestamp;


};

// 本阶段上位机只用到了moudleNum
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct MoudleNum
{
	byte innerData1, innerData2, innerData3, innerData4, innerData5, innerData6;// 内部数据
	public byte smallStrikeNum{//小符击打数量
		get{
			return ProtoManager.GetBitValue(innerData1, 0, 4);
		}
		set{
			ProtoManager.SetBitValue(ref innerData1, value, 0, 4);
		}
	}
	public byte bigStrikeNum{//大符击打数量
		get{
			return ProtoManager.GetBitValue(innerData1, 4, 4);
		}
		set{
			ProtoManager.SetBitValue(ref innerData1, value, 4, 4);
		}
	}
	public byte lightBarNUm{//灯条装甲板击打数量
		get{
			return ProtoManager.GetBitValue(innerData2, 0, 4);
		}
		set{
			ProtoManager.SetBitValue(ref innerData2, value, 0, 4);
		}
	}
	public byte powerNum{//功率板击打数量
		get{
			return ProtoManager.GetBitValue(innerData2, 4, 2);
		}
		set{
			ProtoManager.SetBitValue(ref innerData2, value, 4, 2);
		}
	}
	public byte smallShootNum{//小弹丸模块异常
		get{
			return ProtoManager.GetBitValue(innerData2, 6, 2);
		}
		set{
			ProtoManager.SetBitValue(ref innerData2, value, 6, 2);
		}
	}
	public byte bigShootNum{//大弹丸模块异常
		get{
			return ProtoManager.GetBitValue(innerData3, 0, 2);
		}
		set{
			ProtoManager.SetBitValue(ref innerData3, value, 0, 2);
		}
	}
	public byte cameraNum{//摄像头模块异常
		get{
			return ProtoManager.GetBitValue(innerData3, 2, 2);
		}
		set{
			ProtoManager.SetBitValue(ref innerData3, value, 2, 2);
		}
	}
	public byte rfidNum{//rfid模块异常
		get{
			return ProtoManager.GetBitValue(innerData3, 4, 2);
		}
		set{
			ProtoManager.SetBitValue(ref innerData3, value, 4, 2);
		}
	}
	public byte uwbNum{//测距模块异常
		get{
			return ProtoManager.GetBitValue(innerData3, 6, 2);
		}
		set{
			ProtoManager.SetBitValue(ref innerData3, value, 6, 2);
		}
	}
	public byte smallArmorImp{
		get{
			return ProtoManager.GetBitValue(innerData4, 0, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData4, value, 0, 1);
		}
	}
	public byte bigArmorImp{
		get{
			return ProtoManager.GetBitValue(innerData4, 1, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData4, value, 1, 1);
		}
	}
	public byte lightBrdImp{
		get{
			return ProtoManager.GetBitValue(innerData4, 2, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData4, value, 2, 1);
		}
	}
	public byte powerBrdImp{
		get{
			return ProtoManager.GetBitValue(innerData4, 3, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData4, value, 3, 1);
		}
	}
	public byte smallShotImp{
		get{
			return ProtoManager.GetBitValue(innerData4, 4, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData4, value, 4, 1);
		}
	}
	public byte bigShotImp{
		get{
			return ProtoManager.GetBitValue(innerData4, 5, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData4, value, 5, 1);
		}
	}
	public byte cameraImp{
		get{
			return ProtoManager.GetBitValue(innerData4, 6, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData4, value, 6, 1);
		}
	}
	public byte rfidImp{
		get{
			return ProtoManager.GetBitValue(innerData4, 7, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData4, value, 7, 1);
		}
	}
	public byte uwbImp{
		get{
			return ProtoManager.GetBitValue(innerData5, 0, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData5, value, 0, 1);
		}
	}
	/** 英雄机器人 BEGIN */ // not use
	public byte capNum{//增加电容模块异常 
		get{
			return ProtoManager.GetBitValue(innerData5, 1, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData5, value, 1, 1);
		}
	}
	public byte capImp{
		get{
			return ProtoManager.GetBitValue(innerData5, 2, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData5, value, 2, 1);
		}
	}
	/** 英雄机器人 END */

	public byte extTypeANum{//增加TypeA挂件模块异常
		get{
			return ProtoManager.GetBitValue(innerData5, 3, 3);
		}
		set{
			ProtoManager.SetBitValue(ref innerData5, value, 3, 3);
		}
	}
	public byte extTypeAImp{
		get{
			return ProtoManager.GetBitValue(innerData5, 6, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData5, value, 6, 1);
		}
	}
	/** 工程机器人 BEGIN */// not use
	public byte extTypeBNum{//增加TypeB挂件模块异常
		get{
			return ProtoManager.GetBitValue(innerData6, 0, 2);
		}
		set{
			ProtoManager.SetBitValue(ref innerData6, value, 0, 2);
		}
	}
	public byte extTypeBImp{
		get{
			return ProtoManager.GetBitValue(innerData6, 2, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData6, value, 2, 1);
		}
	}
	/** 工程机器人 END */

	public byte extTypeCNum{//增加TypeC挂件模块异常
		get{
			return ProtoManager.GetBitValue(innerData6, 3, 2);
		}
		set{
			ProtoManager.SetBitValue(ref innerData6, value, 3, 2);
		}
	}
	public byte extTypeCImp{
		get{
			return ProtoManager.GetBitValue(innerData6, 5, 1);
		}
		set{
			ProtoManager.SetBitValue(ref innerData6, value, 5, 1);
		}
	}
	public byte res{
		get{
			return ProtoManager.GetBitValue(innerData6, 6, 2);
		}
		set{
			ProtoManager.SetBitValue(ref innerData6, value, 6, 2);
		}
	}
	// Fields after here: set by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public byte laserDetNum;
	public byte laserDetImp;
};

/// <summary>学生机器人数据信息</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class robots_data_sync
{
	public byte progress; // 当前阶段 哨兵位需要依赖这个阶段实现对应指令
	public ushort time_remain; // 阶段剩余时间 哨兵位需要依赖这个阶段实现对应指令
	public uint utc; // 机器人记时 从上场开始记时 到结束 按照自己的机器人进行记录
	public robot_data_sync robot;
};

/// <summary>仿真指令</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class CONTROL_CMD_T
{
	public ushort opt_code;
	public ushort data; // 存储指令集对于data数据 与学生攻击数据定义一致 只依赖上述枚举
	// Fields after here: set by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public uint robotIdentifier;
};



/// <summary>机器人增益数据/buff数据- cmdID=0x0203</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotBuffAck
{
	public ushort CmdID;
	public ushort BuffMask;
	///[4] = [A3][A4] [5] = [A5][A6] 取出过程与RFID判断一致 给一个增益的工具 return byte
};



[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TestTimeDelayDownData
{
	public uint seq; // 下发序列号
	public long curTime; // 下发时间戳
	public uint wifiTime; // 下发时给wifi的时间戳
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 368)]
	public byte[] data;
};
//返回头文件

/// <summary>
/// 测试串口+wifi下行延迟 - cmdID=0x0F03
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TestTimeDelayDownComplete
{
	public uint count; // 已下发的包数
};

/// <summary>
/// 测试串口+wifi下行延迟 - cmdID=0x0F04
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TestTimeDelayDownRecord
{
	public uint globalDelay; // wifi+串口的延迟，单位ms
	public uint uartDelay; // 串口的延迟，单位ms
	public byte uartLossCnt; // 串口丢包数
	public byte wifiLossCnt; // wifi丢包数
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 187)]
	public ushort[] wifiLossTab; // wifi丢包表
};

/// <summary>
/// 测试串口的上行延迟 - cmdID=0x0F05
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TestTimeDelayUpStartAck
{
	public uint count; // 上行包的数量
	public uint interval; // 包的间隔，单位ms
};

/// <summary>
/// 串口的上行延迟数据包 - cmdID=0x0F06
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TestTimeDelayUpData
{
	public uint seq; // 序号
	public uint curTime; // 当前时间
	public uint wifiTime; // 送给wifi的时刻
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 368)]
	public byte[] data;
};
//服务器返回头文件mcu到pc，这个应该用不着

/// <summary>
/// 测试串口的上行延迟 - cmdID=0x0F07
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TestTimeDelayUpRecord
{
	public uint globalDelay; // wifi+串口的延迟，单位ms
	public uint uartDelay; // 串口的延迟，单位ms
	public byte uartLossCnt; // 串口丢包数
	public byte wifiLossCnt; // wifi丢包数
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 187)]
	public ushort[] wifiLossTab; // wifi丢包表
};

/// <summary>比赛结果数据 - cmdID=0x0208</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotResultAck
{
	public ushort CmdID;
	public byte Winner;//0平局,2红方胜利,3蓝方胜利
	//具体解析,[0][1] = Winner[0] [2][3] = Winner[1] 格式
};

/// <summary>
/// 机器人状态 - cmdID=0x0201
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotPowerStatus
{
	public byte robotid;		// 以下位机为准：红 1 步 3 3 工 7 哨兵 14, 蓝 101 步 103 工程 107 哨兵 114
	public byte status;		// 0代表断开连接，1代表保持链接
};
// 注意此处RobotPowerStatus的定义站在项目文档的ID基础上,标记只传递前四个ID,一共两字节长度,采用uint8数据类型即可,不会有链接问题.


/// <summary>比赛状态数据 0x0001</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuGameStatus
{
	public ushort cmd;
	private byte innerData; // 设置或取出时先与data做或运算
	public ushort RemainTime; // 比赛剩余时间
	public ulong SyncTimeStamp;

	//比赛类型
	public byte GameMode
    {
		get
        {
			return ProtoManager.GetBitValue(innerData, 0, 4);
		}
		set
        {
			ProtoManager.SetBitValue(ref innerData, value, 0, 4);
		}
	}
	// 比赛进行状态 
	public byte GameStatus
	{
		get
		{
			return ProtoManager.GetBitValue(innerData, 4, 4);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerData, value, 4, 4);
		}
	}

	public enum GameModeType
	{ 
		Standard = 1, //1V1常规赛
		Individual,   //1V1技术挑战赛
		ICRA          //高校联盟赛（小车半自主赛）
	}
};



/// <summary>比赛结果数据 0x0002</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuGameResult
{
	public ushort cmd;
	public byte winner;
};

/// <summary>机器人实时血量数据 0x0003</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuRobotCurrentHP
{
	public ushort cmd;

	public ushort redHero;
	public ushort redSapper;
	public ushort redInfantry_1;
	public ushort redInfantry_2;
	public ushort redInfantry_3;
	public ushort redGuard;
	public ushort redOutpost;
	public ushort redBase;

	public ushort blueHero;
	public ushort blueSapper;
	public ushort blueInfantry_1;
	public ushort blueInfantry_2;
	public ushort blueInfantry_3;
	public ushort blueGuard;
	public ushort blueOutpost;
	public ushort blueBase;

	// Fields after here: set by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public ushort Hero;
	public ushort Sapper;
	public ushort Infantry_1;
	public ushort Infantry_2;
	public ushort Guard;
	public ushort Outpost;
	public ushort Base;
	public ushort damage_difference;
	public ushort enemy_outpost_HP;
	public ushort enemy_base_HP;
};

/// <summary>增益点实时占领状态数据 0x0005</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuICRA_Buff_Debuff_Zone_Status
{
	public enum ZoneStatus
	{
		Disable = 0,
		Enable = 1
	}

	public enum ZoneStatusInfo
	{
		RedAddHpZone = 1,//红方加血区
		RedAddBulletZone = 2,//红方加弹丸区
		BlueAddHpZone = 3,//蓝方加血区
		BlueAddBulletZone = 4,//蓝方加弹丸区
		BanShootZone = 5,//禁射区
		BanMoveZone = 6//禁移动区
	}
	public ushort cmd;//0xA019
	private byte innerDataF1F2;// 设置或取出时先与data做或运算
	private byte innerDataF3F4;
	private byte innerDataF5F6;

	public byte F1Status
	{
		get
		{
			return ProtoManager.GetBitValue(innerDataF1F2, 0, 1);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerDataF1F2, value, 0, 1);
		}
	}
	public byte F1StatusInfo
	{
		get
		{
			return ProtoManager.GetBitValue(innerDataF1F2, 1, 3);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerDataF1F2, value, 1, 3);
		}
	}
	public byte F2Status
	{
		get
		{
			return ProtoManager.GetBitValue(innerDataF1F2, 4, 1);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerDataF1F2, value, 4, 1);
		}
	}
	public byte F2StatusInfo
	{
		get
		{
			return ProtoManager.GetBitValue(innerDataF1F2, 5, 3);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerDataF1F2, value, 5, 3);
		}
	}

	public byte F3Status
	{
		get
		{
			return ProtoManager.GetBitValue(innerDataF3F4, 0, 1);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerDataF3F4, value, 0, 1);
		}
	}
	public byte F3StatusInfo
	{
		get
		{
			return ProtoManager.GetBitValue(innerDataF3F4, 1, 3);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerDataF3F4, value, 1, 3);
		}
	}
	public byte F4Status
	{
		get
		{
			return ProtoManager.GetBitValue(innerDataF3F4, 4, 1);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerDataF3F4, value, 4, 1);
		}
	}
	public byte F4StatusInfo
	{
		get
		{
			return ProtoManager.GetBitValue(innerDataF3F4, 5, 3);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerDataF3F4, value, 5, 3);
		}
	}

	public byte F5Status
	{
		get
		{
			return ProtoManager.GetBitValue(innerDataF5F6, 0, 1);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerDataF5F6, value, 0, 1);
		}
	}
	public byte F5StatusInfo
	{
		get
		{
			return ProtoManager.GetBitValue(innerDataF5F6, 1, 3);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerDataF5F6, value, 1, 3);
		}
	}
	public byte F6Status
	{
		get
		{
			return ProtoManager.GetBitValue(innerDataF5F6, 4, 1);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerDataF5F6, value, 4, 1);
		}
	}

	public byte F6StatusInfo
	{
		get
		{
			return ProtoManager.GetBitValue(innerDataF5F6, 5, 3);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerDataF5F6, value, 5, 3);
		}
	}
};

/// <summary>环境要素状态数据 0x000C</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuEnvStatus
{
	public ushort cmd;
	private uint innerData; // 设置或取出时先与data做或运算

	//哨兵补血点（共 3 个，11 号、12 号、13 号增益点，位于双方哨兵巡逻区内）
	public uint Num1AddBloodPointStatus
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 0, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 0, 1);
		}
	}
	public uint Num2AddBloodPointStatus
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 1, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 1, 1);
		}
	}
	public uint Num3AddBloodPointStatus
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 2, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 2, 1);
		}
	}
	//双方神符增益点占领状态。 
	public uint RuneRfidStatus
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 3, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 3, 1);
		}
	}
	//小神符激活状态
	public uint SmallRuneStatus
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 4, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 4, 1);
		}
	}
	//大神符激活状态
	public uint BigRuneStatus
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 5, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 5, 1);
		}
	}
	//高地占领状态。仅 RoboMaster 紫外烧录赛适用。
	public uint RingUpland
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 6, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 6, 1);
		}
	}
	//梯形高地占领状态。仅 RoboMaster 紫外烧录赛适用。
	public uint TrapezoidR3
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 7, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 7, 1);
		}
	}
	public uint TrapezoidR4
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 8, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 8, 1);
		}
	}
	//基地有无虚拟护盾状态
	public uint BaseShieldStatus
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 9, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 9, 1);
		}
	}

	public uint OutpostStatus
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 10, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 10, 1);
		}
	}

	public enum Status
	{
		Disable = 0,
		Enable = 1
	}

	// Fields after here: set by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public uint CenterUpland;
	public uint Trapezoid;
	public uint LastHittedByDartTime;
	public uint LastHittedByDartTarget;
	public uint CenterPointStatus;
	public uint Fortress;
	public uint Outpost;
	public uint Base;
};

/// <summary>补给站状态数据 0x000D</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuSupplyStatus
{
	public ushort cmd;
	public byte SupplyEnvID;
	public byte SupplyRobotID;
	public byte SupplyEnvStatus;//有phase决定
	public byte bulletsNum;
};

/// <summary>补给站命令数据 0x000E</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuSupplyCtrl
{
	public byte supplyid;//1 号补给站 ID 为 1；2 号补给站 ID 为 2。
	public byte robotid;   // 可用于补弹的机器人 ID 如下： 1 号机器人 ID 为 1，以此类推。 250 表示全体无限弹丸 除哨兵机器人以外，其余机器人无法向补给站申请补弹。

	public byte bullets;//补充弹丸的量 需保证机器人不会超出其弹丸允许上限上限 ~ 当前剩余弹丸量 默认一次性补给100发
};

/// <summary>哨兵预警数据 0x000F</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuWarning
{
	public ushort cmd;
	public byte warningLevel;
	public byte warningRobot;//发生警报的机器人 ID 及发生 对应类型警报的裁判系统的类型， 各警报信息如下：
									  // 0：没有任何敌方机器人处于受警戒状态中
									  // 1：红 1 英雄机器人处于受警戒状态中
									  // 2：红 2 工程机器人处于受警戒状态中
									  // 3：红方 3 步兵机器人处于受警戒状态中
									  // 4：红 4～5 空中机器人处于受警戒状态中
									  // 5： 红 7 前哨站处于受警戒状态中
									  // 6： 红 方基地处于受警戒状态中
									  // 7：蓝 1 英雄机器人处于受警戒状态中
									  // 8：蓝 2 工程机器人处于受警戒状态中
									  // 9：蓝方 3 步兵机器人处于受警戒状态中
									  // 10：蓝 4～5 空中机器人处于受警戒状态中
									  // 11： 蓝Blue 7 前哨站处于受警戒状态中
									  // 12：蓝 方基地处于受警戒状态中
									  // 13：当 两 方 达 成 对 英 雄 机 器 人 的 双 方 击 打 量 比 本场所有其它机器人均高时，发送对方英雄机器人编号， 若该击打量均不大于任意一方所有其它机器人击 打量时，则置零。 14：当 两 方 达 成 对 哨 兵 双 方 击 打 量 比 本场所有其它机器人均高时， 第六至 n 位 16 进 制 表 示 该 敌 方 哨 兵 机 器 人 编 号 ，其 余 位 置零。 last：当两方达成对所有其它机器人的双方击打 量比本方哨兵均高时， 第六至 n 位 16 进 制 表 示 一个敌方机器人编号， 其余位置零

	// Fields after here: set by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public byte lastWarningLevel;
	public byte lastWarningRobot;
	public byte warningCount;
};

/// <summary>哨兵预警数据 0x0018</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuMissileRemainingTime
{
	public ushort cmdid;
	public byte time;
	// Fields after here: set by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public ushort own_last_dart_hit_target;
	public ushort last_hited_target_hited_count;
	public ushort own_dart_aim;
};

/// <summary>机器人状态数据 0x0003</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuRobotData
{
	public ushort cmd;
	//部分字段，异构机器人未定义情况下均为0
	public byte robotid;
	public byte robot_level;
	public ushort robot_remainhp;
	public ushort robot_maxhp;
	public ushort small_shooter0_heat_cooling_rate;
	public ushort small_shooter0_heat_cooling_limit;
	public ushort small_shooter0_speed_limit;
	public ushort small_shooter1_heat_cooling_rate;
	public ushort small_shooter1_heat_cooling_limit;
	public ushort small_shooter1_speed_limit;
	public ushort big_shooter_heat_cooling_rate;
	public ushort big_shooter_heat_cooling_limit;
	public ushort big_shooter_speed_limit;
	public ushort max_chassis_power;

	// 主控电源输出情况 
	private byte mains_power_innerdata; // 设置或取出时先与data做或运算
	public byte mains_power_gimbal_output
    {
		get
        {
			return ProtoManager.GetBitValue(mains_power_innerdata, 0, 1);
		}
		set
        {
			ProtoManager.SetBitValue(ref mains_power_innerdata, value, 0, 1);
		}
	}
	public byte mains_power_chassis_output
    {
		get
        {
			return ProtoManager.GetBitValue(mains_power_innerdata, 1, 1);
		}
		set
        {
			ProtoManager.SetBitValue(ref mains_power_innerdata, value, 1, 1);
		}
	}
	public byte mains_power_shooter_output
    {
		get
        {
			return ProtoManager.GetBitValue(mains_power_innerdata, 2, 1);
		}
		set
        {
			ProtoManager.SetBitValue(ref mains_power_innerdata, value, 2, 1);
		}
	}
};

/// <summary>实时功率热量数据 0x0004</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuPowerAndHeatData
{
	public ushort cmd;//主控电源模块状态 chassis_volt 底盘输出电压 单位 mV
						//chassis_current 底盘输出电流 单位 mA
						//chassis_power 底盘输出功率 单位 W
	public ushort chassis_volt; 
	public ushort chassis_current;
	public float chassis_power;

	public ushort chassis_power_buffer;
	//机器人 ID1 发射机构 1 的枪口热量
	public ushort small_shooter0_heat;
	public ushort small_shooter1_heat;
	public ushort big_shooter_shooter_heat;
};

/// <summary>机器人位置数据 0x0008</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuRobotPos
{
	public ushort cmd;
	public float x;
	public float y;
	public float z;
	public float yaw;
};

/// <summary>机器人增益数据/buff数据 0x0002</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuRobotBuff
{
	public ushort cmd;
	private byte innerData; // 设置或取出时先与data做或运算
	public byte HealBuff
	{
		get
		{
			return ProtoManager.GetBitValue(innerData, 0, 1);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerData, value, 0, 1);
		}
	}
	public byte CoolBuff
	{
		get
		{
			return ProtoManager.GetBitValue(innerData, 1, 1);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerData, value, 1, 1);
		}
	}
	public byte DefenceBuff
	{
		get
		{
			return ProtoManager.GetBitValue(innerData, 2, 1);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerData, value, 2, 1);
		}
	}
	public byte AttackBuff
	{
		get
		{
			return ProtoManager.GetBitValue(innerData, 3, 1);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerData, value, 3, 1);
		}
	}
};

/// <summary>机器人增益数据/buff数据 0x0206</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuAreialEnergy
{
	public ushort cmd;
	public byte remainTime;

};

/// <summary>伤害数据 0x0206</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuRobotHurt
{
	public ushort cmd;
	private byte innerData; // 设置或取出时先与data做或运算
	public byte armor
	{
		get
		{
			return ProtoManager.GetBitValue(innerData, 0, 4);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerData, value, 0, 4);
		}
	}
	public byte hurttype
	{
		get
		{
			return ProtoManager.GetBitValue(innerData, 4, 4);
		}
		set
		{
			ProtoManager.SetBitValue(ref innerData, value, 4, 4);
		}
	}
};

/// <summary>实时射击数据 0x0207</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuRobotShoot
{
	public ushort cmd;
	public byte bulletType;
	public byte shooterID;
	public byte rate; // 射击频率
	public float speed; // 弹丸初速度
};

/// <summary>机器人剩余弹丸 0x0208</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuLeftBullet
{
	public ushort cmd;
	public ushort smallAvaliableBulletsNum;
	public ushort bigAvaliableBulletsNum;
	public ushort leftCoinsNum;

};

/// <summary>场地信息数据 0x0209</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuRFIDStatus
{
	public ushort cmd;
	private uint innerData; // 设置或取出时先与data做或运算

	// 己方基地增益点    
	public uint BaseArea
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 0, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 0, 1);
		}
	}
	// 己方高地增益点
	public uint UplandArea
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 1, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 1, 1);
		}
	}
	// 己方能量机关激活点
	public uint RuneArea
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 2, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 2, 1);
		}
	}
	// 己方飞坡增益点
	public uint FlyArea
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 3, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 3, 1);
		}
	}
	// 己方前哨站增益点
	public uint OutpostArea
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 4, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 4, 1);
		}
	}
	public uint IslandArea
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 5, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 5, 1);
		}
	}
	// 己方资源岛增益点
	public uint HomeArea
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 6, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 6, 1);
		}
	}
	// 己方工程对应检测到RFID状态,1=未激活，0=已激活
	public uint SapperRFID
	{
		get
		{
			return ProtoManager.GetBitValueFromUInt32(innerData, 7, 1);
		}
		set
		{
			ProtoManager.SetBitValueFromUInt32(ref innerData, value, 7, 1);
		}
	}
};

/// <summary>哨兵发送决策信息 0x020A</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuSiloInfo
{
	public ushort cmd;
	public byte launch_opening_status;
	public byte attack_target;
	public ushort target_change_time;
	public ushort operate_launch_cmd_time;
};
