/*
 * Three fixed-layout battle messages, each derived from S1ProtoBase, that turn their public fields
 * into bytes and back through a ByteBuffer. Pack writes the fields in declaration order. UnPack
 * reads them in that same order into the current instance and returns it. GetSize reports the byte
 * total those writes produce. The three must stay in step, because a field added to one but not
 * the others shifts every later field on the receiving side. The Description attributes attach
 * readable text to types and fields and are not used by Pack or UnPack.
 */
using System.ComponentModel;

/// <summary>
/// Two bytes: the engineer robot's id, then a flag whose description defines 1 as allowed and 0 as
/// not allowed. No other value is rejected when packing or unpacking, so a receiver sees whatever
/// byte was sent.
/// </summary>
[Description("工程是否允许开启无线充电标志 EngineerWirelessChargingEnableSync")]
public class S1BattleProto2025EngineerWirelessChargingEnableSync : S1ProtoBase
{
    // 工程机器人ID
    public byte RobotS0Id;

    [Description("1允许开启；0不允许开启")]
    public byte WirelessChargingEnable;

    public override void Pack(ByteBuffer buffer)
    {

        // 工程机器人ID
        buffer.WriteByte(RobotS0Id);

        buffer.WriteByte(WirelessChargingEnable);
    }

    /// <summary>
    /// The header argument is not consulted; both bytes are taken from the buffer's current read
    /// position, in the order Pack wrote them.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {

        // 工程机器人ID
        RobotS0Id = buffer.ReadByte();

        WirelessChargingEnable = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        
    	// RobotS0Id (1) + WirelessChargingEnable (1) = 2 bytes.
    	int nLength = 2;
	    
	    return nLength;
    }
}
/// <summary>
/// Air-support state for one robot, packed as 24 fields of mixed width. Times are documented in
/// milliseconds, and several fields are signed so that negative values survive the round trip.
/// </summary>
public class S1BattleProto2022AirplaneStatusNotify : S1ProtoBase
{
    /// <summary>
    /// 机器人�?
    /// </summary>
    public byte robotid;
    /// <summary>
    /// �?否在�?�?
    /// </summary>
    [Description("�?否在�?�?")]
    public byte isFire;
    /// <summary>
    /// 禁�?�空�?�?援的剩余时间(冷却时间) 单位ms
    /// </summary>
    [Description("禁�?�空�?�?援的剩余时间(冷却时间) 单位ms")]
    public int leftForbidTime;
    /// <summary>
    /// �?否免费时间用完自动续�? 0 �? 1�?
    /// </summary>
    [Description("�?否免费时间用完自动续�? 0 �? 1�?")]
    public byte autoPayForFireTime;
    /// <summary>
    /// 剩余免费空中�?援时�?  单位ms
    /// </summary>
    [Description("剩余免费空中�?援时�?  单位ms")]
    public int leftFreeFireTime;
    /// <summary>
    /// 能否发起空中�?援（1代表�?以，0.选手�?�?登录, -1.非比赛阶�? ,-2机器人未登录, -3.机器人罚�? ,-4.离线,-5.金币不足,-6.冷却禁�??ing�?
    /// </summary>
    [Description("能否发起空中�?援（1代表�?以，0.选手�?�?登录, -1.非比赛阶�? ,-2机器人未登录, -3.机器人罚�? ,-4.离线,-5.金币不足,-6.冷却禁�??ing�?")]
    public short canCallAirSupport;
    /// <summary>
    /// �?次空�?�?援已消耗的金币数量 
    /// </summary>
    [Description("�?次空�?�?援已消耗的金币数量 ")]
    public short costForThisTime;
    /// <summary>
    /// 当前�?用弹丸数量（超发�?负数�?
    /// </summary>
    [Description("当前�?用弹丸数量（超发�?负数�?")]
    public short curBullet;
    /// <summary>
    /// �?用最大弹丸数�?
    /// </summary>
    [Description("�?用最大弹丸数�?")]
    public ushort maxBullet;
    /// <summary>
    /// �?局已发起空�?�?援的次数
    /// </summary>
    [Description("�?局已发起空�?�?援的次数")]
    public ushort usedSupportCount;
    /// <summary>
    /// 无免费时间时，空�?�?援每秒花费金币数
    /// </summary>
    [Description("无免费时间时，空�?�?援每秒花费金币数")]
    public ushort costPerSecond;
    /// <summary>
    /// 已造成的伤害量
    /// </summary>
    [Description("已造成的伤害量")]
    public uint dmg;
    /// <summary>
    /// 超射速枪口断电剩余时�? 单位ms
    /// </summary>
    [Description("超射速枪口断电剩余时�? 单位ms")]
    public int shooterOffLeftTime;
    /// <summary>
    /// �?次空�?�?援距离到达时间上限，剩余时间（一次支援的上限时间 - �?�?援已使用时间�?
    /// </summary>
    [Description("�?次空�?�?援距离到达时间上限，剩余时间（一次支援的上限时间 - �?�?援已使用时间�?")]
    public int leftFireTimeToMax;
    /// <summary>
    /// 一次支援的上限时间
    /// </summary>
    [Description("一次支援的上限时间")]
    public int oneSupportTimeMax;
    /// <summary>
    /// 当前等级照射进度
    /// </summary>
    [Description("当前等级照射进度")]
    public ushort laserCounterProgress;
    /// <summary>
    /// 当前等级进度上限
    /// </summary>
    [Description("当前等级进度上限")]
    public ushort laserCounterProgressLimit;
    /// <summary>
    /// 激光已锁定�?口�?�数
    /// </summary>
    [Description("激光已锁定�?口�?�数")]
    public byte laserLockShooterCnt;
    /// <summary>
    /// 激光照射难度等�?
    /// </summary>
    [Description("激光照射难度等�?")]
    public byte laserDetectDifficultyLevel;
    /// <summary>
    /// 触发反制锁定的总反制�?�数
    /// </summary>
    [Description("触发反制锁定的总反制�?�数")]
    public byte laserLockShooterTriggerFixCnt;
    /// <summary>
    /// 当前�?反制�?口剩余�?�少�?
    /// </summary>
    [Description("当前�?反制�?口剩余�?�少�?")]
    public int laserLockShooterLeftTime;

