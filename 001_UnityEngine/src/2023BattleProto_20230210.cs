/*
 * Serializes fixed-layout status messages for grippers, sentry posture, hero deployment, minimap
 * marks, buff resync, revival, power state, dart silo and patrol zone to and from a ByteBuffer.
 * Each class derives from S1ProtoBase and overrides Pack, UnPack and GetSize. Pack writes the
 * fields in declaration order and UnPack reads them back in that same order, so both methods and
 * GetSize must change together whenever a field is added, moved or resized. Variable parts are
 * sent as a count immediately followed by that many items; UnPack takes the count from the wire
 * and appends the items to the lists. UnPack returns the same instance, which lets the silo sync
 * message build its entries by calling the silo status UnPack in a loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
///  8.2.7-3 机械爪矿石信息
/// </summary>
[DescriptionAttribute("机械爪矿石信息-GripperStateNotify")]
public class S1BattleProto2022GripperStateNotify : S1ProtoBase
{
    /// <summary>
    /// IsConnect is the first byte on the wire. The three lists follow it, each preceded by its own
    /// length byte.
    /// </summary>
    public byte IsConnect;
    /// <summary>
    /// The length defaults to 5. Pack writes exactly this many items from IsHasMineralsList, so the
    /// list must hold at least that many entries or the List indexer throws
    /// ArgumentOutOfRangeException. UnPack replaces this value with the count read from the buffer.
    /// </summary>
    public byte IsHasMineralsListLen = (byte)5;
    public List<byte> IsHasMineralsList = new List<byte>();
    public byte ErrorsListLen = (byte)5;
    public List<byte> ErrorsList = new List<byte>();//机械爪故障码
    /// <summary>
    /// GrippersStatesListLen is the count for GripperStates. It works the same way as the two other
    /// lengths.
    /// </summary>
    public byte GrippersStatesListLen = (byte)5;
    public List<byte> GripperStates = new List<byte>();
    /// <summary>
    /// Wire order is IsConnect, then the minerals length and items, the errors length and items,
    /// and the gripper-state length and items.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.IsConnect);
        buffer.WriteByte(this.IsHasMineralsListLen);
        for (int index = 0; (int)index < (int)this.IsHasMineralsListLen; ++index)
        {
            buffer.WriteByte(this.IsHasMineralsList[index]);
        }
        buffer.WriteByte(this.ErrorsListLen);
        for (int index = 0; (int)index < (int)this.ErrorsListLen; ++index)
        {
            buffer.WriteByte(this.ErrorsList[index]);
        }
        buffer.WriteByte(this.GrippersStatesListLen);
        for (int index = 0; (int)index < (int)this.GrippersStatesListLen; ++index)
        {
            buffer.WriteByte(this.GripperStates[index]);
        }
    }
    /// <summary>
    /// UnPack appends with Add and never clears, so a reused instance keeps its earlier items ahead
    /// of the new ones. Only a fresh instance ends up with lists exactly as long as the lengths
    /// read.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.IsConnect = buffer.ReadByte();
        this.IsHasMineralsListLen = buffer.ReadByte();
        for (int index = 0; (int)index < (int)this.IsHasMineralsListLen; ++index)
        {
            this.IsHasMineralsList.Add(buffer.ReadByte());
        }
        this.ErrorsListLen = buffer.ReadByte();
        for (int index = 0; (int)index < (int)this.ErrorsListLen; ++index)
        {
            this.ErrorsList.Add(buffer.ReadByte());
        }
        this.GrippersStatesListLen = buffer.ReadByte();
        for (int index = 0; (int)index < (int)this.GrippersStatesListLen; ++index)
        {
            this.GripperStates.Add(buffer.ReadByte());
        }
        return (S1ProtoBase)this;
    }
    /// <summary>
    /// 19 is one byte for IsConnect plus three groups of a length byte and five items: 1 + 3 × (1 +
    /// 5) = 19. The value is constant and does not follow the actual lengths.
    /// </summary>
    public override int GetSize()
    { 
        return 19;
    }
            
};


/// <summary>
/// Fixed 20-byte posture status for one robot. Four single-byte fields are followed by eight ushort
/// timers, all in declaration order.
/// </summary>
public class S1BattleProto2022GuardSpecialMechanismInfoNotify : S1ProtoBase
{
    public byte robotid;//机器人id
    [DescriptionAttribute("当前姿态，0未登场或无姿态 1攻击，2防御，3移动")] public byte formType;
    [DescriptionAttribute("是否处于姿态切换CD")] public byte isInFormTypeCd;//是否处于姿态切换CD
    [DescriptionAttribute("当前姿态等级状态 0 降级状态 1正常状态 2强化状态")] public byte formTypeLevel;//当前姿态等级状态
    [DescriptionAttribute("攻击姿态剩余时间向上取整")] public ushort atkTypeHightLevelUseTime;//攻击姿态剩余时间 向上取整
    [DescriptionAttribute("移动姿态剩余时间向上取整")] public ushort moveTypeHightLevelUseTime;//移动姿态剩余时间 向上取整
    [DescriptionAttribute("防御姿态剩余时间向上取整")] public ushort deffenseTypeHightLevelUseTime;//防御姿态剩余时间 向上取整
    [DescriptionAttribute("进攻强化姿态剩余时间(ms)，<=0表示已耗尽")] public ushort atkEnhancedLeftTimeMs;//进攻强化姿态剩余时间(ms)，<=0表示已耗尽
    [DescriptionAttribute("防御强化姿态剩余时间(ms)，<=0表示已耗尽")] public ushort defEnhancedLeftTimeMs;//防御强化姿态剩余时间(ms)，<=0表示已耗尽
    [DescriptionAttribute("移动强化姿态剩余时间(ms)，<=0表示已耗尽")] public ushort moveEnhancedLeftTimeMs;//移动强化姿态剩余时间(ms)，<=0表示已耗尽
    [DescriptionAttribute("每局每个强化姿态可使用的总时长(ms)，用于客户端同步")] public ushort enhancedFormMaxTimeMs;//每局每个强化姿态可使用的总时长(ms)，用于客户端同步
    [DescriptionAttribute("默认姿态降级时长(ms)，固定值供客户端同步")] public ushort defaultFormDegradeTimeSec;//默认姿态降级时长(ms)，固定值供客户端同步
    
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.robotid); 
        buffer.WriteByte(this.formType);
        buffer.WriteByte(this.isInFormTypeCd);
        buffer.WriteByte(this.formTypeLevel);
        buffer.WriteUShort(this.atkTypeHightLevelUseTime);
        buffer.WriteUShort(this.moveTypeHightLevelUseTime);
        buffer.WriteUShort(this.deffenseTypeHightLevelUseTime);
        buffer.WriteUShort(this.atkEnhancedLeftTimeMs);
        buffer.WriteUShort(this.defEnhancedLeftTimeMs);
        buffer.WriteUShort(this.moveEnhancedLeftTimeMs);
        buffer.WriteUShort(this.enhancedFormMaxTimeMs);
        buffer.WriteUShort(this.defaultFormDegradeTimeSec);
    }
    
    /// <summary>
    /// UnPack must start at robotid. A one-byte shift would misalign all eight ushorts that follow.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.robotid = buffer.ReadByte();
        this.formType = buffer.ReadByte();
        this.isInFormTypeCd = buffer.ReadByte();
        this.formTypeLevel = buffer.ReadByte();
        this.atkTypeHightLevelUseTime = buffer.ReadUShort();
        this.moveTypeHightLevelUseTime = buffer.ReadUShort();
        this.deffenseTypeHightLevelUseTime = buffer.ReadUShort();
        this.atkEnhancedLeftTimeMs = buffer.ReadUShort();
        this.defEnhancedLeftTimeMs = buffer.ReadUShort();
        this.moveEnhancedLeftTimeMs = buffer.ReadUShort();
        this.enhancedFormMaxTimeMs = buffer.ReadUShort();
        this.defaultFormDegradeTimeSec = buffer.ReadUShort();
        return (S1ProtoBase)this;
        
    }
    
    /// <summary>
    /// 4 one-byte fields plus 8 two-byte ushorts: 4 + 8 × 2 = 20.
    /// </summary>
    public override int GetSize()
    {
        return 20;
    }
}

public class S1BattleProto2022HeroDeployModeInfoNotify : S1ProtoBase
{
    public byte robotid;//机器人id
    [DescriptionAttribute("部署状态，0未部署，1正在部署，2已部署")] public byte deployState;
    /// <summary>
    /// canDeployment is a signed short, so the negative reason codes listed in its description
    /// travel alongside 1 for "can deploy".
    /// </summary>
    [DescriptionAttribute("能否可以进入部署（1代表可以，0.选手端未登录, -1.非比赛阶段 ,-2机器人未登录, -3.机器人离线 ,-4.机器人罚下,-5.机器人死亡,-6.机器人不在己方半场，-7正在读条，-8已经在部署中）")] public short canDeployment;
    [DescriptionAttribute("正在部署的读条时间，正计时,单位秒")] public Single loadingTime;
    [DescriptionAttribute("读条时间上限，读满时的值,单位秒")] public Single loadingMaxTime;
    [DescriptionAttribute("有效的最大狙击弹丸数量")] public ushort maxSnipeBullet;
    [DescriptionAttribute("当前已命中的狙击数")] public ushort snipeHitBullet;
    [DescriptionAttribute("V2.0:部署模式退出CD剩余时间,单位秒")] public Single deployCDLeftTime;
    /// <summary>
    /// Layout is byte, byte, short, two floats, two ushorts, then a float, with no padding between
    /// them.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.robotid);
        buffer.WriteByte(this.deployState);
        buffer.WriteShort(this.canDeployment);
        buffer.WriteFloat(this.loadingTime);
        buffer.WriteFloat(this.loadingMaxTime);
        buffer.WriteUShort(this.maxSnipeBullet);
        buffer.WriteUShort(this.snipeHitBullet);
        buffer.WriteFloat(this.deployCDLeftTime);
    }
  
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.robotid = buffer.ReadByte();
        this.deployState = buffer.ReadByte();
        this.canDeployment = buffer.ReadShort();
        this.loadingTime = (Single)buffer.ReadFloat();
        this.loadingMaxTime = (Single)buffer.ReadFloat();
        this.maxSnipeBullet = buffer.ReadUShort();
        this.snipeHitBullet = buffer.ReadUShort();
        this.deployCDLeftTime = (Single)buffer.ReadFloat();
        return (S1ProtoBase)this;
    }
   
    /// <summary>
    /// 1 + 1 + 2 + 4 + 4 + 2 + 2 + 4 = 20 bytes, matching the Pack order.
    /// </summary>
    public override int GetSize()
    {
        return 20;
    }
};



/// <summary>
///  8.2.14 客户端小地图标点
/// </summary>
[DescriptionAttribute("客户端小地图标点-MapClickInfoNotify")] 
public class S1BattleProto2022MapClickInfoNotify : S1ProtoBase
{ 
    [DescriptionAttribute("发送消息的队伍ID")] public byte TeamId;//发送消息的队伍ID 0为红方  1为蓝方
    [DescriptionAttribute("1.发送给所有客户端  0：发送给指定客户端")]  public byte isSendAll;// 1.发送给所有客户端  0：发送给指定客户端
    /// <summary>
    /// The count defaults to 6 and is written even when isSendAll is 1, so target IDs are always
    /// present on the wire. Pack indexes robotidList from 0 to count − 1, so the list needs at
    /// least that many entries.
    /// </summary>
    [DescriptionAttribute("发送给制定客户端的机器人ID")] public byte robotidListLen = (byte)6;//发送给制定客户端的机器人ID
    public List<byte> robotidList = new List<byte>();
    [DescriptionAttribute("标记类型 1：攻击  2:防御  3：警戒  4.自定义")] public byte mode; //标记类型 1：攻击  2:防御  3：警戒  4.自定义
    [DescriptionAttribute("标定的敌人ID")] public byte enemy_id;//标定的敌人ID
    [DescriptionAttribute("自定义图标的ASCII 码")] public byte ascii;//自定义图标的ASCII 码
    [DescriptionAttribute("标记模式 1：地图  2:敌方机器人")] public byte type;//标记模式 1：地图  2:敌方机器人
    [DescriptionAttribute("屏幕坐标x")] public ushort screen_x;//屏幕坐标
    public ushort screen_y;
    [DescriptionAttribute("地图坐标x")] public Single map_x;//地图坐标
    public Single map_y;
    /// <summary>
    /// After the ID list come four mark bytes, two ushort screen coordinates and two float map
    /// coordinates.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.TeamId);
        buffer.WriteByte(this.isSendAll);
        buffer.WriteByte(this.robotidListLen);
        for (int index = 0; (int)index < (int)this.robotidListLen; ++index)
        {
            buffer.WriteByte(this.robotidList[index]);
        }
        buffer.WriteByte(this.mode);
        buffer.WriteByte(this.enemy_id);
        buffer.WriteByte(this.ascii);
        buffer.WriteByte(this.type);
        buffer.WriteUShort(this.screen_x);
        buffer.WriteUShort(this.screen_y);
        buffer.WriteFloat(this.map_x);
        buffer.WriteFloat(this.map_y);
    }
   
    /// <summary>
    /// UnPack takes the ID count from the buffer and appends that many IDs to robotidList before
    /// reading the fixed tail.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.TeamId = buffer.ReadByte();
        this.isSendAll = buffer.ReadByte();
        this.robotidListLen = buffer.ReadByte();
        for (int index = 0; (int)index < (int)this.robotidListLen; ++index)
        {
            this.robotidList.Add(buffer.ReadByte());
        }
        this.mode = buffer.ReadByte();
        this.enemy_id = buffer.ReadByte();
        this.ascii = buffer.ReadByte();
        this.type = buffer.ReadByte();
        this.screen_x = buffer.ReadUShort();
        this.screen_y = buffer.ReadUShort();
        this.map_x = (Single)buffer.ReadFloat();
        this.map_y = (Single)buffer.ReadFloat();
        return (S1ProtoBase)this;
    }
   
    /// <summary>
    /// 3 header bytes + 6 IDs + 4 mark bytes + 2 × 2 screen + 2 × 4 map = 25. The value is constant
    /// and matches only while robotidListLen is 6.
    /// </summary>
    public override int GetSize()
    {
        return 25;
    }
};

/// <summary>
///  8.2.24 重登同步协议
/// </summary>
public class S1BattleProto2022ReLoginDataSync : S1ProtoBase
{
    public ulong role_s0id;//玩家ID
    /// <summary>
    /// buff_count governs the seven lists below as parallel columns. Index i in every list
    /// describes the same buff, and each list needs at least buff_count items before Pack is
    /// called.
    /// </summary>
    public byte buff_count;//增益数量
    public List<ulong> buff_uids = new List<ulong>();//UID
    public List<uint> buff_tids = new List<uint>();//TID
    public List<uint> buff_levels = new List<uint>();//增益等级
    public List<byte> buff_visibles = new List<byte>();//是否可见
    public List<Single> buff_max_time = new List<Single>();//最大持续时间(秒)
    public List<Single> buff_left_time = new List<Single>();//剩余时间(秒)
    public List<string> buff_msg_params = new List<string>();//自定义参数

    /// <summary>
    /// Buffs are written record by record, not list by list, so the seven values of one buff sit
    /// next to each other on the wire.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteULong(this.role_s0id);
        buffer.WriteByte(this.buff_count);
        for (int index = 0; (int)index < (int)this.buff_count; ++index)
        {
            buffer.WriteULong(this.buff_uids[index]);
            buffer.WriteUInt(this.buff_tids[index]);
            buffer.WriteUInt(this.buff_levels[index]);
            buffer.WriteByte(this.buff_visibles[index]);
            buffer.WriteFloat(this.buff_max_time[index]);
            buffer.WriteFloat(this.buff_left_time[index]);
            // The parameter string uses a fixed width of 32, the same width UnPack passes to
            // ReadString. GetSize counts it as 32 bytes.
            buffer.WriteString(this.buff_msg_params[index], 32);
        }
    }
    
    /// <summary>
    /// UnPack reads buff_count and then appends one value to every list per record. The lists
    /// therefore grow together and stay aligned by index.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.role_s0id = buffer.ReadULong();
        this.buff_count = buffer.ReadByte();
        for (int index = 0; (int)index < (int)this.buff_count; ++index)
        {
            this.buff_uids.Add(buffer.ReadULong());
            this.buff_tids.Add(buffer.ReadUInt());
            this.buff_levels.Add(buffer.ReadUInt());
            this.buff_visibles.Add(buffer.ReadByte());
            this.buff_max_time.Add((Single)buffer.ReadFloat());
            this.buff_left_time.Add((Single)buffer.ReadFloat());
            this.buff_msg_params.Add(buffer.ReadString(32));
        }
        return (S1ProtoBase)this;
    }
   
    /// <summary>
    /// 9 covers role_s0id (8) and buff_count (1). Each buff adds 8 + 4 + 4 + 1 + 4 + 4 + 32 = 57
    /// bytes. Two buffs give 9 + 114 = 123, and zero buffs give 9.
    /// </summary>
    public override int GetSize()
    {
        return 9 + 57 * (int)this.buff_count;
    }
};

/// <summary>
///下发信息- 135 定义：客户端下发信息
/// </summary>
[DescriptionAttribute("客户端下发信息 135-RobotResurgenceNotify")] 
public class S1BattleProto2022RobotResurgenceNotify : S1ProtoBase
{
    public byte robotId;//机器人ID
    public override void Pack(ByteBuffer buffer)
    {
        // The whole message is the single robot ID byte, so GetSize is 1.
        buffer.WriteByte(this.robotId);
    }
   
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.robotId = buffer.ReadByte();
        return (S1ProtoBase)this;
    }
    
    public override int GetSize()
    {
        return 1;
    }
};

/// <summary>
///   8.2.13 客户端协议-134-S2C_设备上电状态_Notify
/// </summary>
[DescriptionAttribute("客户端协议-S2C_设备上电状态_Notify")]
public class S1BattleProto2022S2C_PowerStateNotify : S1ProtoBase
{
    public byte ClientId;//客户端Id for SingleClientId （只代表当前权限下的某个机械臂)
    public int ChassisPowerState;//底盘上电状态
    public int GimbalPowerState;//云台上电状态
    public int ShooterPowerState;//发射机构上电状态

    
    /// <summary>
    /// ClientId is one byte and each of the three power states is a four-byte int.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.ClientId);
        buffer.WriteInt(this.ChassisPowerState);
        buffer.WriteInt(this.GimbalPowerState);
        buffer.WriteInt(this.ShooterPowerState);
    }
    
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.ClientId = buffer.ReadByte();
        this.ChassisPowerState = buffer.ReadInt();
        this.GimbalPowerState = buffer.ReadInt();
        this.ShooterPowerState = buffer.ReadInt();
        return (S1ProtoBase)this;
    }
   
    /// <summary>
    /// 1 + 3 × 4 = 13 bytes.
    /// </summary>
    public override int GetSize()
    {
        return 13;
    }
}


/// <summary>
///8.2.15 发射井装置状态下发
/// </summary>
public class S1BattleProto2022SiloDevStatus : S1ProtoBase
{
    /// <summary>
    /// Fixed 56-byte dart-silo status. Byte, ushort, int and float fields are interleaved, so
    /// moving any field shifts the offset of every later one.
    /// </summary>
    [DescriptionAttribute("是否在线  1：在线  2.离线 ")] public byte Online;
    [DescriptionAttribute("门的状态  0:打开  1：关闭 2:运行中")] public byte DoorStatus;
    [DescriptionAttribute("地板状态  0:被拉出或者划出   1.推回状态")] public byte FloorStatus;
    /// <summary>
    /// Speed holds the speed times ten as an integer. Per its description, 12.5 m/s is sent as 125.
    /// </summary>
    [DescriptionAttribute("飞镖的速度 * 10   单位m/s")] public ushort Speed;
    [DescriptionAttribute("飞镖发射的角度")] public ushort Angle;
    [DescriptionAttribute("飞镖发射的瞄准目标")] public byte Target;
    [DescriptionAttribute("发射井关闭倒计时")] public Single CountdownTime;//发射井倒计时
    [DescriptionAttribute("检测导弹窗口了倒计时")] public Single ShootCheckCountdownTime;
    [DescriptionAttribute("每局比赛只能打开两次")] public Int32 OpenedTimeCount;//每个比赛只能打开两次
    [DescriptionAttribute("是否在导弹检测窗口期，导弹发出去5s后，不计算伤害")] public byte IsDetectionWindows;//是否在导弹检测窗口期，导弹发出去5s后，不能自毁，不计算伤害
    [DescriptionAttribute("发射的飞镖数量")] public Int32 MissileCount;
    [DescriptionAttribute("发射井是否可以开启")] public byte IsCanOpen;
    [DescriptionAttribute("发射井冷却倒计时")] public Single SiloCooldown;//发射井冷却倒计时
    [DescriptionAttribute("发射井错误码 0:OK 1:error")] public byte SiloErrorCode;
    [DescriptionAttribute("飞镖命中数")] public byte MissileHitCount;//击打目标的数量(可重复)
    [DescriptionAttribute("闸门上部传感器中某一个损坏")] public byte ErrorGateSensorUp;
    [DescriptionAttribute("闸门下部传感器中某一个损坏")] public byte ErrorGateSensorDown;
    [DescriptionAttribute("滑台末端传感器中某一个损坏")] public byte ErrorBaseBoardSensor;
    [DescriptionAttribute("闸门上下两端传感器同时触发")] public byte ErrorGateSensorBoth;
    [DescriptionAttribute("电机损坏，具体为长时间接收不到电机的反馈信号")] public byte ErrorMotorBroken;
    [DescriptionAttribute("制动器无法制动，具体为该刹车的时候无法刹车")] public byte ErrorBrakeConstNo;
    [DescriptionAttribute("制动器一直制动，具体为电机因制动器而堵转、无法运动")] public byte ErrorBrakeConstYes; 
    [DescriptionAttribute("闸门上下运动过程中，因电机输出力矩过大，判定为遇到障碍物，可能压到了学生设备或人体")] public byte ErrorFacingObstacle;
    [DescriptionAttribute("急停开关按下")] public byte ErrorEmergencyStop;
    [DescriptionAttribute("电机高温警告 > 50 0正常 1异常")] public byte ErrorMotorOverHeat;
    [DescriptionAttribute("闸门关闭超时")] public byte ErrorCloseOverTime;
    [DescriptionAttribute("闸门开启超时")] public byte ErrorOpenOverTime;
    //2023
    [DescriptionAttribute("可选的飞镖目标，按位算,1是前哨站（0001），2是固定目标（0010），4是随机固定目标（0100），8是随机移动目标（1000）")] public byte OptionalHitTargets;
    [DescriptionAttribute("发射井比赛机制冷却倒计时,秒（距离下一次发放开门机会倒计时,发放后如果本次机会没消耗，为0表示暂无倒计时）")] public Single NextOpenCoolDown;
    /// <summary>
    /// In this byte and the six camera bytes after it, bit X stands for unit X. For example, 5
    /// (binary 0101) flags units 0 and 2.
    /// </summary>
    [DescriptionAttribute("相机第X计算单元的在线情况,X对应bit序号，1离线0在线")] public byte CamerasOflineError;
    [DescriptionAttribute("相机第X计算单元的标定情况,X对应bit序号,1无法标定0可标定")] public byte CamerasMarkError;
    [DescriptionAttribute("相机第X计算单元的工作情况,X对应bit序号，1无法正常工作0正常")] public byte CamerasWorkError;
    [DescriptionAttribute("第X相机过热,X对应bit序号，1过热0正常")] public byte CamerasOverHeatError;
    [DescriptionAttribute("第X相机帧率为0,X对应bit序号，1异常为0正常")] public byte CamersaNoFrameError;
    [DescriptionAttribute("第X相机帧率掉帧且不为零,X对应bit序号，1异常为0正常")] public byte CamerasFrameRateError;
    [DescriptionAttribute("第X计算单元对时误差过大,X对应bit序号，1异常为0正常,当前相机最多4个，高位第7bit作为IO控制板的对时误差")] public byte CamerasTimeStamError;

    /// <summary>
    /// The twelve Error bytes are written as one contiguous run between MissileHitCount and
    /// OptionalHitTargets.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.Online);
        buffer.WriteByte(this.DoorStatus);
        buffer.WriteByte(this.FloorStatus);
        buffer.WriteUShort(this.Speed);
        buffer.WriteUShort(this.Angle);
        buffer.WriteByte(this.Target);
        buffer.WriteFloat(this.CountdownTime);
        buffer.WriteFloat(this.ShootCheckCountdownTime);
        buffer.WriteInt(this.OpenedTimeCount);
        buffer.WriteByte(this.IsDetectionWindows);
        buffer.WriteInt(this.MissileCount);
        buffer.WriteByte(this.IsCanOpen);
        buffer.WriteFloat(this.SiloCooldown);
        buffer.WriteByte(this.SiloErrorCode);
        buffer.WriteByte(this.MissileHitCount);
        buffer.WriteByte(this.ErrorGateSensorUp);
        buffer.WriteByte(this.ErrorGateSensorDown);
        buffer.WriteByte(this.ErrorBaseBoardSensor);
        buffer.WriteByte(this.ErrorGateSensorBoth);
        buffer.WriteByte(this.ErrorMotorBroken);
        buffer.WriteByte(this.ErrorBrakeConstNo);
        buffer.WriteByte(this.ErrorBrakeConstYes);
        buffer.WriteByte(this.ErrorFacingObstacle);
        buffer.WriteByte(this.ErrorEmergencyStop);
        buffer.WriteByte(this.ErrorMotorOverHeat);
        buffer.WriteByte(this.ErrorCloseOverTime);
        buffer.WriteByte(this.ErrorOpenOverTime);
        //2023
        //发射井比赛机制
        buffer.WriteByte(this.OptionalHitTargets);
        buffer.WriteFloat(this.NextOpenCoolDown);
        //发射机构预留
        buffer.WriteByte(this.CamerasOflineError);
        buffer.WriteByte(this.CamerasMarkError);
        buffer.WriteByte(this.CamerasWorkError);
        buffer.WriteByte(this.CamerasOverHeatError);
        buffer.WriteByte(this.CamersaNoFrameError);
        buffer.WriteByte(this.CamerasFrameRateError);
        buffer.WriteByte(this.CamerasTimeStamError);
    }
    
    /// <summary>
    /// UnPack reads in exactly the Pack order. The float NextOpenCoolDown sits between
    /// OptionalHitTargets and the camera bytes.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.Online = buffer.ReadByte();
        this.DoorStatus = buffer.ReadByte();
        this.FloorStatus = buffer.ReadByte();
        this.Speed = buffer.ReadUShort();
        this.Angle = buffer.ReadUShort();
        this.Target = buffer.ReadByte();
        this.CountdownTime = (Single)buffer.ReadFloat();
        this.ShootCheckCountdownTime = (Single)buffer.ReadFloat();
        this.OpenedTimeCount = buffer.ReadInt();
        this.IsDetectionWindows = buffer.ReadByte();
        this.MissileCount = buffer.ReadInt();
        this.IsCanOpen = buffer.ReadByte();
        this.SiloCooldown = (Single)buffer.ReadFloat();
        this.SiloErrorCode = buffer.ReadByte();
        this.MissileHitCount = buffer.ReadByte();
        this.ErrorGateSensorUp = buffer.ReadByte();
        this.ErrorGateSensorDown = buffer.ReadByte();
        this.ErrorBaseBoardSensor = buffer.ReadByte();
        this.ErrorGateSensorBoth = buffer.ReadByte();
        this.ErrorMotorBroken = buffer.ReadByte();
        this.ErrorBrakeConstNo = buffer.ReadByte();
        this.ErrorBrakeConstYes = buffer.ReadByte();
        this.ErrorFacingObstacle = buffer.ReadByte();
        this.ErrorEmergencyStop = buffer.ReadByte();
        this.ErrorMotorOverHeat = buffer.ReadByte();
        this.ErrorCloseOverTime = buffer.ReadByte();
        this.ErrorOpenOverTime = buffer.ReadByte();
        //2023
        //发射井比赛机制
        this.OptionalHitTargets = buffer.ReadByte();
        this.NextOpenCoolDown = (Single)buffer.ReadFloat();
        //发射机构预留
        this.CamerasOflineError = buffer.ReadByte();
        this.CamerasMarkError = buffer.ReadByte();
        this.CamerasWorkError = buffer.ReadByte();
        this.CamerasOverHeatError = buffer.ReadByte();
        this.CamersaNoFrameError = buffer.ReadByte();
        this.CamerasFrameRateError = buffer.ReadByte();
        this.CamerasTimeStamError = buffer.ReadByte();
        return (S1ProtoBase)this;
    }
    
    /// <summary>
    /// 3 status bytes + Speed and Angle 4 + Target 1 + two countdown floats 8 + OpenedTimeCount 4 +
    /// IsDetectionWindows 1 + MissileCount 4 + IsCanOpen 1 + SiloCooldown 4 + two count/code bytes
    /// 2 + twelve error bytes 12 + OptionalHitTargets 1 + NextOpenCoolDown 4 + seven camera bytes 7
    /// = 56.
    /// </summary>
    public override int GetSize()
    {
        return 56;
    }
}

/// <summary>
/// Wraps several silo status records behind a four-byte signed count. Each record uses the 56-byte
/// layout of S1BattleProto2022SiloDevStatus.
/// </summary>
public class S1BattleProto2022SiloDevStatusSyncData : S1ProtoBase
{
    /// <summary>
    /// The count defaults to 2. Pack calls Pack on the first this-many entries of
    /// SiloDevStatusDataList, so the list must already hold at least that many.
    /// </summary>
    public Int32 SiloDevStatusSyncDataListLen = 2;//发射井装置状态
    [DescriptionAttribute("连接状态")]
    public List<S1BattleProto2022SiloDevStatus> SiloDevStatusDataList = new List<S1BattleProto2022SiloDevStatus>();
    
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(this.SiloDevStatusSyncDataListLen);
        for (Int32 index = 0; index < this.SiloDevStatusSyncDataListLen; ++index)
        {
            this.SiloDevStatusDataList[index].Pack(buffer);
        }
    }
    
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        // The count is a signed int read from the wire. Zero or a negative value skips the loop
        // and leaves the list unchanged.
        this.SiloDevStatusSyncDataListLen = buffer.ReadInt();
        for (Int32 index = 0; index < this.SiloDevStatusSyncDataListLen; ++index)
        {
            // A new record per iteration keeps entries independent. Each record's UnPack consumes
            // the next 56 bytes and returns itself for the cast.
            S1BattleProto2022SiloDevStatus item = new S1BattleProto2022SiloDevStatus();
            this.SiloDevStatusDataList.Add((S1BattleProto2022SiloDevStatus)item.UnPack(header, buffer));
        }
        return (S1ProtoBase)this;
    }
    /// <summary>
    /// 4-byte count + 2 × 56 = 116. The value is constant and matches only a two-entry list.
    /// </summary>
    public override int GetSize()
    {
        return 116;
    }
}

/// <summary>
///   8.2.30-哨兵巡逻区信息同步
/// </summary>
[Description("哨兵巡逻区信息同步")]
public class S1BattleProto2023ClientGuardInPatrolInfoSync : S1ProtoBase
{
    [Description("机器人ID")] public byte RobotId;//机器人ID
    [Description("当前是否在巡逻区")] public byte IsCurrentInPatrolArea;//当前是否在巡逻区
    [Description("是否离开巡逻区超时")] public byte IsLeavePatrolAreaTimeout;//是否离开巡逻区超时
    [Description("离开巡逻区倒计时")] public Single LeavePatrolAreaLeftTime;//离开巡逻区倒计时
    [Description("倒计时是否生效")] public byte IsCountDownActive;//倒计时是否生效
    
    /// <summary>
    /// The float countdown sits between the timeout byte and IsCountDownActive, so it starts at
    /// offset 3.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(this.RobotId);
        buffer.WriteByte(this.IsCurrentInPatrolArea);
        buffer.WriteByte(this.IsLeavePatrolAreaTimeout);
        buffer.WriteFloat(this.LeavePatrolAreaLeftTime);
        buffer.WriteByte(this.IsCountDownActive);
    }
    
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.RobotId = buffer.ReadByte();
        this.IsCurrentInPatrolArea = buffer.ReadByte();
        this.IsLeavePatrolAreaTimeout = buffer.ReadByte();
        this.LeavePatrolAreaLeftTime = (Single)buffer.ReadFloat();
        this.IsCountDownActive = buffer.ReadByte();
        return (S1ProtoBase)this;
    }
    
    /// <summary>
    /// 1 + 1 + 1 + 4 + 1 = 8 bytes.
    /// </summary>
    public override int GetSize()
    {
        return 8;
    }
}
