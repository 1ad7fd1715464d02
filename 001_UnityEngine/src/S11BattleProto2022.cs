/*
 * Defines the battle-state messages, each an S1ProtoBase subclass whose public fields Pack writes
 * to a ByteBuffer and UnPack reads back in the same order, always starting with a 16-bit command
 * value. GetSize returns the payload length in bytes and must equal the sum of the widths Pack
 * writes. Where a class has fields after the marked point, GetSize is written as the bytes before
 * that point plus the bytes after it. No UnPack here looks at the header or the payload length,
 * and each returns the instance it filled. Adding, removing, reordering or retyping a field means
 * changing Pack, UnPack and GetSize together.
 */
using System.ComponentModel;

[Description("比赛状态信息0x0001 AllRobot 1Hz-StuGameStatus")]
public class S1BattleProto2022StuGameStatus : S1ProtoBase /* 14 */
{
    public ushort cmd;
    [Description("比赛类型")]
    public byte GameMode;
    [Description("比赛阶段")]
    public byte GameStatus;
    [Description("当前阶段剩余时间")]
    public ushort RemainTime;
    [Description("机器人接收到该指令的精确unix时间(ms), 服务器这不做处理，占据协议字段")]
    public ulong SyncTimeStamp;

	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(cmd);
		buffer.WriteByte(GameMode);
		buffer.WriteByte(GameStatus);
		buffer.WriteUShort(RemainTime);
		buffer.WriteULong(SyncTimeStamp);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		cmd = buffer.ReadUShort();
		GameMode = buffer.ReadByte();
		GameStatus = buffer.ReadByte();
		RemainTime = buffer.ReadUShort();
		SyncTimeStamp = buffer.ReadULong();
		return this;
	}

	public override int GetSize()
	{
		// Sum of the widths: 2 for cmd, 1 each for GameMode and GameStatus, 2 for RemainTime and 8
		// for SyncTimeStamp, giving 14.
		return 14;
	}
};

[Description("比赛结果数据0x0002 AllRobot Trigger-StuGameResult")]
public class S1BattleProto2022StuGameResult : S1ProtoBase /* 3 */
{
    public ushort cmd;
    [Description("0tie 1red 2blue")]
    public byte Winner;

	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(cmd);
		buffer.WriteByte(Winner);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		cmd = buffer.ReadUShort();
		Winner = buffer.ReadByte();
		return this;
	}

	public override int GetSize()
	{
		// 2 for cmd plus 1 for Winner.
		return 3;
	}
};

[Description("伤害状态0x206 SingleRobot Trigger-StuRobotHurt")]
public class S1BattleProto2022StuRobotHurt : S1ProtoBase /* 4 */
{
    public ushort Cmd;
    public byte Armor;
    [Description("伤害类型 0x0打击 0x1模块离线 0x02超射速 0x03超热量 0x04超功率 0x05撞击")]
    public byte Hurttype;

	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(Cmd);
		buffer.WriteByte(Armor);
		buffer.WriteByte(Hurttype);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		Cmd = buffer.ReadUShort();
		Armor = buffer.ReadByte();
		Hurttype = buffer.ReadByte();
		return this;
	}

	public override int GetSize()
	{
		// 2 for Cmd plus one byte each for Armor and Hurttype gives 4.
		return 4;
	}
};

