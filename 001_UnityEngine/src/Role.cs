/*
 * Holds what is known about one robot or user in RoleData and wraps it in Role, which owns a map
 * of buffs and the attribute accessors. Role.Init must run first: it builds a fresh RoleData with
 * three weapons and all status objects, and a new empty buff map; before that, m_data and m_buffs
 * are null. Update then ticks every buff and the timers on each call. GetVal, SetVal, AddVal and
 * AddMaxVal read or change the base attribute array and create BroadcastAttrChange objects for
 * changes. The buff lookups search by each buff's own data rather than by map key.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

public class RobotModuleVision
{
	[Description("模块id")]
	public byte moudleID;
	[Description("模块类型")]
	public byte moudleType;
	[Description("模块子类型")]
	public byte moudleSubType;
	[Description("模块最新版本号"),Length("S1Common.Buff_Len_32")]
	public string newMoudleVersion;
	[Description("模块当前版本号"),Length("S1Common.Buff_Len_32")]
	public string curMoudleVersion;
	[Description("模块当前状态 " +
		 "0：查询无果 " +
		 "1：已是最新 " +
		 "2：低于最新 " +
		 "3: 高于最新 " +
		 "4:服务器解析出错")]
	public byte versionState;
	[Description("是否重要模块")]
	public byte moudleIsImportant;
}

public class RobotSNVision
{
	[Description("模块id")]
	public byte moudleID;
	[Description("模块类型")]
	public byte moudleType;
	[Description("模块子类型")]
	public byte moudleSubType;
	[Description("模块当前状态 " +
		 "0：非法 " +
		 "1：合法 ")]
	public byte SNState;
}

/// <summary>
/// Restart counts and online values for five client sub-programs.
/// </summary>
public class SubprogressData
{
	public int daemon_restart_count;
	public int yc_restart_count;
	public int marker_restart_count;
	public int rc_restart_count;
	public int videorecord_restart_count;
	
	public int daemon_online;
	public int yc_online;
	public int marker_online;
	public int rc_online;
	public int videorecord_online;
}


/// <summary>
/// State for one role; Role.Init replaces it as a whole, so these defaults apply afresh to each
/// initialized role.
/// </summary>
public class RoleData
{
	public string m_account;
	public string m_nickname;
	public string m_password;
	public ulong m_uid;
	public uint m_tid;
	public e_Role_Location m_curr_location;
	public e_Role_Location m_last_location;
	/// <summary>
	/// -1 here and on the team and seat fields below stands for unset until assigned.
	/// </summary>
	public long m_login_time = -1;
	public sbyte m_team_id = -1;												//所属队伍
	public sbyte m_seat_index = -1;
	public int m_ready_state = (int)eSelfCheckState.iInited;						//是否选择好准备状态
	public int clientStatus;													//客户端的接入状态，触发各种语音提示
	public RobotModule m_module;												// 模块状态
	public RobotOrginModuleStatus moduleInfo;									// 模块原始状态
	public vtm_speed_sync vtmData;								            	//视频数据量统计
	public hp_change_detail_val RTSHpChangeVal;									//RTS数据量统计
	public byte m_warningcount;													//警告次数

	//武器属性
	public Weapon smallShoot1;
	public Weapon bigShoot;
	public Weapon smallShoot2;
	public int smallShoot1_sum;
	public int smallShoot2_sum;
	public int bigShootSum;

	//预警信息
	public RobotStatus m_status;
	//机器人权限
	public int chassisPower = 1;
	public int shooterPower = 1;
	public int panPower = 1;
	//机器人行为
	public Performance m_performance;

	// 机器人状态 0:比赛前准备阶段 1:比赛中复活甲虫阶段 2:比赛中非复活甲虫阶段 3:比赛结算中
	public byte battleState;
	// 是否可远程兑换
	public byte canRemoteHeal;					//远程维修
	public byte canRemoteExchangeSmallBullet;	//远程兑换小弹丸
	public byte canRemoteExchangeBigBullet;		//远程兑换大弹丸
	// 用于倒计时的剩余购买复活机会
	public byte remaindBuyRevivalCount;
	// 购买复活甲所需金额
	public int buyRevivalPrice;
	// 比赛结算的倒计时
	public float battleStateCountDown;
	// 是否所在血条点上
	public byte isOnHpPoint;
	// 登录稳定性阶段
	public bool isLoginStability;
	// 底盘功率控制状态 0:未受控 非0:受控
	public byte chassisPowerCtrl;
	// 云台功率控制状态 0:未受控 非0:受控
	public byte gimbalPowerCtrl;
	// 发射机构功率控制状态 0:未受控 非0:受控
	public byte shooterPowerCtrl;
	// 是否占领对应机器人的堡垒1:占领红方堡垒 2:占领蓝方堡垒 0: 不占领
	public byte isOccupiedFort;
	// 对应机器人是否在补给区1:红方 2:蓝方 0: 不在
	public byte isOnSupplyBulletArea;
	// 状态标记 0 啥也没发生 1 陀螺低通滤波被关闭 2 RFID通讯时上板数据超时
	public byte isGaussianBlur;
	//检查超级电容电压误差支持时传回 1(true)检查结果错误，误差超30V 0(false)检查结果正常
	public byte checkCapEnergyError;
	//检查超级电容电压误差* 1000
	public int checkCapEnergy;
	//超级电容电压误差支持时传回 1(true)实时电压差值错误，误差超5V 0(false)实时电压差值正常
	public byte capEnergyError;
	//超级电容电压实时误差值* 1000
	public int capEnergy;
	//RFID检测异常
	public int RFIDDetectError;
	//当前底盘母线功率 * 1000
	public ushort curChassisEnergy;
	//用户设定的底盘母线功率修正值 * 1000
	public ushort fixChassisEnergy;
	//超电容量 * 1000
	public int curCapEnergy;

	//属性
	public float[] m_attrs_base = new float[(int)enumAttr.enumAttrNum];
	/// <summary>
	/// The base array is sized by enumAttr.enumAttrNum, the extra and talent arrays by
	/// enumAttr.Num; Role's accessors use only the base array.
	/// </summary>
	public float[] m_attrs_extra = new float[(int)enumAttr.Num];
	public float[] m_attrs_talents = new float[(int)enumAttr.Num];
	public enumS0DeadType m_dead_type;										//无人机死亡类型
	public int m_talent_level = 1;
	public uint checkInTimeStamp = 0;
	/// <summary>
	/// 120 is only the starting capacity; Queue does not cap its length, and the same holds for
	/// robotCapEnergy.
	/// </summary>
	public Queue<UnityEngine.Vector2> robotPower = new Queue<UnityEngine.Vector2>(120);		//机器人功率信息
	public Queue<UnityEngine.Vector2> robotCapEnergy = new Queue<UnityEngine.Vector2>(120);	//超级电容信息
	public Dictionary<RobotExceptionType, string> errorList = new Dictionary<RobotExceptionType, string>();
	//客户端网络环境相关数据，注意是客户端机器的信息
	public NetworkMonitorData networkMonitorData = new NetworkMonitorData();
	
	//客户端的子程序信息
	public SubprogressData subprogressData = new SubprogressData();
	
	//模块版本信息
	public List<RobotModuleVision> robotversions = new List<RobotModuleVision>();
	public List<RobotSNVision> robotSN = new List<RobotSNVision>();
	public bool robotVersionNewest;
	public bool robotSNError;
	public S1BattleProto2023ClientModuleVersionData rcVersion = 
				new S1BattleProto2023ClientModuleVersionData();

	// 机器人装甲帧码饼图数据
	public List<S1BattleProto2022ClientArmorLifeInfo> armorLifeData = 
	     	new List<S1BattleProto2022ClientArmorLifeInfo>();
	// 机器人异常弹丸统计数据
	public List<int> AbnormalityBulletStatisticsStr = new List<int>(){0,0,0};
	// 机器人是否是合法的国家
	public bool isCountryCodeLegal = true;
}

/// <summary>
/// Owns m_data and the buff map keyed by ulong; both are null until Init runs.
/// </summary>
public class Role
{
	//角色属性
	public RoleData m_data;
	public Dictionary<ulong, Buff> m_buffs;

	/// <summary>
	/// Replaces any earlier data and buffs, so calling Init again discards previous weapons,
	/// attributes and buffs.
	/// </summary>
	public virtual void Init(ulong uid, uint tid)
	{
		m_data = new RoleData();
		m_buffs = new Dictionary<ulong, Buff>();

		m_data.m_uid = uid;
		m_data.m_tid = tid;

		// Shooter indices 0, 1 and 2: two 17mm guns in slots Weapon1 and Weapon3, one 42mm gun in
		// Weapon2.
		m_data.smallShoot1 = new Weapon(enumSlotType.est_Weapon1, enumItemType.eit_17mmgun, enumHitType.Hit_17mm, 0);
		m_data.bigShoot = new Weapon(enumSlotType.est_Weapon2, enumItemType.eit_42mmgun, enumHitType.Hit_42mm, 1);
		m_data.smallShoot2 = new Weapon(enumSlotType.est_Weapon3, enumItemType.eit_17mmgun, enumHitType.Hit_17mm, 2);

		m_data.m_module = new RobotModule();
		m_data.moduleInfo = new RobotOrginModuleStatus();
		m_data.vtmData = new vtm_speed_sync();
		m_data.RTSHpChangeVal = new hp_change_detail_val();

		m_data.m_status = new RobotStatus();
		m_data.m_performance = new Performance();
		// RoleData already creates these two in its field initializers; these lines swap in new
		// instances.
		m_data.networkMonitorData = new NetworkMonitorData();
		m_data.subprogressData = new SubprogressData();
	}

	public virtual void Release()
	{
	}

	/// <summary>
	/// Buffs always update before timers.
	/// </summary>
	public virtual void Update()
	{
		//更新buff
		UpdateBuffs();

		//更新计时器
		UpdateTimers();
	}

	/// <summary>
	/// The base version ignores e and always returns 1; DequeuePacket likewise always returns null.
	/// </summary>
	public virtual int EnqueuePacket(object e)
	{
		return 1;
	}

	public virtual object DequeuePacket()
	{
		return null;
	}

	protected virtual void ProcessPacket()
	{
	}

	protected virtual void UpdateBuffs()
	{
		// Walks by index from the end with ElementAt instead of foreach, so no enumerator is held
		// while a buff's Update runs and may change m_buffs; each ElementAt walks the dictionary
		// from the start, so one pass over n buffs costs about n²/2 steps.
		for (int i = m_buffs.Count - 1; i >= 0; i--)
		{
			m_buffs.ElementAt(i).Value.Update();
		}
	}

	protected virtual void UpdateTimers()
	{
	}

	public float GetVal(enumAttr attrType)
	{
		return m_data.m_attrs_base[(int)attrType];
	}

	/// <summary>
	/// Reads the old value before overwriting it, then builds a BroadcastAttrChange with the role,
	/// new value, old value and attribute in that order; always returns true.
	/// </summary>
	public bool SetVal(float val, enumAttr attrType)
	{
		//记录之前的数据
		float old_val = GetVal(attrType);

		//赋值新的数据
		m_data.m_attrs_base[(int)attrType] = val;

		//广播改变的属性
		var t_changed = new BroadcastAttrChange<Role, float, float, enumAttr>(this, val, old_val, attrType);

		return true;
	}

	/// <summary>
	/// Common.Attr_AddVal receives the change, the limit flag and the base array, and its result
	/// goes only into the broadcast; the method returns val, the requested change, so AddVal(5, a)
	/// returns 5 whatever new_val is.
	/// </summary>
	public float AddVal(float val, enumAttr attrType, bool haveLimit = true)
	{
		//记录之前的数据
		float old_val = GetVal(attrType);

		//赋值新的数据
		float new_val = Common.Attr_AddVal(val, attrType, haveLimit, m_data.m_attrs_base);

		//广播改变的属性
		var t_changed = new BroadcastAttrChange<Role, float, float, float, enumAttr, bool>(this, val, new_val, old_val, attrType, haveLimit);

		return val;
	}

	/// <summary>
	/// Passes straight to Common.Attr_AddMaxVal with the base array; addCurr defaults to true.
	/// </summary>
	public bool AddMaxVal(float val, enumAttr attrType, bool addCurr = true)
	{
		return Common.Attr_AddMaxVal(val, attrType, addCurr, m_data.m_attrs_base);
	}

	/// <summary>
	/// Scans every buff and compares the buff's own m_data.m_uid, not the dictionary key; returns
	/// the first match or null, in time linear in the buff count.
	/// </summary>
	public Buff FindBuff_ByUID(ulong uid)
	{
		foreach (var b in m_buffs)
		{
			if (b.Value.m_data.m_uid == uid)
			{
				return b.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// Always returns a new list, empty when no buff has that tid; every buff of that tid is
	/// included.
	/// </summary>
	public List<Buff> FindBuff_ByTid(uint tid)
	{
		List<Buff> blist = new List<Buff>();
		foreach (var b in m_buffs)
		{
			if (b.Value.m_data.m_tid == tid)
			{
				blist.Add(b.Value);
			}
		}
		return blist;
	}
}

/// <summary>
/// User adds nothing to Role.
/// </summary>
public class User : Role
{
}
