/*
 * Holds one air-support status record and converts it to and from a ByteBuffer. Pack and UnPack
 * handle the same 24 fields in the same order and with the same widths, and GetSize returns their
 * byte total, 54. The three methods must therefore change together whenever a field is added,
 * removed or retyped. UnPack fills this instance in place and returns it.
 */
using System.ComponentModel;

/// <summary>
/// 属性类
/// </summary>
public class S1BattleProto2022AirplaneStatusNotify : S1ProtoBase
{
    public byte robotid;
	// 是否允许发射打击(1允许 0禁止)
	[ DescriptionAttribute("是否在射击")]
    public byte isFire;
	// 本次支援禁止剩余时间(空中支援剩余CD) 单位时间为毫秒，时间为0表示本次支援未禁止，也就是可以射击
	[ DescriptionAttribute("禁止空中支援的剩余时间(冷却时间) 单位ms")]
    public int leftForbidTime;
	// 是否自动续时 0 不自动续时  1自动续时
	[ DescriptionAttribute("是否免费时间用完自动续费 0 否 1是")]
    public byte autoPayForFireTime;
	//剩余免费空中支援时间 单位ms
	[ DescriptionAttribute("剩余免费空中支援时间  单位ms")]
	public int leftFreeFireTime;
	//能否发动空中支援
	[ DescriptionAttribute("能否发起空中支援（1代表可以，0.选手未登录, -1.非比赛阶段 ,-2机器人未登录, -3.机器人罚下 ,-4.离线,-5.金币不足,-6.冷却禁止ing）")]
	public short canCallAirSupport;
	// 每次支援扣除的金币数量
	[ DescriptionAttribute("每次空中支援已消耗的金币数量 ")]
	public short costForThisTime;
	// 当前可用弹丸数量
	[ DescriptionAttribute("当前可用弹丸数量（超发才是负数）")]
	public short curBullet;
	// 可用最大弹丸数
	[ DescriptionAttribute("可用最大弹丸数量")]
	public ushort maxBullet;
	// 基地发动空中支援的次数 本局已发动空中支援的次数
	[ DescriptionAttribute("本局已发起空中支援的次数")]
	public ushort usedSupportCount;
	//无免费时间时，空中支援每秒花费金币数
	[ DescriptionAttribute("无免费时间时，空中支援每秒花费金币数")]
	public ushort costPerSecond;
	//已造成的伤害量 
	[ DescriptionAttribute("已造成的伤害量")]
	public uint dmg;
	// 当前禁用的枪口剩余时间 单位ms
	[ DescriptionAttribute("超射速枪口断电剩余时间 单位ms")]
	public int shooterOffLeftTime;
	//本次空中支援距离到达时间上限，剩余时间（一次支援的上限时间 - 本次支援已使用时间）
	[ DescriptionAttribute("本次空中支援距离到达时间上限，剩余时间（一次支援的上限时间 - 本次支援已使用时间）")]
	public int leftFireTimeToMax;
	// 一次支援的上限时间
	[ DescriptionAttribute("一次支援的上限时间")]
	public int oneSupportTimeMax;
	//当前等级照射进度
	[ DescriptionAttribute("当前等级照射进度")]
	public ushort laserCounterProgress;
	//当前等级进度上限
	[ DescriptionAttribute("当前等级进度上限")]
	public ushort laserCounterProgressLimit;
	//激光锁定枪口数
	[ DescriptionAttribute("激光已锁定枪口数")]
	public byte laserLockShooterCnt;
	//激光照射难度等级
	[ DescriptionAttribute("激光照射难度等级")]
	public byte laserDetectDifficultyLevel;
	//触发反制锁定的总反制次数
	[ DescriptionAttribute("触发反制锁定的总反制次数")]
	public byte laserLockShooterTriggerFixCnt;
	//当前反制枪口剩余多少秒
	[ DescriptionAttribute("当前反制枪口剩余多少秒")]
	public int laserLockShooterLeftTime;
	//反制信号触发(1信号中未被触发，0已被触发)
	public byte isLaserTrigger;
	//是否可以金币解锁反制 0不可 1可以
	[ DescriptionAttribute("是否可以金币解锁反制(0不可,1可以)")]
	public byte canGoldUnlockCounter;
	//当前解锁反制所需金币数
	[ DescriptionAttribute("当前解锁反制所需金币数")]
	public ushort goldUnlockCost;
	