    /// <summary>
    /// One byte, written and read between laserLockShooterLeftTime and canGoldUnlockCounter. It has
    /// no description, so only its position in Pack and UnPack fixes its place on the wire.
    /// </summary>
    public byte isLaserTrigger;

    /// <summary>
    /// 是否可以金币解锁反制(0不可,1可以)
    /// </summary>
    [Description("是否可以金币解锁反制(0不可,1可以)")]
    public byte canGoldUnlockCounter;

    /// <summary>
    /// 当前解锁反制所需金币数
    /// </summary>
    [Description("当前解锁反制所需金币数")]
    public ushort goldUnlockCost;


    /// <summary>
    /// Widths follow the field types: byte 1, short/ushort 2, int/uint 4. Signed and unsigned types
    /// of the same width take the same bytes, so changing curBullet to ushort would keep the size
    /// but change how negative counts read back.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(robotid);
        buffer.WriteByte(isFire);
        buffer.WriteInt(leftForbidTime);
        buffer.WriteByte(autoPayForFireTime);
        buffer.WriteInt(leftFreeFireTime);
        // canCallAirSupport is a short so the negative status codes in its description, down to
        // -6, fit; 1 is the only positive code listed.
        buffer.WriteShort(canCallAirSupport);
        buffer.WriteShort(costForThisTime);
        // curBullet is signed too, since its description mentions negative values.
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
    /// Reads the 24 fields back in exactly Pack's order and returns this. The header is not used,
    /// so the payload must already start at the buffer's read position.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        robotid=buffer.ReadByte();
        isFire=buffer.ReadByte();
        leftForbidTime=buffer.ReadInt();
        autoPayForFireTime=buffer.ReadByte();
        leftFreeFireTime=buffer.ReadInt();
        canCallAirSupport=buffer.ReadShort();
        costForThisTime=buffer.ReadShort();
        curBullet=buffer.ReadShort();
        maxBullet=buffer.ReadUShort();
        usedSupportCount=buffer.ReadUShort();
        costPerSecond=buffer.ReadUShort();
        dmg=buffer.ReadUInt();
        shooterOffLeftTime=buffer.ReadInt();
        leftFireTimeToMax=buffer.ReadInt();
        oneSupportTimeMax=buffer.ReadInt();
        laserCounterProgress=buffer.ReadUShort();
        laserCounterProgressLimit=buffer.ReadUShort();
        laserLockShooterCnt=buffer.ReadByte();
        laserDetectDifficultyLevel=buffer.ReadByte();
        laserLockShooterTriggerFixCnt=buffer.ReadByte();
        laserLockShooterLeftTime=buffer.ReadInt();
        isLaserTrigger=buffer.ReadByte();
        canGoldUnlockCounter=buffer.ReadByte();
        goldUnlockCost=buffer.ReadUShort();
        return this;
    }
    public override int GetSize()
    {
        // The terms follow Pack one for one: 11 for the first five fields, 12 for the six 2-byte
        // fields, 16 for dmg and the three time ints, 4 for the two progress counters, 3 for the
        // laser bytes, 4 for laserLockShooterLeftTime, and 4 for the last three fields, giving 54
        // bytes.
        int nLength = 1 + 1 + 4 + 1 + 4 + 2 + 2 + 2 + 2 + 2 + 2 + 4 + 4 + 4 + 4 + 2 + 2 + 1 + 1 + 1 + 4 + 1 + 1 + 2;
        return nLength;
    }
}
/// <summary>
/// Details of one hit judgement: who was hit and by whom, both positions, the shot's angles and
/// speed, the values compared by a sector check and an older distance check, which check decided,
/// and running 42mm/17mm hit counts. Per the attacker description, when attacker is 0 or the
/// opposing base the attacker fields that follow carry no meaning, yet they are still packed so the
/// layout stays fixed.
/// </summary>
public class S1BattleProto2022AttackDetectInfo : S1ProtoBase
{
    /// <summary>
    /// 受击者
    /// </summary>
    [Description("受击者")]
    public byte beAttacker;
    /// <summary>
    /// 识别到的攻击者，如果没有那么为0或者为对方基地（10/110）,这种情况下后面的攻击者相关数据均为无效
    /// </summary>
    [Description("识别到的攻击者，如果没有那么为0或者为对方基地（10/110）,这种情况下后面的攻击者相关数据均为无效")]
    public byte attacker;