[Description("机器人血量数据0x0003 AllRobot 1Hz-StuRobotCurrentHP")]
public class S1BattleProto2022StuRobotCurrentHP : S1ProtoBase /* 34 */
{
    public ushort cmd;
    public ushort redHero;
    public ushort redSapper;
    public ushort redInfantry_1;
    public ushort redInfantry_2;
    public ushort redInfantry_3;
    public ushort redGuard;
    public ushort redOutpost;// 前哨站
    public ushort redBase;
    public ushort blueHero;
    public ushort blueSapper;
    public ushort blueInfantry_1;
    public ushort blueInfantry_2;
    public ushort blueInfantry_3;
    public ushort blueGuard;
    public ushort blueOutpost;// 前哨站
    public ushort blueBase;

	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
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
	/// <summary>
	/// The seventeen values before the marked point come first, so bytes 0 to 33 keep the cmd, red,
	/// blue layout and the ten later values occupy bytes 34 to 53.
	/// </summary>
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(cmd);
		buffer.WriteUShort(redHero);
		buffer.WriteUShort(redSapper);
		buffer.WriteUShort(redInfantry_1);
		buffer.WriteUShort(redInfantry_2);
		buffer.WriteUShort(redInfantry_3);
		buffer.WriteUShort(redGuard);
		buffer.WriteUShort(redOutpost);
		buffer.WriteUShort(redBase);
		buffer.WriteUShort(blueHero);
		buffer.WriteUShort(blueSapper);
		buffer.WriteUShort(blueInfantry_1);
		buffer.WriteUShort(blueInfantry_2);
		buffer.WriteUShort(blueInfantry_3);
		buffer.WriteUShort(blueGuard);
		buffer.WriteUShort(blueOutpost);
		buffer.WriteUShort(blueBase);
		buffer.WriteUShort(Hero);
		buffer.WriteUShort(Sapper);
		buffer.WriteUShort(Infantry_1);
		buffer.WriteUShort(Infantry_2);
		buffer.WriteUShort(Guard);
		buffer.WriteUShort(Outpost);
		buffer.WriteUShort(Base);
		buffer.WriteUShort(damage_difference);
		buffer.WriteUShort(enemy_outpost_HP);
		buffer.WriteUShort(enemy_base_HP);
	}

	/// <summary>
	/// The ten later values are read unconditionally, so an incoming payload must be the full 54
	/// bytes for them to line up with these fields.
	/// </summary>
	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		cmd = buffer.ReadUShort();
		redHero = buffer.ReadUShort();
		redSapper = buffer.ReadUShort();
		redInfantry_1 = buffer.ReadUShort();
		redInfantry_2 = buffer.ReadUShort();
		redInfantry_3 = buffer.ReadUShort();
		redGuard = buffer.ReadUShort();
		redOutpost = buffer.ReadUShort();
		redBase = buffer.ReadUShort();
		blueHero = buffer.ReadUShort();
		blueSapper = buffer.ReadUShort();
		blueInfantry_1 = buffer.ReadUShort();
		blueInfantry_2 = buffer.ReadUShort();
		blueInfantry_3 = buffer.ReadUShort();
		blueGuard = buffer.ReadUShort();
		blueOutpost = buffer.ReadUShort();
		blueBase = buffer.ReadUShort();
		Hero = buffer.ReadUShort();
		Sapper = buffer.ReadUShort();
		Infantry_1 = buffer.ReadUShort();
		Infantry_2 = buffer.ReadUShort();
		Guard = buffer.ReadUShort();
		Outpost = buffer.ReadUShort();
		Base = buffer.ReadUShort();
		damage_difference = buffer.ReadUShort();
		enemy_outpost_HP = buffer.ReadUShort();
		enemy_base_HP = buffer.ReadUShort();
		return this;
	}

	public override int GetSize()
	{
		// 34 is cmd plus the 16 red and blue values at 2 bytes each (2 + 32); 20 is the ten later
		// values at 2 bytes each, for 54 in all.
		return 34 + 20;
	}
};

