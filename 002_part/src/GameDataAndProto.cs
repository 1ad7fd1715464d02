/*
 * Gives fixed byte layouts to referee-system messages, so that raw frames can be mapped onto
 * objects field by field and back. The messages cover robot state, power and heat, position,
 * buffs, damage, strategy and radar decisions, shooting, ammunition, field zones, radar marks,
 * frame headers and inter-robot payloads. Every layout class uses sequential order with Pack = 1,
 * so fields sit back to back with no padding and a multi-byte field can start at an odd offset.
 * Flag groups live in one integer field and are exposed through properties that pass a bit offset
 * and width to ProtoManager, so several properties share one backing field. Most message classes
 * open with a UInt16 command word, and the ID tables at the end hold plain constants.
 */
using Google.Protobuf;
using RMServer.DrawTools;
using RMServer.Helper;
using RMServer.HttpHelper;
using RMServer.Log;
using RMServer.RMServerObject;
using System;
using System.Net.Sockets;


#region RM系统
/// <summary>
/// Robot status record of 29 bytes. Offsets are robotid 2, robot_level 3, robot_remainhp 4,
/// robot_maxhp 6, then three rate/limit/speed triples for two small shooters and one big shooter
/// from 8 to 25, max_chassis_power at 26 and the flag byte at 28. Inserting or widening any field
/// shifts every later offset.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuRobotData
{
    public UInt16 cmd;
    public Byte robotid;
    public Byte robot_level;
    public UInt16 robot_remainhp;
    public UInt16 robot_maxhp;
    public UInt16 small_shooter0_heat_cooling_rate;
    public UInt16 small_shooter0_heat_cooling_limit;
    public UInt16 small_shooter0_speed_limit;
    public UInt16 small_shooter1_heat_cooling_rate;
    public UInt16 small_shooter1_heat_cooling_limit;
    public UInt16 small_shooter1_speed_limit;
    public UInt16 big_shooter_heat_cooling_rate;
    public UInt16 big_shooter_heat_cooling_limit;
    public UInt16 big_shooter_speed_limit;
    public UInt16 max_chassis_power;
    /// <summary>
    /// Private, yet it is marshalled like any other field, because sequential layout includes
    /// private fields. It is reached only through the three output properties below, which take
    /// bits 0, 1 and 2, one bit each. Bits 3–7 have no property.
    /// </summary>
    private Byte mains_power_innerdata;
    /// <summary>
    /// Gimbal flag at bit 0 of the shared byte, read as 0 or 1. Example: with chassis and shooter
    /// output on and gimbal off, bits 1 and 2 hold 1 and bit 0 holds 0.
    /// </summary>
    public Byte mains_power_gimbal_output
    {
        get
        {
            return ProtoManager.GetBitValue(this.mains_power_innerdata, 0, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.mains_power_innerdata, value, 0, 1);
        }
    }
    /// <summary>
    /// Chassis flag at bit 1, between the gimbal and shooter bits.
    /// </summary>
    public Byte mains_power_chassis_output
    {
        get
        {
            return ProtoManager.GetBitValue(this.mains_power_innerdata, 1, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.mains_power_innerdata, value, 1, 1);
        }
    }
    /// <summary>
    /// Shooter flag at bit 2, the highest bit any property uses in this byte.
    /// </summary>
    public Byte mains_power_shooter_output
    {
        get
        {
            return ProtoManager.GetBitValue(this.mains_power_innerdata, 2, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref this.mains_power_innerdata, value, 2, 1);
        }
    }
}
//3热量数据
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuPowerAndHeatData
{
    /// <summary>
    /// 18-byte layout. chassis_power is a 4-byte float at offset 6, right after three UInt16
    /// fields, and Pack = 1 keeps it there instead of aligning it. The buffer and the three heat
    /// counters follow at 10, 12, 14 and 16.
    /// </summary>
    public UInt16 cmd;
    public UInt16 chassis_volt;
    public UInt16 chassis_current;
    public float chassis_power;
    public UInt16 chassis_power_buffer;
    public UInt16 small_shooter0_heat;
    public UInt16 small_shooter1_heat;
    public UInt16 big_shooter_shooter_heat;
}
//4机器人坐标
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuRobotPos
{
    /// <summary>
    /// 18 bytes: the command word, then four 4-byte floats at offsets 2, 6, 10 and 14.
    /// </summary>
    public UInt16 cmd;
    public float x;//x x轴坐标
    public float y;//y y轴坐标
    public float z;//z z轴坐标
    public float yaw;//角度               
}
/// <summary>
/// 10 bytes with mixed widths: HealBuff at 2, CoolBuff (UInt16) at 3, DefenceBuff at 5,
/// DefenceDeBuff at 6, AttackBuff (UInt16) at 7 and RemainingEnergy at 9. The order and types must
/// match the incoming bytes exactly, because each field's offset comes only from the widths before
/// it.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuRobotBuff
{
    public UInt16 cmd;
    public byte HealBuff;
    public UInt16 CoolBuff;
    public byte DefenceBuff;
    public byte DefenceDeBuff;
    public UInt16 AttackBuff;
    public byte RemainingEnergy;
}

