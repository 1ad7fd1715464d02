/*
 * Defines fixed-layout battle messages that each derive from S1ProtoBase and override the same
 * three members. Pack writes the fields into a ByteBuffer and UnPack reads them back in exactly
 * the same order, so the statement order in both methods is the wire layout and the two must
 * always be changed together. GetSize returns a constant byte count equal to the sum of the field
 * widths, counting byte as 1, ushort as 2, and int, uint and float as 4. Messages that carry lists
 * send a one-byte count before each list, and their constants match only the default counts.
 * UnPack fills the instance it is called on and returns that same instance.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Smallest layout here: three bytes, teamid then robotid then exception, with no count prefixes,
/// so Pack and UnPack always move exactly the 3 bytes GetSize reports.
/// </summary>
[System.ComponentModel.Description("补血卡位置异常-ExceptionRecoverCardData")]
public class
    S1BattleProto2022ClientExceptionRecoverCardNotify : S1ProtoBase  //补血卡位置异常-ExceptionRecoverCardData
{
  [System.ComponentModel.Description("队伍id")]
  public byte teamid;//队伍id

  [System.ComponentModel.Description("机器人id")]
  public byte robotid;

  [System.ComponentModel.Description("异常标识符（备用）")]
  public byte exception;

  public override void Pack(ByteBuffer buffer)
  {
    buffer.WriteByte(teamid);
    buffer.WriteByte(robotid);
    buffer.WriteByte(exception);
  }

  /// <summary>
  /// Overwrites this instance's fields and returns the same object, so the caller gets the filled
  /// message back typed as S1ProtoBase; the reads must stay in the order Pack writes.
  /// </summary>
  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    teamid = buffer.ReadByte();
    robotid = buffer.ReadByte();
    exception = buffer.ReadByte();

    return this;
  }

  public override int GetSize()
  {
    return 3;
  }
}

//异常机器人数据输出
public class S1BattleProto2022ClientExceptionRobotDataNotify : S1ProtoBase  //异常机器人数据输出
{
  /// <summary>
  /// Each list travels as a one-byte count followed by that many elements. The counts default to
  /// 22, and because each count is a byte, a list can carry at most 255 entries.
  /// </summary>
  public byte capErrListLen = 22;//电容错误列表
  [System.ComponentModel.Description("0无异常 1 电容异常 （方案1:服务器公式计算电量值）")]
  public System.Collections.Generic.List<byte> robotCapErrorList = new List<byte>();
  /// <summary>
  /// Count for capValueList, whose ushort elements take 2 bytes each on the wire, twice the width
  /// of the error-list entries.
  /// </summary>
  public byte capValueListLen = 22;//电容值列表
  [System.ComponentModel.Description("0无异常  >0: 电容异常时的计算总值 （方案1:服务器公式计算电量值）")]
  public System.Collections.Generic.List<ushort> capValueList = new List<ushort>();
  public byte capErrListLen2 = 22;//电容错误列表
  [System.ComponentModel.Description("0无异常 1 电容异常 （方案2:机器人计算上传的能量使用值总和）")]
  public System.Collections.Generic.List<byte> robotCapErrorList2 = new List<byte>();
  public byte capValueListLen2 = 22;//电容值列表
  [System.ComponentModel.Description("0无异常 >0: 电容异常时机器人上传的总值 （方案2:机器人计算并上传的能量使用值总和）")]
  public System.Collections.Generic.List<ushort> capValueList2 = new List<ushort>();
  public byte RFIDDetectErrorListLen = 22;//RFID错误列表
  
  [System.ComponentModel.Description("0无异常 1有异常: 一局三分钟比赛阶段，机器人首次出现RFID未识别则报错提示（机器人重新连接服务器则重置，重连后的首次仍会报告）")]
  public System.Collections.Generic.List<byte> RFIDDetectErrorList = new List<byte>();

  /// <summary>
  /// Elements are fetched by index up to each count, so every list must already hold at least that
  /// many entries. The lists start empty while the counts start at 22, so a freshly constructed
  /// object has to be filled before packing, or the List indexer throws an out-of-range exception.
  /// </summary>
  public override void Pack(ByteBuffer buffer)
  {
    // The count goes before its elements so the reader knows how many follow. The five blocks stay
    // in fixed order: error list, value list, second error list, second value list, RFID list.
    buffer.WriteByte(capErrListLen);
    for (int i = 0; i < capErrListLen; ++i)
    {
      buffer.WriteByte(robotCapErrorList[i]);
    }
    buffer.WriteByte(capValueListLen);
    for (int i = 0; i < capValueListLen; ++i)
    {
      // Value lists use WriteUShort, so with the default 22 entries each value block is 44 bytes,
      // against 22 bytes for each byte list.
      buffer.WriteUShort(capValueList[i]);
    }
    buffer.WriteByte(capErrListLen2);
    for (int i = 0; i < capErrListLen2; ++i)
    {
      buffer.WriteByte(robotCapErrorList2[i]);
    }
    buffer.WriteByte(capValueListLen2);
    for (int i = 0; i < capValueListLen2; ++i)
    {
      buffer.WriteUShort(capValueList2[i]);
    }
    buffer.WriteByte(RFIDDetectErrorListLen);
    for (int i = 0; i < RFIDDetectErrorListLen; ++i)
    {
      buffer.WriteByte(RFIDDetectErrorList[i]);
    }
  }

  /// <summary>
  /// Each count byte read from the stream replaces the field default, so a sender may use other
  /// lengths. Elements are added with Add, so calling UnPack twice on one object keeps the earlier
  /// entries at the front of each list.
  /// </summary>
  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    capErrListLen = buffer.ReadByte();
    for (int i = 0; i < capErrListLen; ++i)
    {
      robotCapErrorList.Add(buffer.ReadByte());
    }
    capValueListLen = buffer.ReadByte();
    for (int i = 0; i < capValueListLen; ++i)
    {
      capValueList.Add(buffer.ReadUShort());
    }
    capErrListLen2 = buffer.ReadByte();
    for (int i = 0; i < capErrListLen2; ++i)
    {
      robotCapErrorList2.Add(buffer.ReadByte());
    }
    capValueListLen2 = buffer.ReadByte();
    for (int i = 0; i < capValueListLen2; ++i)
    {
      capValueList2.Add(buffer.ReadUShort());
    }
    RFIDDetectErrorListLen = buffer.ReadByte();
    for (int i = 0; i < RFIDDetectErrorListLen; ++i)
    {
      RFIDDetectErrorList.Add(buffer.ReadByte());
    }

    return this;
  }

  /// <summary>
  /// Computed for all five counts at 22: 5 count bytes + 22 + 22×2 + 22 + 22×2 + 22 = 159. Other
  /// counts change the real packed length but not this value.
  /// </summary>
  public override int GetSize()
  {
    return 159;
  }
}

//兑换站pro状态同步协议-ExchangeProStateNotify
[System.ComponentModel.Description("兑换站pro状态同步协议-ExchangeProStateNotify")]
public class S1BattleProto2022ClientExchangeProStateNotify : S1ProtoBase  //兑换站pro状态同步协议-ExchangeProStateNotify
{
  /// <summary>
  /// Layout runs six bytes, six floats, five bytes, then an int, a float and a byte. Because the
  /// field widths are mixed, any drift between Pack and UnPack misreads every later field.
  /// </summary>
  [System.ComponentModel.Description("兑换站id")]
  public byte robot_id;

  public byte is_online;//兑换站是否在线

  [System.ComponentModel.Description("选手最近一次选择的档位")]
  public byte exchange_level;

  [System.ComponentModel.Description("红外状态，结合下面两个字段给的结果")]
  public byte IrState;

  [System.ComponentModel.Description("红外1状态")]
  public byte IR1;

  [System.ComponentModel.Description("红外2状态")]
  public byte IR2;

  /// <summary>
  /// x, y, z, pitch, roll and yaw are six consecutive floats, written and read in that order as 24
  /// bytes.
  /// </summary>
  [System.ComponentModel.Description("机械臂坐标")]
  public float x;

  public float y;
  
  public float z;

  public float pitch;

  public float roll;
  
  public float yaw;

  [System.ComponentModel.Description("错误码")]
  public byte error_code;

  [System.ComponentModel.Description("金矿兑换数量")]
  public byte gold_count;

  [System.ComponentModel.Description("银矿兑换数量")]
  public byte silver_count;

  [System.ComponentModel.Description("兑换站pro兑换流程状态")]
  public byte state;

  [System.ComponentModel.Description("兑换站pro矿石rfid状态")]
  public byte mineral_rfid_state;

  [System.ComponentModel.Description("累计兑换得到的金币数")]
  public int coins_exchange;

  /// <summary>
  /// coins_add_rate is a float sent as stored; the code does not tie it to coins_exchange or
  /// engineer_level.
  /// </summary>
  [System.ComponentModel.Description("金币加成倍率")]
  public float coins_add_rate;

  [System.ComponentModel.Description("工程等级")]
  public byte engineer_level;

  /// <summary>
  /// After the two status bytes and the IR bytes comes the six-float pose. Then come five status
  /// bytes, and the int, float and byte tail.
  /// </summary>
  public override void Pack(ByteBuffer buffer)
  {
    buffer.WriteByte(robot_id);
    buffer.WriteByte(is_online);
    buffer.WriteByte(exchange_level);
    buffer.WriteByte(IrState);
    buffer.WriteByte(IR1);
    buffer.WriteByte(IR2);

    buffer.WriteFloat(x);
    buffer.WriteFloat(y);
    buffer.WriteFloat(z);
    buffer.WriteFloat(pitch);
    buffer.WriteFloat(roll);
    buffer.WriteFloat(yaw);
    buffer.WriteByte(error_code);
    buffer.WriteByte(gold_count);
    buffer.WriteByte(silver_count);
    buffer.WriteByte(state);
    buffer.WriteByte(mineral_rfid_state);
    
    // The signed int follows the five single-byte status fields directly, so its offset in the
    // packed data is 6 + 24 + 5 = 35.
    buffer.WriteInt(coins_exchange);
    buffer.WriteFloat(coins_add_rate);
    buffer.WriteByte(engineer_level);
  }

  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    robot_id = buffer.ReadByte();
    is_online = buffer.ReadByte();
    exchange_level = buffer.ReadByte();
    IrState = buffer.ReadByte();
    IR1 = buffer.ReadByte();
    IR2 = buffer.ReadByte();

    x = buffer.ReadFloat();
    y = buffer.ReadFloat();
    z = buffer.ReadFloat();
    pitch = buffer.ReadFloat();
    roll = buffer.ReadFloat();
    yaw = buffer.ReadFloat();
    error_code = buffer.ReadByte();
    gold_count = buffer.ReadByte();
    silver_count = buffer.ReadByte();
    state = buffer.ReadByte();
    mineral_rfid_state = buffer.ReadByte();
    
    coins_exchange = buffer.ReadInt();
    coins_add_rate = buffer.ReadFloat();
    engineer_level = buffer.ReadByte();

    return this;
  }

  public override int GetSize()
  {
    // 6 bytes + 6 floats × 4 + 5 bytes + int 4 + float 4 + 1 byte = 6 + 24 + 5 + 4 + 4 + 1 = 44.
    return 44;
  }
}

//飞猫状态同步-FlycatStatusSync
[System.ComponentModel.Description("飞猫状态同步-FlycatStatusSync")]
public class S1BattleProto2022ClientFlycatStatusSync : S1ProtoBase  //飞猫状态同步-FlycatStatusSync
{
  /// <summary>
  /// All thirteen fields are single bytes, so every value here, including battery and both
  /// thresholds, lies in 0 to 255.
  /// </summary>
  [System.ComponentModel.Description("0:红 1:蓝")]
  public byte team_id;

  [System.ComponentModel.Description("1：在线  0.离线")]
  public byte online;

  [System.ComponentModel.Description("0正常 1警告")]
  public byte sys_state;

  [System.ComponentModel.Description("控制方式 0 遥控器 1 服务器")]
  public byte ctrl_state;

  [System.ComponentModel.Description("工作状态 对应控制指令枚举")]
  public byte work_state;

  [System.ComponentModel.Description("当前电量")]
  public byte battery;

  [System.ComponentModel.Description("一号电机在线状态 0 正常 1 异常")]
  public byte motor_one_online_error;

  [System.ComponentModel.Description("二号电机在线状态 0 正常 1 异常")]
  public byte motor_two_online_error;

  [System.ComponentModel.Description("一号电机温度过高 0 正常 1 异常")]
  public byte motor_one_overheat_error;

  [System.ComponentModel.Description("二号电机温度过高 0 正常 1 异常")]
  public byte motor_two_overheat_error;

  [System.ComponentModel.Description("飞猫低电量警告 0 正常 1 警告 2 立即更换")]
  public byte low_battery_warning;

  /// <summary>
  /// Both thresholds travel in each message beside battery rather than being fixed in this class.
  /// The descriptions mention 30 and 10, but the code writes whatever the fields hold.
  /// </summary>
  [System.ComponentModel.Description("飞猫低电量警告阈值30")]
  public byte low_battery_warning_threshold;

  [System.ComponentModel.Description("飞猫电量耗尽立刻更换警告阈值10")]
  public byte battery_renew_threshold;

  public override void Pack(ByteBuffer buffer)
  {
    // Write order is the declaration order, so team_id is the first byte and
    // battery_renew_threshold the thirteenth.
    buffer.WriteByte(team_id);
    buffer.WriteByte(online);
    buffer.WriteByte(sys_state);
    buffer.WriteByte(ctrl_state);
    buffer.WriteByte(work_state);
    buffer.WriteByte(battery);
    buffer.WriteByte(motor_one_online_error);
    buffer.WriteByte(motor_two_online_error);
    buffer.WriteByte(motor_one_overheat_error);
    buffer.WriteByte(motor_two_overheat_error);
    buffer.WriteByte(low_battery_warning);
    buffer.WriteByte(low_battery_warning_threshold);
    buffer.WriteByte(battery_renew_threshold);

  }

  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    team_id = buffer.ReadByte();
    online = buffer.ReadByte();
    sys_state = buffer.ReadByte();
    ctrl_state = buffer.ReadByte();
    work_state = buffer.ReadByte();
    battery = buffer.ReadByte();
    motor_one_online_error = buffer.ReadByte();
    motor_two_online_error = buffer.ReadByte();
    motor_one_overheat_error = buffer.ReadByte();
    motor_two_overheat_error = buffer.ReadByte();
    low_battery_warning = buffer.ReadByte();
    low_battery_warning_threshold = buffer.ReadByte();
    battery_renew_threshold = buffer.ReadByte();

    return this;
  }

  public override int GetSize()
  {
    // 13 fields × 1 byte = 13.
    return 13;
  }
}

//双方堡垒区信息
[System.ComponentModel.Description("双方堡垒区信息")]
public class S1BattleProto2022ClientFortressGainPointInfo : S1ProtoBase  //双方堡垒区信息
{
  /// <summary>
  /// Layout is two ints, seven bytes, then two more ints: 4 + 4 + 7 + 4 + 4 = 23, the value GetSize
  /// returns.
  /// </summary>
  [System.ComponentModel.Description("红方堡垒区弹量数")]
  public int RedFortAreaBulletNum;
  [System.ComponentModel.Description("蓝方堡垒区弹量数")]
  public int BlueFortAreaBulletNum;

  [System.ComponentModel.Description("红方堡垒区被入侵后读条进度")]
  public byte RedFortAreaInvasionProgress;

  [System.ComponentModel.Description("蓝方堡垒区被入侵后读条进度")]
  public byte BlueFortAreaInvasionProgress;

  /// <summary>
  /// A single maximum is shared by the red and blue progress bytes. All three are bytes, so
  /// progress and maximum both fall within 0 to 255.
  /// </summary>
  [System.ComponentModel.Description("读条上限值")]
  public byte FortAreaInvasionProgressMax;

  [System.ComponentModel.Description("红方堡垒区生效队伍范围 0 不可占领 1 己方可占领 2 双方可占领")]
  public byte RedFortAreaValidScope;

  [System.ComponentModel.Description("蓝方堡垒区生效队伍范围 0 不可占领 1 己方可占领 2 双方可占领")]
  public byte BlueFortAreaValidScope;

  [System.ComponentModel.Description("红方堡垒区被入侵状态  0 未被入侵，读条未开始 1 正在读条增长，入侵中 2 读条暂停，入侵暂停 3 读条完成，入侵完成, 4 其他原因导致该机制不再生效")]
  public byte RedFortAreaInvasionState;

  [System.ComponentModel.Description("蓝方堡垒区被入侵状态  0 未被入侵，读条未开始 1 正在读条增长，入侵中 2 读条暂停，入侵暂停 3 读条完成，入侵完成  4 其他原因导致该机制不再生效")]
  public byte BlueFortAreaInvasionState;

  /// <summary>
  /// The hero counts are sent as separate ints after the state bytes. The floor(N/10) in the
  /// description is not computed here; the field is sent as set.
  /// </summary>
  [System.ComponentModel.Description("红方英雄42mm堡垒可用弹量 floor(N/10)")]
  public int RedFortAreaHeroBulletNum;

  [System.ComponentModel.Description("蓝方英雄42mm堡垒可用弹量 floor(N/10)")]
  public int BlueFortAreaHeroBulletNum;

  public override void Pack(ByteBuffer buffer)
  {
    buffer.WriteInt(RedFortAreaBulletNum);
    buffer.WriteInt(BlueFortAreaBulletNum);
    buffer.WriteByte(RedFortAreaInvasionProgress);
    buffer.WriteByte(BlueFortAreaInvasionProgress);
    buffer.WriteByte(FortAreaInvasionProgressMax);
    buffer.WriteByte(RedFortAreaValidScope);
    buffer.WriteByte(BlueFortAreaValidScope);
    buffer.WriteByte(RedFortAreaInvasionState);
    buffer.WriteByte(BlueFortAreaInvasionState);
    buffer.WriteInt(RedFortAreaHeroBulletNum);
    buffer.WriteInt(BlueFortAreaHeroBulletNum);
  }

  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    // The reads mirror Pack: the two ints occupy the first 8 bytes, the seven bytes come next, and
    // the hero ints take the last 8.
    RedFortAreaBulletNum = buffer.ReadInt();
    BlueFortAreaBulletNum = buffer.ReadInt();
    RedFortAreaInvasionProgress = buffer.ReadByte();
    BlueFortAreaInvasionProgress = buffer.ReadByte();
    FortAreaInvasionProgressMax = buffer.ReadByte();
    RedFortAreaValidScope = buffer.ReadByte();
    BlueFortAreaValidScope = buffer.ReadByte();
    RedFortAreaInvasionState = buffer.ReadByte();
    BlueFortAreaInvasionState = buffer.ReadByte();
    RedFortAreaHeroBulletNum = buffer.ReadInt();
    BlueFortAreaHeroBulletNum = buffer.ReadInt();
    return this;
  }

  public override int GetSize()
  {
    return 23;
  }
}

//GM命令
public class S1BattleProto2022ClientGMCommand : S1ProtoBase  //GM命令
{
  /// <summary>
  /// Pack writes len exactly as it stands; nothing in this class derives it from cmd.
  /// </summary>
  public byte len;
  public string cmd;
  public override void Pack(ByteBuffer buffer)
  {
    buffer.WriteByte(len);
    // WriteString and ReadString both take 128, and GetSize counts 1 + 128 = 129. The command text
    // therefore occupies a fixed 128-byte slot, not a length that depends on the text.
    buffer.WriteString(cmd, 128);
  }

  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    len = buffer.ReadByte();
    // The read width of 128 matches the write width, keeping the two methods aligned.
    cmd = buffer.ReadString(128);
    return this;
  }

  public override int GetSize()
  {
    return 129;
  }
}

//受击通知-HitNotify
[System.ComponentModel.Description("受击通知-HitNotify")]
public class S1BattleProto2022ClientHitNotify : S1ProtoBase  //受击通知-HitNotify
{
  /// <summary>
  /// Three bytes then three ints: 3 + 3 × 4 = 15 bytes.
  /// </summary>
  [System.ComponentModel.Description("机器人id")]
  public byte RobotId;

  [System.ComponentModel.Description("受击类型")]
  public byte OnHitType;

  [System.ComponentModel.Description("受击的装甲号")]
  public byte ArmorNumber;

  /// <summary>
  /// hpReduce, hpCurr and hpMax are signed ints, so unlike the byte ids above they are not limited
  /// to 0 to 255.
  /// </summary>
  [System.ComponentModel.Description("HP变化值")]
  public int hpReduce;

  [System.ComponentModel.Description("HP当前值")]
  public int hpCurr;

  [System.ComponentModel.Description("HP最大值")]
  public int hpMax;

  public override void Pack(ByteBuffer buffer)
  {
    buffer.WriteByte(RobotId);
    buffer.WriteByte(OnHitType);
    buffer.WriteByte(ArmorNumber);
    buffer.WriteInt(hpReduce);
    buffer.WriteInt(hpCurr);
    buffer.WriteInt(hpMax);
  }

  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    RobotId = buffer.ReadByte();
    OnHitType = buffer.ReadByte();
    ArmorNumber = buffer.ReadByte();
    hpReduce = buffer.ReadInt();
    hpCurr = buffer.ReadInt();
    hpMax = buffer.ReadInt();
    return this;
  }

  public override int GetSize()
  {
    return 15;
  }
}

//能量机关击打信息触发-HitRuneNotifySync
[System.ComponentModel.Description("能量机关击打信息触发-HitRuneNotifySync")]
public class S1BattleProto2022ClientHitRuneNotifySync : S1ProtoBase  //能量机关击打信息触发-HitRuneNotifySync
{
  /// <summary>
  /// Seven single-byte fields in declaration order, 7 bytes in total. Per the descriptions,
  /// CurGroup and CurGroupIndex give a group number and a position within that group.
  /// </summary>
  [System.ComponentModel.Description("队伍ID")]
  public byte TeamId;
  [System.ComponentModel.Description("击打机器人ID")]
  public byte RobotId;
  [System.ComponentModel.Description("用于判断是否显示面板）0:否，1:是")]
  public byte IsCanHit;
  [System.ComponentModel.Description("被击中的灯臂")]
  public byte CurTarget;
  [System.ComponentModel.Description("击中的环数")]
  public byte CurRingNumber;
  [System.ComponentModel.Description("当前第几组")]
  public byte CurGroup;
  [System.ComponentModel.Description("当前组的第几个")]
  public byte CurGroupIndex;



  /// <summary>
  /// Pack and UnPack move the same seven bytes in the same sequence, so adding a field means
  /// updating both methods and the constant 7.
  /// </summary>
  public override void Pack(ByteBuffer buffer)
  {
    buffer.WriteByte(TeamId);
    buffer.WriteByte(RobotId);
    buffer.WriteByte(IsCanHit);
    buffer.WriteByte(CurTarget);
    buffer.WriteByte(CurRingNumber);
    buffer.WriteByte(CurGroup);
    buffer.WriteByte(CurGroupIndex);
  }

  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    TeamId = buffer.ReadByte();
    RobotId = buffer.ReadByte();
    IsCanHit = buffer.ReadByte();
    CurTarget = buffer.ReadByte();
    CurRingNumber = buffer.ReadByte();
    CurGroup = buffer.ReadByte();
    CurGroupIndex = buffer.ReadByte();
    return this;
  }

  public override int GetSize()
  {
    return 7;
  }
}

//中心增益点-完全占领同步协议
[System.ComponentModel.Description("中心增益点-完全占领同步协议")]
public class S1BattleProto2022ClientHoldCenterPointCompleteNotify : S1ProtoBase  //中心增益点-完全占领同步协议
{
  /// <summary>
  /// Here teamid is a 4-byte int, unlike the byte team ids in the other messages, so the layout is
  /// int then float: 4 + 4 = 8 bytes.
  /// </summary>
  [System.ComponentModel.Description("完全占领的队伍id")]
  public int teamid;
  [System.ComponentModel.Description("奖励经验")]
  public float rewardExp;

  public override void Pack(ByteBuffer buffer)
  {
    buffer.WriteInt(teamid);
    buffer.WriteFloat(rewardExp);
  }

  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    teamid = buffer.ReadInt();
    rewardExp = buffer.ReadFloat();
    return this;
  }

  public override int GetSize()
  {
    return 8;
  }
}

//客户端协议-各伤害数据值hp_change_detail_val
[System.ComponentModel.Description("客户端协议-各伤害数据值hp_change_detail_val")]
public class S1BattleProto2022ClientHpChangeDetailVal : S1ProtoBase  //客户端协议-各伤害数据值hp_change_detail_val
{
  /// <summary>
  /// Thirteen int fields in a fixed sequence, 13 × 4 = 52 bytes. Reordering them in only one of
  /// Pack or UnPack would shift every later value.
  /// </summary>
  [System.ComponentModel.Description("小子弹")]
  public int ByBullet;

  [System.ComponentModel.Description("大子弹")]
  public int ByGolf;

  [System.ComponentModel.Description("导弹")]
  public int ByMissile;

  [System.ComponentModel.Description("超速掉血")]
  public int ByOverSpeed;

  [System.ComponentModel.Description("超频掉血")]
  public int ByoverFreq;

  [System.ComponentModel.Description("超功率")]
  public int ByOverPower;

  [System.ComponentModel.Description("超热量")]
  public int ByOverHeat;

  [System.ComponentModel.Description("模块离线")]
  public int ByModuleOffline;

  [System.ComponentModel.Description("惩罚")]
  public int ByPunish;

  [System.ComponentModel.Description("服务器杀死")]
  public int ByKill;

  [System.ComponentModel.Description("撞击")]
  public int ByCrash;

  [System.ComponentModel.Description("wifi离线")]
  public int ByWifiOffline;

  /// <summary>
  /// All is sent as its own field. Nothing here sums the twelve values above, so it carries
  /// whatever the sender set.
  /// </summary>
  [System.ComponentModel.Description("总和")]
  public int All;

  public override void Pack(ByteBuffer buffer)
  {
    buffer.WriteInt(ByBullet);
    buffer.WriteInt(ByGolf);
    buffer.WriteInt(ByMissile);
    buffer.WriteInt(ByOverSpeed);
    buffer.WriteInt(ByoverFreq);
    buffer.WriteInt(ByOverPower);
    buffer.WriteInt(ByOverHeat);
    buffer.WriteInt(ByModuleOffline);
    buffer.WriteInt(ByPunish);
    buffer.WriteInt(ByKill);
    buffer.WriteInt(ByCrash);
    buffer.WriteInt(ByWifiOffline);
    buffer.WriteInt(All);
  }

  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    ByBullet = buffer.ReadInt();
    ByGolf = buffer.ReadInt();
    ByMissile = buffer.ReadInt();
    ByOverSpeed = buffer.ReadInt();
    ByoverFreq = buffer.ReadInt();
    ByOverPower = buffer.ReadInt();
    ByOverHeat = buffer.ReadInt();
    ByModuleOffline = buffer.ReadInt();
    ByPunish = buffer.ReadInt();
    ByKill = buffer.ReadInt();
    ByCrash = buffer.ReadInt();
    ByWifiOffline = buffer.ReadInt();
    All = buffer.ReadInt();
    return this;
  }

  public override int GetSize()
  {
    return 52;
  }
}

//踢出机器人通知-KickOffRobotNotify
[System.ComponentModel.Description("踢出机器人通知-KickOffRobotNotify")]
public class S1BattleProto2022ClientKickOffRobotNotify : S1ProtoBase  //踢出机器人通知-KickOffRobotNotify
{
  /// <summary>
  /// A 4-byte int RobotID followed by a one-byte Reason: 4 + 1 = 5 bytes.
  /// </summary>
  [System.ComponentModel.Description("机器人ID")]
  public int RobotID;

  [System.ComponentModel.Description("1.机动枪口超限  2.主裁踢出 3.1v1违规登录 4.1v1雷达登录但无自动步兵，踢出 5.3v3违规登录 6.3v3阵容数量限制 7.平衡步兵数量超限 8.uc违规登录")]
  public byte Reason;

  public override void Pack(ByteBuffer buffer)
  {
    buffer.WriteInt(RobotID);
    buffer.WriteByte(Reason);
  }

  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    RobotID = buffer.ReadInt();
    Reason = buffer.ReadByte();
    return this;
  }

  public override int GetSize()
  {
    return 5;
  }
}

//客户端协议-兑换矿石通知
public class S1BattleProto2022ClientMineralExchangeNotify : S1ProtoBase  //客户端协议-兑换矿石通知
{
  /// <summary>
  /// Two bytes then an int: 1 + 1 + 4 = 6, as GetSize returns.
  /// </summary>
  public byte TeamId;

  public byte MineralType;

  public int Value;

  public override void Pack(ByteBuffer buffer)
  {
    buffer.WriteByte(TeamId);
    buffer.WriteByte(MineralType);
    buffer.WriteInt(Value);
  }

  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    TeamId = buffer.ReadByte();
    MineralType = buffer.ReadByte();
    Value = buffer.ReadInt();
    return this;
  }

  public override int GetSize()
  {
    return 6;
  }
}

//客户端协议-上场队伍矿石同步
public class S1BattleProto2022ClientMineralInfoSync : S1ProtoBase  //客户端协议-上场队伍矿石同步
{
  /// <summary>
  /// Six single-byte fields, then two byte lists, each preceded by a one-byte count.
  /// </summary>
  public byte IsRedConnect;

  public byte IsBlueConnect;

  public byte RedGoldCount;

  public byte RedSilverCount;

  public byte BlueGoldCount;

  public byte BlueSilverCount;

  /// <summary>
  /// The counts default to 2. With both at 2, the packed length is 6 + 1 + 2 + 1 + 2 = 12, the
  /// constant GetSize returns.
  /// </summary>
  public byte RedInfraredStateListLen = 2;

  public System.Collections.Generic.List<byte> RedInfraredState = new List<byte>();

  public byte BlueInfraredStateListLen = 2;

  public System.Collections.Generic.List<byte> BlueInfraredState = new List<byte>();

  /// <summary>
  /// Entries are fetched by index up to each count, so each list must hold at least that many
  /// entries before packing. The initial lists are empty.
  /// </summary>
  public override void Pack(ByteBuffer buffer)
  {
    buffer.WriteByte(IsRedConnect);
    buffer.WriteByte(IsBlueConnect);
    buffer.WriteByte(RedGoldCount);
    buffer.WriteByte(RedSilverCount);
    buffer.WriteByte(BlueGoldCount);
    buffer.WriteByte(BlueSilverCount);
    buffer.WriteByte(RedInfraredStateListLen);
    for (int i = 0; i < RedInfraredStateListLen; ++i)
    {
      buffer.WriteByte(RedInfraredState[i]);
    }
    buffer.WriteByte(BlueInfraredStateListLen);
    for (int i = 0; i < BlueInfraredStateListLen; ++i)
    {
      buffer.WriteByte(BlueInfraredState[i]);
    }
  }

  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    IsRedConnect = buffer.ReadByte();
    IsBlueConnect = buffer.ReadByte();
    RedGoldCount = buffer.ReadByte();
    RedSilverCount = buffer.ReadByte();
    BlueGoldCount = buffer.ReadByte();
    BlueSilverCount = buffer.ReadByte();
    // The count read from the stream replaces the default and decides how many bytes follow.
    // Entries are appended to whatever the list already holds.
    RedInfraredStateListLen = buffer.ReadByte();
    for (int i = 0; i < RedInfraredStateListLen; ++i)
    {
      RedInfraredState.Add(buffer.ReadByte());
    }
    BlueInfraredStateListLen = buffer.ReadByte();
    for (int i = 0; i < BlueInfraredStateListLen; ++i)
    {
      BlueInfraredState.Add(buffer.ReadByte());
    }
    return this;
  }

  public override int GetSize()
  {
    return 12;
  }
}

//前哨站道具状态同步
[System.ComponentModel.Description("前哨站道具状态同步")]
public class S1BattleProto2022ClientOutpostDeviceStatusSync : S1ProtoBase
{
  /// <summary>
  /// Widths are mixed: three bytes, an int, a byte, a float, seven bytes, two uints and a final
  /// byte. That gives 3 + 4 + 1 + 4 + 7 + 4 + 4 + 1 = 28.
  /// </summary>
  [System.ComponentModel.Description("前哨战id")]
  public byte robot_id;

  [System.ComponentModel.Description("1：在线  0.离线")]
  public byte online;

  [System.ComponentModel.Description("状态码 0；空闲  1：顺时针旋转 2：逆时针旋转 3:复位中 4:复位完成")]
  public byte status_code;

  [System.ComponentModel.Description("当前温度")]
  public int cur_temperature;

  [System.ComponentModel.Description("温度预警  0：正常  1：警告")]
  public byte temperature_warning;

  /// <summary>
  /// A float sent as stored; the 0 to 1 range in the description is not checked by Pack or UnPack.
  /// </summary>
  [System.ComponentModel.Description("转速比例 0-1 0:不转 0.5:半速 1:满速")]
  public float spin_speed_ratio;

  [System.ComponentModel.Description("电机在线 0 离线 1在线")]
  public byte motor_online;

  [System.ComponentModel.Description("电机电流过大 0 正常 1异常")]
  public byte motor_current_warning;

  [System.ComponentModel.Description("电机转速差过大 0 正常 1 异常")]
  public byte motor_speedover_warning;

  [System.ComponentModel.Description("电磁铁上电状态 0断电 1上电")]
  public byte is_magnet_on;

  [System.ComponentModel.Description("动作超时，暂时预留，0 正常 其他为异常")]
  public byte action_timeout;

  [System.ComponentModel.Description("飞镖靶红外模块离线 0 离线 1为在线")]
  public byte dart_board_ir_online;

  [System.ComponentModel.Description("前哨战飞镖检测靶自检后的异常码 0 正常 1 接收板红外灯珠损坏 2 飞镖引导灯损坏 3 红外灯珠和引导灯均损坏")]
  public byte dart_board_broken_err;

  /// <summary>
  /// A uint holds 32 bits, matching the 0-31 bit range in the description. For example, a value of
  /// 5 (binary 101) has bits 0 and 2 set.
  /// </summary>
  [System.ComponentModel.Description("飞镖检测靶自检后的 左接收板灯珠损坏情况，0-31bit代表对应灯珠ID")]
  public uint irled_status_left;

  [System.ComponentModel.Description("飞镖检测靶自检后的 右接收板灯珠损坏情况，0-31bit代表对应灯珠ID")]
  public uint irled_status_right;


  [System.ComponentModel.Description("心跳丢包率异常")]
  public byte heartbeat_error;


  public override void Pack(ByteBuffer buffer)
  {
    buffer.WriteByte(robot_id);
    buffer.WriteByte(online);
    buffer.WriteByte(status_code);
    buffer.WriteInt(cur_temperature);
    buffer.WriteByte(temperature_warning);
    buffer.WriteFloat(spin_speed_ratio);
    buffer.WriteByte(motor_online);
    buffer.WriteByte(motor_current_warning);
    buffer.WriteByte(motor_speedover_warning);
    buffer.WriteByte(is_magnet_on);
    buffer.WriteByte(action_timeout);
    buffer.WriteByte(dart_board_ir_online);
    buffer.WriteByte(dart_board_broken_err);
    buffer.WriteUInt(irled_status_left);
    buffer.WriteUInt(irled_status_right);
    // heartbeat_error is the last byte in both methods, so the 28-byte count lines up only while
    // it stays after the two uints.
    buffer.WriteByte(heartbeat_error);


  }

  public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
  {
    robot_id = buffer.ReadByte();
    online = buffer.ReadByte();
    status_code = buffer.ReadByte();
    cur_temperature = buffer.ReadInt();
    temperature_warning = buffer.ReadByte();
    spin_speed_ratio = buffer.ReadFloat();
    motor_online = buffer.ReadByte();
    motor_current_warning = buffer.ReadByte();
    motor_speedover_warning = buffer.ReadByte();
    is_magnet_on = buffer.ReadByte();
    action_timeout = buffer.ReadByte();
    dart_board_ir_online = buffer.ReadByte();
    dart_board_broken_err = buffer.ReadByte();
    irled_status_left = buffer.ReadUInt();
    irled_status_right = buffer.ReadUInt();
    heartbeat_error = buffer.ReadByte();
    return this;
  }

  public override int GetSize()
  {
    return 28;
  }
}