[Description("比赛场地数据0x0101 SelfTeam Trigger-StuEnvStatus")]
public class S1BattleProto2022StuEnvStatus : S1ProtoBase /* 46 */
{
    public ushort cmd;
    [Description("")]
    public uint Num1AddBloodPointStatus;
    public uint Num2AddBloodPointStatus;
    public uint Num3AddBloodPointStatus;
    public uint RuneRfidStatus;       //能量机关RFID激活
    public uint SmallRuneStatus;      //小能量机关激活状态
    public uint BigRuneStatus;        //大能量机关激活状态
    [Description("己方环形高地R2占领状态，1已占领")]
    public uint RingUpland;
    [Description("己方梯形高地R3占领状态，1已占领")]
    public uint TrapezoidR3;
    [Description("己方梯形高地R4占领状态，1已占领")]
    public uint TrapezoidR4;
    [Description("己方基地护盾状态，1有护盾血量 0无虚拟护盾血量")]
    public uint BaseShieldStatus; // 1.基地护盾状态，1有护盾血量 0无虚拟护盾血量
    [Description("己方前哨站状态 1存活 0被击毁")]
    public uint OutpostStatus;

	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public uint CenterUpland;
	public uint Trapezoid;
	public uint LastHittedByDartTime;
	public uint LastHittedByDartTarget;
	public uint CenterPointStatus;
	public uint Fortress;
	public uint Outpost;
	public uint Base;
	/// <summary>
	/// Eleven uints follow cmd, then the eight after the marked point; moving any one of them
	/// shifts the offset of every field behind it.
	/// </summary>
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(cmd);
		buffer.WriteUInt(Num1AddBloodPointStatus);
		buffer.WriteUInt(Num2AddBloodPointStatus);
		buffer.WriteUInt(Num3AddBloodPointStatus);
		buffer.WriteUInt(RuneRfidStatus);
		buffer.WriteUInt(SmallRuneStatus);
		buffer.WriteUInt(BigRuneStatus);
		buffer.WriteUInt(RingUpland);
		buffer.WriteUInt(TrapezoidR3);
		buffer.WriteUInt(TrapezoidR4);
		buffer.WriteUInt(BaseShieldStatus);
		buffer.WriteUInt(OutpostStatus);
		buffer.WriteUInt(CenterUpland);
		buffer.WriteUInt(Trapezoid);
		buffer.WriteUInt(LastHittedByDartTime);
		buffer.WriteUInt(LastHittedByDartTarget);
		buffer.WriteUInt(CenterPointStatus);
		buffer.WriteUInt(Fortress);
		buffer.WriteUInt(Outpost);
		buffer.WriteUInt(Base);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		cmd = buffer.ReadUShort();
		Num1AddBloodPointStatus = buffer.ReadUInt();
		Num2AddBloodPointStatus = buffer.ReadUInt();
		Num3AddBloodPointStatus = buffer.ReadUInt();
		RuneRfidStatus = buffer.ReadUInt();
		SmallRuneStatus = buffer.ReadUInt();
		BigRuneStatus = buffer.ReadUInt();
		RingUpland = buffer.ReadUInt();
		TrapezoidR3 = buffer.ReadUInt();
		TrapezoidR4 = buffer.ReadUInt();
		BaseShieldStatus = buffer.ReadUInt();
		OutpostStatus = buffer.ReadUInt();
		CenterUpland = buffer.ReadUInt();
		Trapezoid = buffer.ReadUInt();
		LastHittedByDartTime = buffer.ReadUInt();
		LastHittedByDartTarget = buffer.ReadUInt();
		CenterPointStatus = buffer.ReadUInt();
		Fortress = buffer.ReadUInt();
		Outpost = buffer.ReadUInt();
		Base = buffer.ReadUInt();
		return this;
	}

	public override int GetSize()
	{
		// 46 is 2 for cmd plus 11 uints at 4 bytes each; 32 is the 8 later uints at 4 bytes each,
		// giving 78.
		return 46 + 32;
	}
};

[Description("补给站状态包0x0102 SelfTeam Trigger-StuSupplyStatus")]
public class S1BattleProto2022StuSupplyStatus : S1ProtoBase /* 6 */
{
    public ushort Cmd;
    [Description("1号补给口 2号补给口")]
    public byte SupplyEnvId;
    [Description("0无 1\\101英雄 2\\102工程 3 4 5\\103 104 105步兵")]
    public byte SupplyRobotId;
    [Description("0关闭 1准备中 2子弹下落")]
    public byte SupplyEnvStatus;
    [Description("子弹数量 50 100 150 200")]
    public byte BulletsNum;

	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(Cmd);
		buffer.WriteByte(SupplyEnvId);
		buffer.WriteByte(SupplyRobotId);
		buffer.WriteByte(SupplyEnvStatus);
		buffer.WriteByte(BulletsNum);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		Cmd = buffer.ReadUShort();
		SupplyEnvId = buffer.ReadByte();
		SupplyRobotId = buffer.ReadByte();
		SupplyEnvStatus = buffer.ReadByte();
		BulletsNum = buffer.ReadByte();
		return this;
	}

	public override int GetSize()
	{
		// 2 for Cmd plus four single bytes gives 6.
		return 6;
	}
};

[Description("裁判警告命令0x0104 SelfTeam Trigger-StuWarning")]
public class S1BattleProto2022StuWarning : S1ProtoBase /* 4 */
{
    public ushort Cmd;
    [Description("1黄牌 2红牌 3判负")]
    public byte WarningLevel;
    [Description("判负时：0    Other：RobotId")]
    public byte WarningRobot;

	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public byte LastWarningLevel;
	public byte LastWarningRobot;
	public byte WarningCount;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(Cmd);
		buffer.WriteByte(WarningLevel);
		buffer.WriteByte(WarningRobot);
		buffer.WriteByte(LastWarningLevel);
		buffer.WriteByte(LastWarningRobot);
		buffer.WriteByte(WarningCount);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		Cmd = buffer.ReadUShort();
		WarningLevel = buffer.ReadByte();
		WarningRobot = buffer.ReadByte();
		LastWarningLevel = buffer.ReadByte();
		LastWarningRobot = buffer.ReadByte();
		WarningCount = buffer.ReadByte();
		return this;
	}

	public override int GetSize()
	{
		// 4 covers Cmd, WarningLevel and WarningRobot; 3 covers the three later bytes, for 7.
		return 4 + 3;
	}
};