/// <summary>
/// 4 bytes: the command word, a status byte and a remaining-time byte, so remainTime can carry at
/// most 255.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuAreialEnergy
{
    public UInt16 cmd;
    public byte airePlaneStatus;
    public byte remainTime;
}
//10伤害状态
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuRobotHurt
{
    public UInt16 cmd;
    /// <summary>
    /// Two four-bit codes share this byte, armor in bits 0–3 and hurttype in bits 4–7, so the whole
    /// record is 3 bytes. Example: hurt type 5 on armor 2 stores 2 in bits 0–3 and 5 in bits 4–7.
    /// </summary>
    private Byte innerData;//0-3装甲模块id号 4-7 血量变化种类
    /// <summary>
    /// 血量变化类型为1时0-3号装甲模块被攻击
    /// </summary>
    public byte armor
    {
        // Four bits give 0–15. The summary ties its meaning to the hurt type, so read hurttype
        // before interpreting this value.
        get
        {
            return ProtoManager.GetBitValue(innerData, 0, 4);
        }
        set
        {
            ProtoManager.SetBitValue(ref innerData, value, 0, 4);
        }
    }
    /// <summary>
    /// 血量变化类型
    /// 0：扣血由装甲板被弹丸攻击导致
    /// 1：扣血由模块离线导致
    /// 2：扣血由超射速导致
    /// 3：扣血由超枪口热量导致
    /// 4：扣血由超底盘功率导致
    /// 5：装甲模块受到撞击
    /// </summary>
    public byte hurttype
    {
        // Also four bits, so 0–15 fit even though the summary names only 0–5. Any value above 15
        // cannot be represented in this field.
        get
        {
            return ProtoManager.GetBitValue(innerData, 4, 4);
        }
        set
        {
            ProtoManager.SetBitValue(ref innerData, value, 4, 4);
        }
    }
}
/// <summary>
/// 17-byte inter-robot payload: three UInt16 IDs, a 7-byte noise block at offset 6 and the packed
/// request word at offset 13. It starts with a data ID, not a command word.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuCommunicationSubCmdGuardDecision
{
    public UInt16 dataid;
    public UInt16 senderid;
    public UInt16 receiverid;
    /// <summary>
    /// SizeConst reserves exactly 7 bytes here, which is what places innerdata at offset 13. A new
    /// instance leaves noiseData null until it is assigned.
    /// </summary>
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 7)]
    public byte[] noiseData;//噪声区
    /// <summary>
    /// Request bits: 0 is_confirm_revive, 1 is_buy_revive, 2–12 small-bullet count, 13–16 remote
    /// bullet count, 17–20 remote heal count, 21–23 form type and 24 windmill flag. Bits 25–31 have
    /// no property. Because the field is public, assigning it whole replaces every request at once.
    /// </summary>
    public UInt32 innerdata;
    /// <summary>
    /// 该字段仅在步兵机器人上生效，表示己方英雄机器人是否在补血点成功下单兑换免费复活，为 1 时代表可以免费复活，其他值无效
    /// </summary>
    public UInt32 is_confirm_revive
    {
        get
        {
            // Bit 0 here, while the matching flag in StuGuardDecisionInfo is bit 19, so values
            // must be moved property by property between the two records.
            return ProtoManager.GetBitValueFromUInt32(innerdata, 0, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt32(ref innerdata, value, 0, 1);
        }
    }
    /// <summary>
    /// 该字段仅在板卡未发送有效数据情况下发送的前 1s 生效，用于判断是否发送双方练习赛的交换信任数据，1 字段未生效，保持默认值；0 为发送本次交换信任数据
    /// </summary>
    public UInt32 is_buy_revive
    {
        get
        {
            // Bit 1 here, against bit 20 for the buy-revive flag in the status record.
            return ProtoManager.GetBitValueFromUInt32(innerdata, 1, 1);
        }
        set
        { ProtoManager.SetBitValueFromUInt32(ref innerdata, value, 1, 1); }
    }
    /// <summary>
    /// 该字段仅在基地机器人上生效，值为 i 时代表请求兑换 i 发小弹丸，图标显示剩余兑换量
    /// </summary>
    public UInt32 want_exchange_available_bullet_num
    {
        // Eleven bits, so requests from 0 to 2047 fit. Example: a request of 300 occupies bits
        // 2–12 and leaves bits 0 and 1 to the two revive flags.
        get
        {
            return ProtoManager.GetBitValueFromUInt32(innerdata, 2, 11);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt32(ref innerdata, value, 2, 11);
        }
    }
    /// <summary>
    /// 该字段仅在基地机器人上生效，值为 j 时代表请求兑换 j 个远程弹丸，图标显示剩余兑换量
    /// </summary>
    public UInt32 want_exchange_remote_available_bullet_count
    {
        // Four bits, 0–15, directly above the small-bullet count.
        get
        {
            return ProtoManager.GetBitValueFromUInt32(innerdata, 13, 4);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt32(ref innerdata, value, 13, 4);
        }
    }
    /// <summary>
    /// 该字段仅在基地机器人上生效，值为 k 时代表请求兑换 k 个远程兑换，图标显示剩余兑换量
    /// </summary>
    public UInt32 want_exchange_remote_heal_count
    {
        // Four bits, 0–15, directly above the remote bullet count.
        get
        {
            return ProtoManager.GetBitValueFromUInt32(innerdata, 17, 4);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt32(ref innerdata, value, 17, 4);
        }
    }
    /// <summary>
    /// 该字段仅在基地机器人上生效，值为 w 时代表请求转换形态为 w 工形态，右上角显示选择形态缓存阶段的期望状态
    /// </summary>
    public UInt32 want_change_formtype
    {
        // Three bits, 0–7, although StuGuardDecisionInfo reports the current form in only two
        // bits.
        get
        {
            return ProtoManager.GetBitValueFromUInt32(innerdata, 21, 3);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt32(ref innerdata, value, 21, 3);
        }
    }
    /// <summary>
    /// 该字段仅除基地机器人外的其他机器人生效，如果上一段为 1，则请求开启激活状态、如果上一段为 0 则取消激活
    /// </summary>
    public UInt32 want_activate_windmill
    {
        // One bit, 0 or 1, and the last bit used in the word.
        get
        {
            return ProtoManager.GetBitValueFromUInt32(innerdata, 24, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt32(ref innerdata, value, 24, 1);
        }
    }
}
#endregion
#region StuGuardDecisionInfo
/// <summary>
/// 0x0305 1Hz 战略信息同步
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuGuardDecisionInfo
{
    /// <summary>
    /// 16-byte status record: CmdID, a 32-bit word at offset 2, a 16-bit word at 6 and a 64-bit
    /// word at 8. The same request values sit at different bit positions than in
    /// StuCommunicationSubCmdGuardDecision, so copying one packed word into the other does not
    /// carry the fields over.
    /// </summary>
    public UInt16 CmdID;
    /// <summary>
    /// Bits 0–10 small bullets, 11–14 remote bullets, 15–18 remote heals, 19 free-revive confirm,
    /// 20 buy-revive and 21–30 revive cost. Bit 31 has no property.
    /// </summary>
    public uint InnerData;
    /// <summary>
    /// Every bit is used: bit 0 remote flag, 1–11 small-bullet quota, 12–13 form, 14 rune and 15
    /// enhanced mode.
    /// </summary>
    public UInt16 InnerData2;
    /// <summary>
    /// Six one-byte timers sit at bit offsets 0, 8, 16, 32, 40 and 48. Bits 24–31 and 56–63 have no
    /// property. Each enhanced-form timer lies 32 bits, or four bytes, above its normal-form timer.
    /// </summary>
    public UInt64 InnerData3;
    /// <summary>
    /// 基地机器人上生效，为请求兑换小弹丸数
    /// </summary>
    public UInt32 ExchangedAvailableBullet
    {
        get
        {
            // Eleven bits, 0–2047, the same range as the request field in the sub-command record.
            return ProtoManager.GetBitValueFromUInt32(InnerData, 0, 11);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt32(ref InnerData, value, 0, 11);
        }
    }
    /// <summary>
    /// 基地机器人上生效，为请求兑换远程弹丸数
    /// </summary>
    public UInt32 ExchangedRemoteBulletCount
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt32(InnerData, 11, 4);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt32(ref InnerData, value, 11, 4);
        }
    }
    /// <summary>
    /// 基地机器人上生效，为请求兑换远程兑换次数
    /// </summary>
    public UInt32 ExchangedRemoteHealCount
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt32(InnerData, 15, 4);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt32(ref InnerData, value, 15, 4);
        }
    }
    /// <summary>
    /// 步兵机器人上生效，为己方英雄机器人是否在補血点成功下单兌换免费复活
    /// </summary>
    public byte CanConfirmFreeRevive
    {
        get
        {
            // The one-bit result narrows to byte without loss, and the setter widens the byte back
            // to UInt32 implicitly.
            return (byte)ProtoManager.GetBitValueFromUInt32(InnerData, 19, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt32(ref InnerData, value, 19, 1);
        }
    }
    /// <summary>
    /// 基地机器人上生效，当板卡未发送有效数据情况下发送的前 1s 生效，用于判断是否发送双方练习赛的交换信任数据
    /// </summary>
    public byte CanBuyRevive
    {
        get
        {
            return (byte)ProtoManager.GetBitValueFromUInt32(InnerData, 20, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt32(ref InnerData, value, 20, 1);
        }
    }
    /// <summary>
    /// 步兵机器人上生效，当前英雄机器人购买复活金币数
    /// </summary>
    public UInt16 NowCostForBuyRevive
    {
        get
        {
            // Ten bits give 0–1023, which the UInt16 cast holds without loss. Example: a cost of
            // 600 sits in bits 21–30, right above the buy-revive flag at bit 20.
            return (UInt16)ProtoManager.GetBitValueFromUInt32(InnerData, 21, 10);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt32(ref InnerData, value, 21, 10);
        }
    }
    /// <summary>
    /// 英雄机器人上生效，表示当前 20% 的远程补给站和 10％的近战补给站是否可补弹 / 发弹
    /// </summary>
    public byte IsCanRemote
    {
        get
        {
            // Reads from the 16-bit word, and the byte cast keeps the single bit.
            return (byte)ProtoManager.GetBitValueFromUInt16(InnerData2, 0, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref InnerData2, value, 0, 1);
        }
    }
    /// <summary>
    /// 基地机器人上生效，表示当前小弹丸发弹余量
    /// </summary>
    public UInt16 LeftQuotaSmallBullet
    {
        get
        {
            // Eleven bits, 0–2047, starting at bit 1 so that bit 0 stays with IsCanRemote.
            return ProtoManager.GetBitValueFromUInt16(InnerData2, 1, 11);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref InnerData2, value, 1, 11);
        }
    }
    /// <summary>
    /// 基地机器人上生效，表示当前生效的形态
    /// </summary>
    public UInt16 CurrentFormType
    {
        get
        {
            // Two bits, so only forms 0–3 can be represented.
            return ProtoManager.GetBitValueFromUInt16(InnerData2, 12, 2);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref InnerData2, value, 12, 2);
        }
    }
    /// <summary>
    /// 除基地机器人外的其他机器人上生效，表示是否可以激活中央增益符
    /// </summary>
    public UInt16 CanActivateRune
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(InnerData2, 14, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref InnerData2, value, 14, 1);
        }
    }
    /// <summary>
    /// 全部机器人上生效（哨兵机器人正向通信的数据为 0），用于判断当前机器人是否进入了增益模式
    /// </summary>
    public UInt16 IsEnhancedForm
    {
        get
        {
            return ProtoManager.GetBitValueFromUInt16(InnerData2, 15, 1);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt16(ref InnerData2, value, 15, 1);
        }
    }
    /// <summary>
    /// 基地机器人上生效，当前工形态处于攻击形态距结束剩余时间，图标显示
    /// </summary>
    public byte AttackFormLeftTime
    {
        get
        {
            // Eight bits per timer, so a remaining time above 255 cannot be carried.
            return (byte)ProtoManager.GetBitValueFromUInt64(InnerData3, 0, 8);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt64(ref InnerData3, value, 0, 8);
        }
    }
    /// <summary>
    /// 基地机器人上生效，当前工形态处于防御形态距结束剩余时间，图标显示
    /// </summary>
    public byte DefenseFormLeftTime
    {
        get
        {
            return (byte)ProtoManager.GetBitValueFromUInt64(InnerData3, 8, 8);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt64(ref InnerData3, value, 8, 8);
        }
    }
    /// <summary>
    /// 基地机器人上生效，当前工形态处于机动形态距结束剩余时间，图标显示
    /// </summary>
    public byte MoveFormLeftTime
    {
        get
        {
            return (byte)ProtoManager.GetBitValueFromUInt64(InnerData3, 16, 8);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt64(ref InnerData3, value, 16, 8);
        }
    }
    /// <summary>
    /// 基地机器人上生效，当前攻击形态处于攻击增益形态距结束剩余时间，图标显示
    /// </summary>
    public byte EnhancedAttackFormLeftTime
    {
        get
        {
            // 32 bits above AttackFormLeftTime, so it fills byte 4 of the 64-bit word.
            return (byte)ProtoManager.GetBitValueFromUInt64(InnerData3, 32, 8);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt64(ref InnerData3, value, 32, 8);
        }
    }
    /// <summary>
    /// 基地机器人上生效，当前防御形态处于防御增益形态距结束剩余时间，图标显示
    /// </summary>
    public byte EnhancedDefenseFormLeftTime
    {
        get
        {
            return (byte)ProtoManager.GetBitValueFromUInt64(InnerData3, 40, 8);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt64(ref InnerData3, value, 40, 8);
        }
    }
    /// <summary>
    /// 基地机器人上生效，当前机动形态处于机动增益形态距结束剩余时间，图标显示
    /// </summary>
    public byte EnhancedMoveFormLeftTime
    {
        get
        {
            return (byte)ProtoManager.GetBitValueFromUInt64(InnerData3, 48, 8);
        }
        set
        {
            ProtoManager.SetBitValueFromUInt64(ref InnerData3, value, 48, 8);
        }
    }
}
/// <summary>
/// 0x0306 保留 无发送、无接收
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuCustomDataPatrolDecision
{
    /// <summary>
    /// 3 bytes: the command word plus one free byte.
    /// </summary>
    public UInt16 CmdID;
    public byte CustomData;
}
#endregion
#region StuRadarDecisionInfo
/// <summary>
/// 0x0307 1Hz 雷达信息同步
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuRadarDecisionInfo
{
    /// <summary>
    /// 3 bytes. The flag byte uses bits 0–5 and leaves 6–7 without a property.
    /// </summary>
    public UInt16 CmdID;
    public Byte InnerData;
    /// <summary>
    /// 当前回合双倍易伤触发次数期望值，为两键最小位
    /// </summary>
    public byte IsHasChanceDoubleDeBuff
    {
        get
        {
            // Two bits, so the count ranges from 0 to 3.
            return ProtoManager.GetBitValue(InnerData, 0, 2);
        }
        set
        {
            ProtoManager.SetBitValue(ref InnerData, value, 0, 2);
        }
    }
    /// <summary>
    /// 双倍易伤生效时值为 1，反之为 0
    /// </summary>
    public byte IsActivateDoubleDeBuff
    {
        get
        {
            // One bit, sitting between the two-bit count and the two-bit level.
            return ProtoManager.GetBitValue(InnerData, 2, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref InnerData, value, 2, 1);
        }
    }
    /// <summary>
    /// 当前干扰加密等级，雷达站触发增益点时值为加密等级 +1，若未触发增益则与干扰溢出等级相同
    /// </summary>
    public byte EncryptLevel
    {
        get
        {
            // Two bits, 0–3, at bits 3 and 4.
            return ProtoManager.GetBitValue(InnerData, 3, 2);
        }
        set
        {
            ProtoManager.SetBitValue(ref InnerData, value, 3, 2);
        }
    }
    /// <summary>
    /// 可更新干扰秘钥指令生效值为 1，更新干扰秘钥时值为 0
    /// </summary>
    public byte CanUpdateKey
    {
        get
        {
            return ProtoManager.GetBitValue(InnerData, 5, 1);
        }
        set
        {
            ProtoManager.SetBitValue(ref InnerData, value, 5, 1);
        }
    }
}
/// <summary>
/// 0x0308
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuCommunicationSubCmdRadarDecision
{
    /// <summary>
    /// 21 bytes: the 6-byte ID header, 7 noise bytes, two command bytes at offsets 13 and 14, then
    /// a 6-byte key block at 15.
    /// </summary>
    public UInt16 DataID;
    public UInt16 SenderID;
    public UInt16 ReceiverID;
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 7)]
    public byte[] noiseData;//噪声区
    public Byte StartDoubleDebuff;
    public Byte PasswordCmd;
    /// <summary>
    /// The key occupies exactly 6 bytes in the layout. As with noiseData, this array is null on a
    /// new instance.
    /// </summary>
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 6)]
    public byte[] SecretKeyASCII;
}
#endregion
#region StuRobotShoot StuLeftBullet 	StuRFIDStatus StuSiloInfo StuTeamRobotsPos StuRadarMarkProgress
//12
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuRobotShoot
{
    /// <summary>
    /// 9 bytes. The float speed starts at offset 5, right after three single-byte fields, which
    /// only Pack = 1 allows.
    /// </summary>
    public UInt16 cmd;
    public Byte bulletType;
    public Byte shooterID;
    public Byte rate;
    public float speed;
}
//13
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuLeftBullet
{
    /// <summary>
    /// 10 bytes of five UInt16 counters, so each count caps at 65535.
    /// </summary>
    public UInt16 cmd;
    public UInt16 smallAvaliableBulletsNum;//小发射机构剩余弹药100颗 每200毫秒发送
    public UInt16 bigAvaliableBulletsNum;//大发射机构剩余弹药40颗 每200毫秒发送
    public UInt16 leftCoinsNum;
    public UInt16 fortressBulletsNum;//堡垒射击机构剩余弹药 
}
/// <summary>
/// 7 bytes: the command word, a 32-bit zone word whose 32 bits each carry one property, then a byte
/// whose bits 0–5 hold six enemy tunnel flags, 38 zone flags in all. Both words are private, so
/// callers reach them only one bit at a time.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuRFIDStatus
{
    public UInt16 cmd;
    private uint innerData;
    private byte innerData1;
    /// <summary>
    /// 己方基地（两枚RFID卡片）
    /// </summary>
    public uint OwnBaseArea
    {
        // Each getter returns 0 or 1, and several zones can read 1 together because each has its
        // own bit.
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 0, 1); }
        set
        {
            ProtoManager.SetBitValueFromUInt32(ref innerData, value, 0, 1);
        }
    }
    /// <summary>
    /// 己方中央高地
    /// </summary>
    public uint OwnCenterUplandArea
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 1, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 1, 1); }
    }
    /// <summary>
    ///敌方中央高地
    /// </summary>
    public uint EnemyCenterUplandArea
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 2, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 2, 1); }
    }
    /// <summary>
    /// 己方梯形高地
    /// </summary>
    public uint OwnTrapezoidUplandArea
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 3, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 3, 1); }
    }
    /// <summary>
    /// 敌方梯形高地
    /// </summary>
    public uint EnemyTrapezoidUplandArea
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 4, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 4, 1); }
    }
    /// <summary>
    /// 己方飞坡（两枚RFID卡片）靠近本方一侧的飞坡（前飞坡）
    /// </summary>
    public uint OwnFlyAreaFront
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 5, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 5, 1); }
    }
    /// <summary>
    ///己方飞坡靠近对方一侧的飞坡（后飞坡）
    /// </summary>
    public uint OwnFlyAreaBack
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 6, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 6, 1); }
    }
    /// <summary>
    /// 对方靠近己方一侧的飞坡（前飞坡）
    /// </summary>
    public uint EnemyFlyAreaFront
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 7, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 7, 1); }
    }
    /// <summary>
    /// 己方靠近对方一侧的飞坡（后飞坡）
    /// </summary>
    public uint EnemyFlyAreaBack
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 8, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 8, 1); }
    }
    /// <summary>
    /// 己方公路-高速-地形交点上的补给点
    /// </summary>
    public uint OwnTransitionHighwayDown
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 9, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 9, 1); }
    }
    /// <summary>
    /// 己方公路-高速-地形交点上的补给点
    /// </summary>
    public uint OwnTransitionHighwayaUp
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 10, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 10, 1); }
    }
    /// <summary>
    /// 敌方公路-高速-地形交点上的补给点
    /// </summary>
    public uint EnemyTransitionHighwayDown
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 11, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 11, 1); }
    }
    /// <summary>
    /// 敌方公路-高速-地形交点上的补给点
    /// </summary>
    public uint EnemyTransitionHighwayaUp
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 12, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 12, 1); }
    }
    /// <summary>
    /// 己方公路-地形交点上的补给点
    /// </summary>
    public uint OwnTransitionRoadDown
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 13, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 13, 1); }
    }
    /// <summary>
    /// 己方公路-地形交点上的补给点
    /// </summary>
    public uint OwnTransitionRoadUp
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 14, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 14, 1); }
    }
    /// <summary>
    /// 敌方公路-地形交点上的补给点
    /// </summary>
    public uint EnemyTransitionRoadDown
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 15, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 15, 1); }
    }
    /// <summary>
    /// 敌方公路-地形交点上的补给点
    /// </summary>
    public uint EnemyTransitionRoadUp
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 16, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 16, 1); }
    }
    /// <summary>
    /// 己方堡垒
    /// </summary>
    public uint OwnFortressGainPoint
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 17, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 17, 1); }
    }
    /// <summary>
    /// 己方前哨站
    /// </summary>
    public uint OwnOutpostArea
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 18, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 18, 1); }
    }
    /// <summary>
    /// 己方补血点
    /// </summary>
    public uint OwnHpPointArea
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 19, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 19, 1); }
    }
    /// <summary>
    /// 己方能量兑换区域（仅在英雄和基地机器人可触）
    /// </summary>
    public uint OwnExchangeArea
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 20, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 20, 1); }
    }
    /// <summary>
    /// 己方与资源岛 RFID 模块（仅在工程机器人可触发）
    /// </summary>
    public uint OwnIslandArea
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 21, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 21, 1); }
    }
    /// <summary>
    /// 敌方与资源岛 RFID 模块（仅在工程机器人可触发）
    /// </summary>
    public uint EnemyIslandArea
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 22, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 22, 1); }
    }
    /// <summary>
    /// 己方/敌方补给区WORD
    /// </summary>
    public uint CenterPointArea
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 23, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 23, 1); }
    }
    /// <summary>
    /// 敌方堡垒
    /// </summary>
    public uint EnemyFortressGainPoint
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 24, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 24, 1); }
    }
    /// <summary>
    /// 敌方前哨站
    /// </summary>
    public uint EnemyOutpostArea
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 25, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 25, 1); }
    }
    /// <summary>
    /// 己方公路隧道下方
    /// </summary>
    public uint OwnRoadTunnelDown
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 26, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 26, 1); }
    }
    /// <summary>
    /// 己方公路隧道中间
    /// </summary>
    public uint OwnRoadTunnelMid
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 27, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 27, 1); }
    }
    /// <summary>
    /// 己方公路隧道上方
    /// </summary>
    public uint OwnRoadTunnelUp
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 28, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 28, 1); }
    }
    /// <summary>
    /// 己方梯形隧道下方
    /// </summary>
    public uint OwnTrapezoidTunnelDown
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 29, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 29, 1); }
    }
    /// <summary>
    /// 己方梯形隧道中间
    /// </summary>
    public uint OwnTrapezoidTunnelMid
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 30, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 30, 1); }
    }
    /// <summary>
    /// 己方梯形隧道上方
    /// </summary>
    public uint OwnTrapezoidTunnelUp
    {
        get { return ProtoManager.GetBitValueFromUInt32(innerData, 31, 1); }
        set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 31, 1); }
    }
    /// <summary>
    /// 敌方公路隧道下方
    /// </summary>
    public byte EnemyRoadTunnelDown
    {
        // From here on the flags come from the one-byte word, so these properties use byte and the
        // byte-sized helpers.
        get { return ProtoManager.GetBitValue(innerData1, 0, 1); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 0, 1); }
    }
    /// <summary>
    /// 敌方公路隧道中间
    /// </summary>
    public byte EnemyRoadTunnelMid
    {
        get { return ProtoManager.GetBitValue(innerData1, 1, 1); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 1, 1); }
    }
    /// <summary>
    /// 敌方公路隧道上方
    /// </summary>
    public byte EnemyRoadTunnelUp
    {
        get { return ProtoManager.GetBitValue(innerData1, 2, 1); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 2, 1); }
    }
    /// <summary>
    /// 敌方梯形隧道下方
    /// </summary>
    public byte EnemyTrapezoidTunnelDown
    {
        get { return ProtoManager.GetBitValue(innerData1, 3, 1); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 3, 1); }
    }
    /// <summary>
    /// 敌方梯形隧道中间
    /// </summary>
    public byte EnemyTrapezoidTunnelMid
    {
        get { return ProtoManager.GetBitValue(innerData1, 4, 1); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 4, 1); }
    }
    /// <summary>
    /// 敌方梯形隧道上方
    /// </summary>
    public byte EnemyTrapezoidTunnelUp
    {
        get { return ProtoManager.GetBitValue(innerData1, 5, 1); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 5, 1); }
    }
}
/// <summary>
/// 8 bytes: the command word, two status bytes, then two UInt16 timers at offsets 4 and 6.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuSiloInfo
{
    public UInt16 cmd;
    public byte launch_opening_status;
    public byte attack_target;
    public UInt16 target_change_time;
    public UInt16 operate_launch_cmd_time;
}