    /// <summary>
    /// 受击类型
    /// </summary>
    [Description("受击类型")]
    public byte beHitType;
    /// <summary>
    /// 受击者X坐标
    /// </summary>
    [Description("受击者X坐标")]
    public float beHitX;
    /// <summary>
    /// 受击者Y坐标
    /// </summary>
    [Description("受击者Y坐标")]
    public float beHitY;
    /// <summary>
    /// 攻击者X坐标
    /// </summary>
    [Description("攻击者X坐标")]
    public float shootX;
    /// <summary>
    /// 攻击者Y坐标
    /// </summary>
    [Description("攻击者Y坐标")]
    public float shootY;
    /// <summary>
    /// 攻击者枪口Yaw角度单位度
    /// </summary>
    [Description("攻击者枪口Yaw角度单位度")]
    public float shootYaw;
    /// <summary>
    /// 攻击者枪口Pitch角度单位度
    /// </summary>
    [Description("攻击者枪口Pitch角度单位度")]
    public float shootPitch;
    /// <summary>
    /// 攻击者发弹丸初速度
    /// </summary>
    [Description("攻击者发弹丸初速度")]
    public float shootStartSpeed;
    /// <summary>
    /// 发弹丸和受击间隔
    /// </summary>
    [Description("发弹丸和受击间隔")]
    public int timeGapBetweenShootAndBeHit;


    ///<summary>
    ///攻击者Yaw角度与两机器人连线产生的偏移角度，单位度，用于评估是否在扇形角度范围
    ///</summary>
    [Description("攻击者Yaw角度与两机器人连线产生的偏移角度，单位度，用于评估是否在扇形角度范围")]
    public float attackerShiftAngle;

    ///<summary>
    ///两者之间的连线距离与扇形半径的差值，单位度，用于评估是否在扇形区域距离范围
    ///</summary>
    [Description("两者之间的连线距离与扇形半径的差值，单位度，用于评估是否在扇形区域距离范围")]
    public float distanceBetweenSectorBorderAndRobot;

    /// <summary>
    /// 子弹落距离受击者的平面距离
    /// </summary>
    [Description("子弹落距离受击者的平面距离")]
    public float bulletYawDistance;
    ///<summary>
    ///子弹飞行距离，同时也是扇形的半径长度
    ///</summary>
    [Description("子弹飞行距离，同时也是扇形的半径长度")]
    public float bulletFlyDistance;

    /// <summary>
    /// 两机器人间的距离
    /// </summary>
    [Description("两机器人间的距离")]
    public float robotDistance;