[Description("飞镖发射口倒计时0x0105 SelfTeam 1Hz-StuMissileRemainingTime")]
public class S1BattleProto2022StuMissileRemainingTime : S1ProtoBase /* 3 */
{
    public ushort Cmdid;
    [Description("15s倒计时")]
    public byte Time;

	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(Cmdid);
		buffer.WriteByte(Time);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		Cmdid = buffer.ReadUShort();
		Time = buffer.ReadByte();
		return this;
	}

	public override int GetSize()
	{
		return 3;
	}
};

[Description("人工智能挑战赛加成与惩罚区状态0x00005 AllRobot 1Hz-StuICRA_Buff_Debuff_Zone_Status")]
public class S1BattleProto2022StuICRABuffDebuffZoneStatus : S1ProtoBase /* 14 */
{
    public ushort cmd;
    [Description("F1区域激活状态")]
    public byte F1Status;
    [Description("F1区域状态信息")]
    public byte F1StatusInfo;
    [Description("F2区域激活状态")]
    public byte F2Status;
    [Description("F2区域状态信息")]
    public byte F2StatusInfo;
    public byte F3Status;
    public byte F3StatusInfo;
    public byte F4Status;
    public byte F4StatusInfo;
    public byte F5Status;
    public byte F5StatusInfo;
    public byte F6Status;
    public byte F6StatusInfo;

	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(cmd);
		buffer.WriteByte(F1Status);
		buffer.WriteByte(F1StatusInfo);
		buffer.WriteByte(F2Status);
		buffer.WriteByte(F2StatusInfo);
		buffer.WriteByte(F3Status);
		buffer.WriteByte(F3StatusInfo);
		buffer.WriteByte(F4Status);
		buffer.WriteByte(F4StatusInfo);
		buffer.WriteByte(F5Status);
		buffer.WriteByte(F5StatusInfo);
		buffer.WriteByte(F6Status);
		buffer.WriteByte(F6StatusInfo);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		cmd = buffer.ReadUShort();
		F1Status = buffer.ReadByte();
		F1StatusInfo = buffer.ReadByte();
		F2Status = buffer.ReadByte();
		F2StatusInfo = buffer.ReadByte();
		F3Status = buffer.ReadByte();
		F3StatusInfo = buffer.ReadByte();
		F4Status = buffer.ReadByte();
		F4StatusInfo = buffer.ReadByte();
		F5Status = buffer.ReadByte();
		F5StatusInfo = buffer.ReadByte();
		F6Status = buffer.ReadByte();
		F6StatusInfo = buffer.ReadByte();
		return this;
	}

	public override int GetSize()
	{
		// 2 for cmd plus 6 zones at 2 bytes each gives 14.
		return 14;
	}
};

[Description("飞机和哨兵剩余子弹0x0208 空中or哨兵or英雄 10Hz-StuLeftBullet")]
public class S1BattleProto2022StuLeftBullet : S1ProtoBase /* 8 */
{
    public ushort Cmd;
    public ushort smallAvaliableBulletsNum;//小弹丸数量
    public ushort bigAvaliableBulletsNum;//大弹丸（英雄）
    [Description("剩余金币数量")]
    public ushort leftCoinsNum;

	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(Cmd);
		buffer.WriteUShort(smallAvaliableBulletsNum);
		buffer.WriteUShort(bigAvaliableBulletsNum);
		buffer.WriteUShort(leftCoinsNum);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		Cmd = buffer.ReadUShort();
		smallAvaliableBulletsNum = buffer.ReadUShort();
		bigAvaliableBulletsNum = buffer.ReadUShort();
		leftCoinsNum = buffer.ReadUShort();
		return this;
	}

	public override int GetSize()
	{
		return 8;
	}
};