/// <summary>
/// 42 bytes: the command word, then five x/y float pairs. x1 is at offset 2 and each later pair
/// lies 8 bytes further on, so x2 is at 10 and x5 at 34.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuTeamRobotsPos
{
    public UInt16 cmd;
    public float x1;//第n 个机器人 x轴坐标，单位 m，保留两位小数，周期 5Hz。若未生效则坐标为 0（下同）
    public float y1;//第n个机器人 y轴坐标
    public float x2;//第n个机器人 x轴坐标，单位 m，保留两位小数
    public float y2;//第n个机器人 y轴坐标
    public float x3;//第n个机器人 x轴坐标，单位 m，保留两位小数
    public float y3;//第n个机器人 y轴坐标
    public float x4;//第n个机器人 x轴坐标，单位 m，保留两位小数
    public float y4;//第n个机器人 y轴坐标
    public float x5;//第n个机器人 x轴坐标，单位 m，保留两位小数
    public float y5;//第n个机器人 y轴坐标
}
/// <summary>
/// 4 bytes, and every bit of innerData is assigned. Bits 0–5 mark opponents 1, 2, 3, 4, 6 and 7,
/// bits 6–11 mark own robots with the same numbers, and bits 12–15 hold the two UAV states for each
/// side. The number in a name is therefore not its bit index.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class StuRadarMarkProgress
{
    public UInt16 cmd;
    /// <summary>
    /// Public, so the whole mask can be copied in one assignment. Example: opponent 6 and own robot
    /// 6 are bits 4 and 10.
    /// </summary>
    public UInt16 innerData;
    public UInt16 opponent_1_marked_hightlight
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 0, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 0, 1); }
    }

    public UInt16 opponent_2_marked_hightlight
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 1, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 1, 1); }
    }

    public UInt16 opponent_3_marked_hightlight
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 2, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 2, 1); }
    }
    public UInt16 opponent_4_marked_hightlight
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 3, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 3, 1); }
    }

    /// <summary>
    /// Bit 4, not 6, because no property exists for number 5.
    /// </summary>
    public UInt16 opponent_6_marked_hightlight
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 4, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 4, 1); }
    }
    public UInt16 opponent_7_marked_hightlight
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 5, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 5, 1); }
    }

    public UInt16 own_1_robot_special_mark
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 6, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 6, 1); }
    }

    public UInt16 own_2_robot_special_mark
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 7, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 7, 1); }
    }
    public UInt16 own_3_robot_special_mark
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 8, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 8, 1); }
    }
    public UInt16 own_4_robot_special_mark
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 9, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 9, 1); }
    }

    public UInt16 own_6_robot_special_mark
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 10, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 10, 1); }
    }

    public UInt16 own_7_robot_special_mark
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 11, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 11, 1); }
    }

    /// <summary>
    /// From bit 12 the bits describe the UAVs rather than numbered robots.
    /// </summary>
    public UInt16 enemy_uav_laser_targeted
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 12, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 12, 1); }
    }

    public UInt16 enemy_uav_jammed
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 13, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 13, 1); }
    }

    public UInt16 own_uav_laser_targeted
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 14, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 14, 1); }
    }

    public UInt16 own_uav_jammed
    {
        get { return ProtoManager.GetBitValueFromUInt16(innerData, 15, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 15, 1); }
    }
}
#endregion 
#region 通用数据
//7
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class FrameHeader
{
    /// <summary>
    /// 5 bytes: sof at 0, datalen at 1–2, seq at 3 and crc8 at 4. The UInt16 length starts at an
    /// odd offset because of Pack = 1.
    /// </summary>
    public Byte sof;
    public UInt16 datalen;
    public Byte seq;
    public Byte crc8;
}
/// <summary>
/// A single byte with no UInt16 command word, so the whole record is 1 byte.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class HeartbeatWithStudentPC
{
    public Byte cmdid;
}
#endregion
#region 通信数据
/// <summary>
/// 130 bytes: the command word, then a block that SizeConst fixes at 128 bytes in the marshalled
/// layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class CommunicationByteData
{
    public UInt16 cmd;
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] data;
}
//12-1
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class Communication
{
    /// <summary>
    /// 6 bytes, the same dataid, senderid, receiverid prefix that opens both sub-command records
    /// above.
    /// </summary>
    public UInt16 dataid;
    public UInt16 senderid;
    public UInt16 receiverid;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class CommunicationTest
{

}
//12-2
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public class CommunicationReport
{
    /// <summary>
    /// 2 bytes. Sender and receiver are single bytes here, unlike the UInt16 IDs in Communication,
    /// so participant IDs above 255, such as the client IDs below, cannot be stored in them.
    /// </summary>
    public Byte sender;//发送者
    public Byte receiver;//接收者
}
public class CommunicationType
{
    /// <summary>
    /// Robot and Red share 1, and Client and Blue share 2, so a byte of 1 or 2 means a participant
    /// type or a side only by context. StudentPC (3) has no side counterpart.
    /// </summary>
    public const byte Robot = 1;
    public const byte Client = 2;
    public const byte StudentPC = 3;
    public const byte Red = 1;
    public const byte Blue = 2;
}
/// <summary>
/// 全场UID定义繁杂，如3,103
/// </summary>
public class StuComUserID
{
    /// <summary>
    /// Red robots are 1–9, and blue robots add 100 (101–109). Example: ROBOT_BLUE3 = 103 =
    /// ROBOT_RED3 + 100.
    /// </summary>
    public const int ROBOT_RED1 = 1;
    public const int ROBOT_RED2 = 2;
    public const int ROBOT_RED3 = 3;
    public const int ROBOT_RED4 = 4;
    public const int ROBOT_RED5 = 5;
    public const int ROBOT_RED6 = 6;
    public const int ROBOT_RED7 = 7;
    public const int ROBOT_RED8 = 8;
    public const int ROBOT_RED9 = 9;

    public const int ROBOT_BLUE1 = 101;
    public const int ROBOT_BLUE2 = 102;
    public const int ROBOT_BLUE3 = 103;
    public const int ROBOT_BLUE4 = 104;
    public const int ROBOT_BLUE5 = 105;
    public const int ROBOT_BLUE6 = 106;
    public const int ROBOT_BLUE7 = 107;
    public const int ROBOT_BLUE8 = 108;
    public const int ROBOT_BLUE9 = 109;

    /// <summary>
    /// A client ID is 0x100 plus the robot ID of the same slot, so CLIENT_RED3 = 0x100 + 3 = 0x103
    /// (259). Only slots 1–7 have clients.
    /// </summary>
    public const int CLIENT_RED1 = 0x101;
    public const int CLIENT_RED2 = 0x102;
    public const int CLIENT_RED3 = 0x103;
    public const int CLIENT_RED4 = 0x104;
    public const int CLIENT_RED5 = 0x105;
    public const int CLIENT_RED6 = 0x106;
    public const int CLIENT_RED7 = 0x107;

    /// <summary>
    /// Blue follows the same rule: CLIENT_BLUE3 = 0x100 + 103 = 0x167 (359), which also equals
    /// CLIENT_RED3 + 100.
    /// </summary>
    public const int CLIENT_BLUE1 = 0x165;
    public const int CLIENT_BLUE2 = 0x166;
    public const int CLIENT_BLUE3 = 0x167;
    public const int CLIENT_BLUE4 = 0x168;
    public const int CLIENT_BLUE5 = 0x169;
    public const int CLIENT_BLUE6 = 0x16A;
    public const int CLIENT_BLUE7 = 0x16B;
}
#endregion