    ///<summary>
    ///扇形检测在此机器人距离下，得到的扇形角度容错标准
    ///</summary>
    [Description("扇形检测在此机器人距离下，得到的扇形角度容错标准")]
    public float sectorShiftAngleStandard;

    ///<summary>
    ///扇形检测在此机器人距离下，得到的扇形半径与机器人距离差值的容错标准
    ///</summary>
    [Description("扇形检测在此机器人距离下，得到的扇形半径与机器人距离差值的容错标准")]
    public float sectorShiftdistanceStandard;

    ///<summary>
    ///旧检测机制，子弹落距离受击者的平面距离的容错标准，判定击杀的标准
    ///</summary>
    [Description("旧检测机制，子弹落距离受击者的平面距离的容错标准，判定击杀的标准")]
    public float bulletYawDistanceStandard;

    ///<summary>
    ///检测结果由哪种检测机制下决策
    ///</summary>
    [Description("检测结果由哪种检测机制下决策")]
    public byte detectResultType;

    /// <summary>
    /// 此次检测后受击者本局不同s受击类型的累计数量
    /// </summary>
    [Description(" 此次检测后受击者本局不同s受击类型的累计数量")]
    public int beHit42MMCnt;

    /// <summary>
    /// 此次检测后受击者本局不同受击类型的累计数量
    /// </summary>
    [Description(" 此次检测后受击者本局不同s受击类型的累计数量")]
    public int beHit17MMCnt;

    /// <summary>
    /// Order: three bytes, seven floats, the shoot-to-hit gap int, eight floats, the
    /// detectResultType byte, then the two hit counts. GetSize counts each float as 4 bytes.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(beAttacker);
        buffer.WriteByte(attacker);
        buffer.WriteByte(beHitType);
        buffer.WriteFloat(beHitX);
        buffer.WriteFloat(beHitY);
        buffer.WriteFloat(shootX);
        buffer.WriteFloat(shootY);
        buffer.WriteFloat(shootYaw);
        buffer.WriteFloat(shootPitch);
        buffer.WriteFloat(shootStartSpeed);
        buffer.WriteInt(timeGapBetweenShootAndBeHit);
        buffer.WriteFloat(attackerShiftAngle);
        buffer.WriteFloat(distanceBetweenSectorBorderAndRobot);
        buffer.WriteFloat(bulletYawDistance);
        buffer.WriteFloat(bulletFlyDistance);
        buffer.WriteFloat(robotDistance);
        buffer.WriteFloat(sectorShiftAngleStandard);
        buffer.WriteFloat(sectorShiftdistanceStandard);
        buffer.WriteFloat(bulletYawDistanceStandard);
        buffer.WriteByte(detectResultType);
        buffer.WriteInt(beHit42MMCnt);
        buffer.WriteInt(beHit17MMCnt);
    }

    /// <summary>
    /// Mirrors Pack field by field; header is ignored and this is returned.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        beAttacker = buffer.ReadByte();
        attacker = buffer.ReadByte();
        beHitType = buffer.ReadByte();
        beHitX = buffer.ReadFloat();
        beHitY = buffer.ReadFloat();
        shootX = buffer.ReadFloat();
        shootY = buffer.ReadFloat();
        shootYaw = buffer.ReadFloat();
        shootPitch = buffer.ReadFloat();
        shootStartSpeed = buffer.ReadFloat();
        timeGapBetweenShootAndBeHit = buffer.ReadInt();
        attackerShiftAngle = buffer.ReadFloat();
        distanceBetweenSectorBorderAndRobot = buffer.ReadFloat();
        bulletYawDistance = buffer.ReadFloat();
        bulletFlyDistance = buffer.ReadFloat();
        robotDistance = buffer.ReadFloat();
        sectorShiftAngleStandard = buffer.ReadFloat();
        sectorShiftdistanceStandard = buffer.ReadFloat();
        bulletYawDistanceStandard = buffer.ReadFloat();
        detectResultType = buffer.ReadByte();
        beHit42MMCnt = buffer.ReadInt();
        beHit17MMCnt = buffer.ReadInt();
        return this;
    }

    public override int GetSize()
    {

        // 1+1+1 for the leading bytes, 7×4 for the floats, 4 for the gap int, 8×4 for the floats,
        // 1 for detectResultType and 4+4 for the counts: 3+28+4+32+1+8 = 76 bytes.
        int nLength = 1 + 1 + 1 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 1 + 4 + 4;
        return nLength;
    }
}