[Description("RFID状态0x0209 SingleRobot 1Hz-StuRFIDStatus")]
public class S1BattleProto2022StuRFIDStatus : S1ProtoBase /* 34 */
{
    public ushort Cmd;
    public uint BaseArea;    //己方基地增益点
    public uint UplandArea;      //己方高地增益点
    public uint RuneArea;      //己方能量机关激活点
    public uint FlyArea;      //己方飞行堡垒增益点
    public uint OutpostArea;      //己方前哨岗增益点
    public uint IslandArea;   //己方技术孤岛
    public uint HomeArea;
    public uint SapperRFID;

	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(Cmd);
		buffer.WriteUInt(BaseArea);
		buffer.WriteUInt(UplandArea);
		buffer.WriteUInt(RuneArea);
		buffer.WriteUInt(FlyArea);
		buffer.WriteUInt(OutpostArea);
		buffer.WriteUInt(IslandArea);
		buffer.WriteUInt(HomeArea);
		buffer.WriteUInt(SapperRFID);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		Cmd = buffer.ReadUShort();
		BaseArea = buffer.ReadUInt();
		UplandArea = buffer.ReadUInt();
		RuneArea = buffer.ReadUInt();
		FlyArea = buffer.ReadUInt();
		OutpostArea = buffer.ReadUInt();
		IslandArea = buffer.ReadUInt();
		HomeArea = buffer.ReadUInt();
		SapperRFID = buffer.ReadUInt();
		return this;
	}

	public override int GetSize()
	{
		// 2 for Cmd plus 8 uints at 4 bytes each gives 34.
		return 34;
	}
};

[Description("飞镖机器人客户端指令数据0x020A 飞镖站 10Hz-StuSiloInfo")]
public class S1BattleProto2022StuSiloInfo : S1ProtoBase /* 8 */
{
    public ushort Cmd;
    [Description("当前飞镖发射口状态 1关闭 2运行中 0开启")]
    public byte LaunchOpeningStatus;
    [Description("打击目标 0前哨站 1基地")]
    public byte AttackTarget;
    [Description("切换打击目标时的比赛剩余时间(s) 默认0")]
    public ushort TargetChangeTime;
    [Description("最后一次发起发射飞镖的比赛剩余时间(s) 默认0")]
    public ushort OperateLaunchCmdTime;

	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(Cmd);
		buffer.WriteByte(LaunchOpeningStatus);
		buffer.WriteByte(AttackTarget);
		buffer.WriteUShort(TargetChangeTime);
		buffer.WriteUShort(OperateLaunchCmdTime);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		Cmd = buffer.ReadUShort();
		LaunchOpeningStatus = buffer.ReadByte();
		AttackTarget = buffer.ReadByte();
		TargetChangeTime = buffer.ReadUShort();
		OperateLaunchCmdTime = buffer.ReadUShort();
		return this;
	}

	public override int GetSize()
	{
		// 2 for Cmd, 1 each for LaunchOpeningStatus and AttackTarget, and 2 each for the two times
		// give 8.
		return 8;
	}
};

[Description("机器人Buff包 0x0204 单个机器人 1Hz-StuRobotBuff")]
public class S1BattleProto2022StuRobotBuff : S1ProtoBase /* 6 */
{
    public ushort Cmd;
    [Description("加血BUFF")]
    public byte HealBuff;
    [Description("冷却Buff")]
    public byte CoolBuff;
    [Description("防御Buff")]
    public byte DefenceBuff;
    [Description("攻击Buff")]
    public byte AttackBuff;

	// Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
	public byte DefenceDeBuff;
	public byte RemainingEnergy;
	public override void Pack(ByteBuffer buffer)
	{
		buffer.WriteUShort(Cmd);
		buffer.WriteByte(HealBuff);
		buffer.WriteByte(CoolBuff);
		buffer.WriteByte(DefenceBuff);
		buffer.WriteByte(AttackBuff);
		buffer.WriteByte(DefenceDeBuff);
		buffer.WriteByte(RemainingEnergy);
	}

	public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
	{
		Cmd = buffer.ReadUShort();
		HealBuff = buffer.ReadByte();
		CoolBuff = buffer.ReadByte();
		DefenceBuff = buffer.ReadByte();
		AttackBuff = buffer.ReadByte();
		DefenceDeBuff = buffer.ReadByte();
		RemainingEnergy = buffer.ReadByte();
		return this;
	}

	public override int GetSize()
	{
		// 6 is Cmd plus the four buff bytes; 2 is the two later bytes, for 8.
		return 6 + 2;
	}
};