	/// <summary>
	/// The field order here is the wire layout. The other side decodes by position, so swapping two
	/// lines, or widening a byte to a short, shifts every later field.
	/// </summary>
	public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(robotid);
        buffer.WriteByte(isFire);
        buffer.WriteInt(leftForbidTime);
        buffer.WriteByte(autoPayForFireTime);
        buffer.WriteInt(leftFreeFireTime);
        // Written as a signed short because this field carries negative reason codes as well as 1
        // for allowed.
        buffer.WriteShort(canCallAirSupport);
        buffer.WriteShort(costForThisTime);
        // Also signed, because the current bullet count may go below zero.
        buffer.WriteShort(curBullet);
        buffer.WriteUShort(maxBullet);
        buffer.WriteUShort(usedSupportCount);
        buffer.WriteUShort(costPerSecond);
        buffer.WriteUInt(dmg);
        buffer.WriteInt(shooterOffLeftTime);

        buffer.WriteInt(leftFireTimeToMax);
        buffer.WriteInt(oneSupportTimeMax);
        buffer.WriteUShort(laserCounterProgress);
        buffer.WriteUShort(laserCounterProgressLimit);
        buffer.WriteByte(laserLockShooterCnt);
        buffer.WriteByte(laserDetectDifficultyLevel);
        buffer.WriteByte(laserLockShooterTriggerFixCnt);
        buffer.WriteInt(laserLockShooterLeftTime);
        buffer.WriteByte(isLaserTrigger);
        
        buffer.WriteByte(canGoldUnlockCounter);
        buffer.WriteUShort(goldUnlockCost);

    }

    /// <summary>
    /// Reads all 54 bytes without consulting header.dataLen, unlike the length-checked reads in the
    /// control request, so the buffer must hold the full record.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        {
            robotid = buffer.ReadByte();
            isFire = buffer.ReadByte();
            leftForbidTime = buffer.ReadInt();
            autoPayForFireTime = buffer.ReadByte();
            leftFreeFireTime = buffer.ReadInt();
            canCallAirSupport = buffer.ReadShort();
            costForThisTime = buffer.ReadShort();
            curBullet = buffer.ReadShort();
            maxBullet = buffer.ReadUShort();
            usedSupportCount = buffer.ReadUShort();
            costPerSecond = buffer.ReadUShort();
            dmg = buffer.ReadUInt();
            shooterOffLeftTime = buffer.ReadInt();

            leftFireTimeToMax = buffer.ReadInt();
            oneSupportTimeMax = buffer.ReadInt();
            laserCounterProgress = buffer.ReadUShort();
            laserCounterProgressLimit = buffer.ReadUShort();
            laserLockShooterCnt = buffer.ReadByte();
            laserDetectDifficultyLevel = buffer.ReadByte();
            laserLockShooterTriggerFixCnt = buffer.ReadByte();
            laserLockShooterLeftTime = buffer.ReadInt();
            isLaserTrigger = buffer.ReadByte();
            
            canGoldUnlockCounter = buffer.ReadByte();
            goldUnlockCost = buffer.ReadUShort();
        }

        // Returns the same object it just filled rather than a new one, so the result shares state
        // with any later reuse of this instance.
        return this;
    }

    /// <summary>
    /// Sum of the field widths in declaration order: 1 for each byte, 2 for each short or ushort, 4
    /// for each int or uint. The total is 54 and must match what Pack writes.
    /// </summary>
    public override int GetSize()
    {
        return 1 + 1 + 4 + 1 + 4 + 2 + 2 + 2 + 2 + 2 + 2 + 4 + 4 + 4 + 4 + 2 + 2 + 1 + 1 + 1 + 4 + 1 + 1 + 2;
    }
}
