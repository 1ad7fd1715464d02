/*
 * Defines fixed-layout binary messages for battle-state sync. Each class overrides Pack, UnPack
 * and GetSize from S1ProtoBase. Pack writes the public fields to a ByteBuffer in declaration
 * order, UnPack reads them back in the same order into the same instance and returns it, and
 * GetSize returns a hard-coded byte count. The list-bearing messages write a count before their
 * items, and their fixed GetSize equals the wire size only for the default count. Only the buff
 * slot and the bullet purchase request look at header.dataLen while decoding; the other messages
 * read their full layout unconditionally.
 */
using System.Collections.Generic;

/// <summary>
///基地信息同步客户端-BaseRobotDevStatus
/// </summary>
[System.ComponentModel.Description("基地信息同步客户端-BaseRobotDevStatus")]
public class S1BattleProto2022ClientBaseRobotDevStatus : S1ProtoBase
{

    /// <summary>
    /// 基地设备外壳当前状态
    /// </summary>
    [System.ComponentModel.Description("基地设备外壳当前状态")]
    public byte ShellStatus;

    /// <summary>
    /// 基地设备是否在线  1：在线  2.离线 
    /// </summary>
    [System.ComponentModel.Description("基地设备是否在线  1：在线  2.离线 ")]
    public byte Online;

    /// <summary>
    /// 飞镖靶实时位置
    /// </summary>
    [System.ComponentModel.Description("飞镖靶实时位置")]
    public short DartTargetPosition;

    /// <summary>
    /// 飞镖靶是否到达点位
    /// </summary>
    [System.ComponentModel.Description("飞镖靶是否到达点位")]
    public byte DartTargetIsInplace;

    /// <summary>
    /// 基地护甲一号传感器 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲一号传感器 0 正常 1 异常")]
    public byte BaseShellOneSensorStatus;

    /// <summary>
    /// 基地护甲2号传感器 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲2号传感器 0 正常 1 异常")]
    public byte BaseShellTwoSensorStatus;

    /// <summary>
    /// 基地护甲3号传感器 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲3号传感器 0 正常 1 异常")]
    public byte BaseShellThreeSensorStatus;

    /// <summary>
    /// 飞镖靶传感器 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("飞镖靶传感器 0 正常 1 异常")]
    public byte BaseDartboardSensorStatus;

    /// <summary>
    /// 基地护甲1号电机堵转状态 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲1号电机堵转状态 0 正常 1 异常")]
    public byte BaseShellMotoOneBlockStatus;

    /// <summary>
    /// 基地护甲1号电机在线状态 0 在线 1 离线
    /// </summary>
    [System.ComponentModel.Description("基地护甲1号电机在线状态 0 在线 1 离线")]
    public byte BaseShellMotoOneOnlineStatus;

    /// <summary>
    /// 基地护甲2号电机堵转状态  0 正常 1 堵转
    /// </summary>
    [System.ComponentModel.Description("基地护甲2号电机堵转状态  0 正常 1 堵转")]
    public byte BaseShellMotoTwoBlockStatus;

    /// <summary>
    /// 基地护甲2号电机在线状态 0 在线 1 离线
    /// </summary>
    [System.ComponentModel.Description("基地护甲2号电机在线状态 0 在线 1 离线")]
    public byte BaseShellMotoTwoOnlineStatus;

    /// <summary>
    /// 基地护甲3号电机堵转状态 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲3号电机堵转状态 0 正常 1 异常")]
    public byte BaseShellMotoThreeBlockStatus;

    /// <summary>
    /// 基地护甲3号电机在线状态 0 在线 1 离线
    /// </summary>
    [System.ComponentModel.Description("基地护甲3号电机在线状态 0 在线 1 离线")]
    public byte BaseShellMotoThreeOnlineStatus;

    /// <summary>
    /// 飞镖靶电机堵转状态 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("飞镖靶电机堵转状态 0 正常 1 异常")]
    public byte BaseDartboardMotoBlockStatus;

    /// <summary>
    /// 飞镖靶电机在线状态 0 在线 1 离线
    /// </summary>
    [System.ComponentModel.Description("飞镖靶电机在线状态 0 在线 1 离线")]
    public byte BaseDartboardMotoOnlineStatus;

    /// <summary>
    /// 基地护甲自检结果状态 0 正常 1 失败
    /// </summary>
    [System.ComponentModel.Description("基地护甲自检结果状态 0 正常 1 失败")]
    public byte BaseShellSelfcheckStatus;

    /// <summary>
    /// 飞镖靶自检结果状态 0 正常 1 失败
    /// </summary>
    [System.ComponentModel.Description("飞镖靶自检结果状态 0 正常 1 失败")]
    public byte BaseDartboardSelfcheckStatus;

    /// <summary>
    /// 飞镖靶移动超时 0 正常 1 超时
    /// </summary>
    [System.ComponentModel.Description("飞镖靶移动超时 0 正常 1 超时")]
    public byte BaseDartboardMoveTimeout;

    /// <summary>
    /// 外壳开启超时  0 正常 1 超时
    /// </summary>
    [System.ComponentModel.Description("外壳开启超时  0 正常 1 超时")]
    public byte BaseShellOpenTimeout;

    /// <summary>
    /// 外壳关闭超时  0 正常 1 超时
    /// </summary>
    [System.ComponentModel.Description("外壳关闭超时  0 正常 1 超时")]
    public byte BaseShellCloseTimeout;

    /// <summary>
    /// 飞镖靶红外模块离线 0 在线 1为离线
    /// </summary>
    [System.ComponentModel.Description("飞镖靶红外模块离线 0 在线 1为离线")]
    public byte DartBoardIROnline;

    /// <summary>
    /// 飞镖检测靶自检后的异常码 0 正常 1 接收板红外灯珠损坏 2 飞镖引导灯损坏 3 红外灯珠和引导灯均损坏
    /// </summary>
    [System.ComponentModel.Description("飞镖检测靶自检后的异常码 0 正常 1 接收板红外灯珠损坏 2 飞镖引导灯损坏 3 红外灯珠和引导灯均损坏")]
    public byte DartBoard_BrokenErr;

    /// <summary>
    /// 飞镖检测靶自检后的 左接收板灯珠损坏情况，0-31bit代表对应灯珠ID
    /// </summary>
    [System.ComponentModel.Description("飞镖检测靶自检后的 左接收板灯珠损坏情况，0-31bit代表对应灯珠ID")]
    public uint IRledStatusLeft;

    /// <summary>
    /// 飞镖检测靶自检后的 右接收板灯珠损坏情况，0-31bit代表对应灯珠ID
    /// </summary>
    [System.ComponentModel.Description("飞镖检测靶自检后的 右接收板灯珠损坏情况，0-31bit代表对应灯珠ID")]
    public uint IRledStatusRight;

    /// <summary>
    /// 基地护甲1号电机过热  0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲1号电机过热  0 正常 1 异常")]
    public byte BaseShellMotoOneOverHeat;

    /// <summary>
    /// 基地护甲2号电机过热 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲2号电机过热 0 正常 1 异常")]
    public byte BaseShellMotoTwoOverHeat;

    /// <summary>
    /// 基地护甲3号电机过热 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲3号电机过热 0 正常 1 异常")]
    public byte BaseShellMotoThreeOverHeat;

    /// <summary>
    /// 基地靶子电机过热 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地靶子电机过热 0 正常 1 异常")]
    public byte BaseDartBoardMotoOverHeat;

    /// <summary>
    /// 基地护甲1号电机电流过大 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲1号电机电流过大 0 正常 1 异常")]
    public byte BaseShellMotoOneOverCurrent;

    /// <summary>
    /// 基地护甲2号电机电流过大 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲2号电机电流过大 0 正常 1 异常")]
    public byte BaseShellMotoTwoOverCurrent;

    /// <summary>
    /// 基地护甲3号电机电流过大 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲3号电机电流过大 0 正常 1 异常")]
    public byte BaseShellMotoThreeOverCurrent;

    /// <summary>
    /// 基地飞镖靶电机电流过大 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地飞镖靶电机电流过大 0 正常 1 异常")]
    public byte BaseDartBoardMotoOverCurrent;

    /// <summary>
    /// 基地护甲1号电机差速过大 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲1号电机差速过大 0 正常 1 异常")]
    public byte BaseShellMotoOneOverSpeed;

    /// <summary>
    /// 基地护甲2号电机差速过大 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲2号电机差速过大 0 正常 1 异常")]
    public byte BaseShellMotoTwoOverSpeed;

    /// <summary>
    /// 基地护甲3号电机差速过大 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地护甲3号电机差速过大 0 正常 1 异常")]
    public byte BaseShellMotoThreeOverSpeed;

    /// <summary>
    /// 基地飞镖靶电机差速过大 0 正常 1 异常
    /// </summary>
    [System.ComponentModel.Description("基地飞镖靶电机差速过大 0 正常 1 异常")]
    public byte BaseDartBoardMotoOverSpeed;

    /// <summary>
    /// 飞镖靶伺服电机内部异常
    /// </summary>
    [System.ComponentModel.Description("飞镖靶伺服电机内部异常")]
    public byte DartboardServoError;

    /// <summary>
    /// 飞镖靶伺服电机内部异常码
    /// </summary>
    [System.ComponentModel.Description("飞镖靶伺服电机内部异常码")]
    public ushort DartboardServoErrorcode;

    /// <summary>
    /// LED电流曲线异常
    /// </summary>
    [System.ComponentModel.Description("LED电流曲线异常")]
    public byte LedCurrentError;

    /// <summary>
    /// NTP未授时异常
    /// </summary>
    [System.ComponentModel.Description("NTP未授时异常")]
    public byte NtpTimeStampError;

    /// <summary>
    /// 心跳包丢包率异常
    /// </summary>
    [System.ComponentModel.Description("心跳包丢包率异常")]
    public byte HeartBeatLossRateError;


    /// <summary>
    /// The layout carries no tags or field lengths, so Pack, UnPack and GetSize must list the same
    /// fields with the same types in the same order; adding, removing or retyping one field means
    /// changing all three together.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(ShellStatus);
        buffer.WriteByte(Online);
        // Signed 16-bit value, two bytes on the wire, the only signed field in this message.
        buffer.WriteShort(DartTargetPosition);
        buffer.WriteByte(DartTargetIsInplace);
        buffer.WriteByte(BaseShellOneSensorStatus);
        buffer.WriteByte(BaseShellTwoSensorStatus);
        buffer.WriteByte(BaseShellThreeSensorStatus);
        buffer.WriteByte(BaseDartboardSensorStatus);
        buffer.WriteByte(BaseShellMotoOneBlockStatus);
        buffer.WriteByte(BaseShellMotoOneOnlineStatus);
        buffer.WriteByte(BaseShellMotoTwoBlockStatus);
        buffer.WriteByte(BaseShellMotoTwoOnlineStatus);
        buffer.WriteByte(BaseShellMotoThreeBlockStatus);
        buffer.WriteByte(BaseShellMotoThreeOnlineStatus);
        buffer.WriteByte(BaseDartboardMotoBlockStatus);
        buffer.WriteByte(BaseDartboardMotoOnlineStatus);
        buffer.WriteByte(BaseShellSelfcheckStatus);
        buffer.WriteByte(BaseDartboardSelfcheckStatus);
        buffer.WriteByte(BaseDartboardMoveTimeout);
        buffer.WriteByte(BaseShellOpenTimeout);
        buffer.WriteByte(BaseShellCloseTimeout);
        buffer.WriteByte(DartBoardIROnline);
        buffer.WriteByte(DartBoard_BrokenErr);
        // Two 32-bit masks, four bytes each; per the field comments bit n stands for the lamp with
        // ID n, so a value of 5 (binary 101) marks IDs 0 and 2.
        buffer.WriteUInt(IRledStatusLeft);
        buffer.WriteUInt(IRledStatusRight);
        buffer.WriteByte(BaseShellMotoOneOverHeat);
        buffer.WriteByte(BaseShellMotoTwoOverHeat);
        buffer.WriteByte(BaseShellMotoThreeOverHeat);
        buffer.WriteByte(BaseDartBoardMotoOverHeat);
        buffer.WriteByte(BaseShellMotoOneOverCurrent);
        buffer.WriteByte(BaseShellMotoTwoOverCurrent);
        buffer.WriteByte(BaseShellMotoThreeOverCurrent);
        buffer.WriteByte(BaseDartBoardMotoOverCurrent);
        buffer.WriteByte(BaseShellMotoOneOverSpeed);
        buffer.WriteByte(BaseShellMotoTwoOverSpeed);
        buffer.WriteByte(BaseShellMotoThreeOverSpeed);
        buffer.WriteByte(BaseDartBoardMotoOverSpeed);
        buffer.WriteByte(DartboardServoError);
        // Two-byte unsigned code, the last multi-byte field before the three trailing one-byte
        // flags.
        buffer.WriteUShort(DartboardServoErrorcode);
        buffer.WriteByte(LedCurrentError);
        buffer.WriteByte(NtpTimeStampError);
        buffer.WriteByte(HeartBeatLossRateError);
    }


    /// <summary>
    /// Reads the 42 fields back with the same widths Pack used; header is not consulted, so the
    /// buffer must already hold all 50 bytes of this entry. Returning this lets the container
    /// classes cast the result to the concrete type.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ShellStatus=buffer.ReadByte();
        Online=buffer.ReadByte();
        DartTargetPosition=buffer.ReadShort();
        DartTargetIsInplace=buffer.ReadByte();
        BaseShellOneSensorStatus=buffer.ReadByte();
        BaseShellTwoSensorStatus=buffer.ReadByte();
        BaseShellThreeSensorStatus=buffer.ReadByte();
        BaseDartboardSensorStatus=buffer.ReadByte();
        BaseShellMotoOneBlockStatus=buffer.ReadByte();
        BaseShellMotoOneOnlineStatus=buffer.ReadByte();
        BaseShellMotoTwoBlockStatus=buffer.ReadByte();
        BaseShellMotoTwoOnlineStatus=buffer.ReadByte();
        BaseShellMotoThreeBlockStatus=buffer.ReadByte();
        BaseShellMotoThreeOnlineStatus=buffer.ReadByte();
        BaseDartboardMotoBlockStatus=buffer.ReadByte();
        BaseDartboardMotoOnlineStatus=buffer.ReadByte();
        BaseShellSelfcheckStatus=buffer.ReadByte();
        BaseDartboardSelfcheckStatus=buffer.ReadByte();
        BaseDartboardMoveTimeout=buffer.ReadByte();
        BaseShellOpenTimeout=buffer.ReadByte();
        BaseShellCloseTimeout=buffer.ReadByte();
        DartBoardIROnline=buffer.ReadByte();
        DartBoard_BrokenErr=buffer.ReadByte();
        IRledStatusLeft=buffer.ReadUInt();
        IRledStatusRight=buffer.ReadUInt();
        BaseShellMotoOneOverHeat=buffer.ReadByte();
        BaseShellMotoTwoOverHeat=buffer.ReadByte();
        BaseShellMotoThreeOverHeat=buffer.ReadByte();
        BaseDartBoardMotoOverHeat=buffer.ReadByte();
        BaseShellMotoOneOverCurrent=buffer.ReadByte();
        BaseShellMotoTwoOverCurrent=buffer.ReadByte();
        BaseShellMotoThreeOverCurrent=buffer.ReadByte();
        BaseDartBoardMotoOverCurrent=buffer.ReadByte();
        BaseShellMotoOneOverSpeed=buffer.ReadByte();
        BaseShellMotoTwoOverSpeed=buffer.ReadByte();
        BaseShellMotoThreeOverSpeed=buffer.ReadByte();
        BaseDartBoardMotoOverSpeed=buffer.ReadByte();
        DartboardServoError=buffer.ReadByte();
        DartboardServoErrorcode=buffer.ReadUShort();
        LedCurrentError=buffer.ReadByte();
        NtpTimeStampError=buffer.ReadByte();
        HeartBeatLossRateError=buffer.ReadByte();
        return this;
    }

    /// <summary>
    /// 38 one-byte fields, one short (2), two uints (8) and one ushort (2) give 38 + 2 + 8 + 2 = 50
    /// bytes.
    /// </summary>
    public override int GetSize()
    {
        return 50;
    }

    
}

/// <summary>
///基地信息同步客户端-BaseRobotDevStatusSyncData
/// </summary>
[System.ComponentModel.Description("基地信息同步客户端-BaseRobotDevStatusSyncData")]
public class S1BattleProto2022ClientBaseRobotDevStatusSyncData : S1ProtoBase
{
    /// <summary>
    /// Count sent as one byte ahead of the entries, so at most 255; it defaults to 2 and is not
    /// derived from the list.
    /// </summary>
    public byte BaseRobotDevStatusListLen=2;
    /// <summary>
    /// Pack indexes this list up to the count, so it must hold at least BaseRobotDevStatusListLen
    /// entries or the List indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public List<S1BattleProto2022ClientBaseRobotDevStatus> BaseRobotDevStatusList=new List<S1BattleProto2022ClientBaseRobotDevStatus>();


    /// <summary>
    /// Emits the count byte and then each entry's 50-byte layout back to back, with no separator
    /// between entries.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(BaseRobotDevStatusListLen);
        for(int i=0; i<BaseRobotDevStatusListLen;++i){
             BaseRobotDevStatusList[i].Pack(buffer);
        }

    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        // The count comes straight from the wire with no cap against header.dataLen, so a value of
        // 255 makes the loop read 255 × 50 bytes.
        BaseRobotDevStatusListLen=buffer.ReadByte();
        for(int i=0;i<BaseRobotDevStatusListLen;++i){
            // A fresh entry is created per iteration and the header is passed through unchanged to
            // each nested UnPack.
            S1BattleProto2022ClientBaseRobotDevStatus BaseRobotDevStatusTemp=new S1BattleProto2022ClientBaseRobotDevStatus();
            // Entries are appended to whatever the list already holds, so decoding into a new
            // instance gives a list of exactly the count read.
            BaseRobotDevStatusList.Add((S1BattleProto2022ClientBaseRobotDevStatus)BaseRobotDevStatusTemp.UnPack(header, buffer));
        }

        return this;
    }

    /// <summary>
    /// 1 count byte plus two 50-byte entries is 101, which matches the bytes written only while the
    /// count is 2.
    /// </summary>
    public override int GetSize()
    {
        return 101;
    }

    
}

/// <summary>
///客户端协议-BattleFirstData
/// </summary>
[System.ComponentModel.Description("客户端协议-BattleFirstData")]
public class S1BattleProto2022ClientBattleFirstData : S1ProtoBase
{
    /// <summary>
    /// One-byte progress value, written before the pause flag.
    /// </summary>
    public byte progress;
    public byte isPaused;

    /// <summary>
    /// Two bytes in field order: progress, then isPaused.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(progress);
        buffer.WriteByte(isPaused);
    }

    /// <summary>
    /// Reads the same two bytes in the same order; header is ignored.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        progress = buffer.ReadByte();
        isPaused = buffer.ReadByte();
        return this;
    }

    /// <summary>
    /// Two one-byte fields give 2.
    /// </summary>
    public override int GetSize()
    {
        return 2;
    }

    
}

/// <summary>
///buff详细信息-BuffItem
/// </summary>
[System.ComponentModel.Description("buff详细信息-BuffItem")]
public class S1BattleProto2022ClientBuffItem : S1ProtoBase
{

    /// <summary>
    /// BuffID
    /// </summary>
    [System.ComponentModel.Description("BuffID")]
    public byte BuffId;

    /// <summary>
    /// CdTime
    /// </summary>
    [System.ComponentModel.Description("CdTime")]
    public float CdTime;


    /// <summary>
    /// One ID byte then a four-byte float, five bytes per item; the buff slot relies on this size
    /// to bound its item count.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(BuffId);
        buffer.WriteFloat(CdTime);
    }


    /// <summary>
    /// Mirrors Pack: byte then float, with header unused.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        BuffId=buffer.ReadByte();
        CdTime=buffer.ReadFloat();
        return this;
    }

    /// <summary>
    /// 1 + 4 = 5; BuffSlot.UnPack calls this on a throwaway instance to work out how many items the
    /// payload can hold.
    /// </summary>
    public override int GetSize()
    {
        return 5;
    }

    
}

/// <summary>
///机器人BUFF槽-BuffSlot
/// </summary>
[System.ComponentModel.Description("机器人BUFF槽-BuffSlot")]
public class S1BattleProto2022ClientBuffSlot : S1ProtoBase
{
    /// <summary>
    /// Unlike the other counts in these messages this one is a four-byte signed int, defaulting to
    /// 8.
    /// </summary>
    public int BuffItemsLen=8;
    /// <summary>
    /// Pack reads BuffItems[0] through BuffItems[BuffItemsLen - 1], so the list must be at least
    /// that long.
    /// </summary>
    public List<S1BattleProto2022ClientBuffItem> BuffItems=new List<S1BattleProto2022ClientBuffItem>();


    /// <summary>
    /// Writes the four-byte count and then each item's five bytes, so the default of 8 items
    /// produces 44 bytes.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(BuffItemsLen);
        for(int i=0; i<BuffItemsLen;++i){
             BuffItems[i].Pack(buffer);
        }

    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        // Signed value from the wire, so it can be negative or far larger than the payload; the
        // lines below bring it into range before looping.
        BuffItemsLen=buffer.ReadInt();
        // Items that fit after the four-byte count: with dataLen 44 this is (44 - 4) / 5 = 8, with
        // dataLen 20 it is 16 / 5 = 3. Integer division truncates toward zero, so dataLen 2 gives
        // -2 / 5 = 0; Max keeps any negative result at 0, and the long arithmetic avoids int
        // overflow in the subtraction.
        long maxItemsLen=System.Math.Max(0L, ((long)header.dataLen-sizeof(int))/new S1BattleProto2022ClientBuffItem().GetSize());
        // A negative count decodes as an empty slot rather than skipping the loop with a negative
        // bound later.
        if(BuffItemsLen<0){
            BuffItemsLen=0;
        }
        else if(BuffItemsLen>maxItemsLen){
            // The cast cannot overflow, because this branch runs only when maxItemsLen is below an
            // int value.
            BuffItemsLen=(int)maxItemsLen;
        }
        // Reads exactly the clamped count, e.g. a wire count of 100 with dataLen 20 reads 3 items.
        for(int i=0;i<BuffItemsLen;++i){
            S1BattleProto2022ClientBuffItem BuffItemsTemp=new S1BattleProto2022ClientBuffItem();
            // Appended after any existing items; the header is handed to each item even though
            // BuffItem.UnPack does not use it.
            BuffItems.Add((S1BattleProto2022ClientBuffItem)BuffItemsTemp.UnPack(header, buffer));
        }

        return this;
    }

    public override int GetSize()
    {
        // Four-byte count plus eight 5-byte items is 4 + 40 = 44, correct only for the default
        // count of 8.
        return 44;
    }

    
}

/// <summary>
///客户端协议-BuyBulletReq
/// </summary>
public class S1BattleProto2022ClientBuyBulletReq : S1ProtoBase
{
    /// <summary>
    /// Both request fields are single bytes, written type first.
    /// </summary>
    public byte type;
    public byte count;

    /// <summary>
    /// Two bytes, type then count.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(type);
        buffer.WriteByte(count);
    }

    /// <summary>
    /// Reads each field only if header.dataLen covers it, so a short payload leaves the remaining
    /// fields at their current values instead of reading past it.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        // Running end offset of the next field; after the first step it is 1, after the second 2.
        uint dataOffset = 0;
        dataOffset += sizeof(byte);
        // With dataLen 1 only type is read and count keeps its prior value (0 on a new instance);
        // with dataLen 0 neither is read.
        if (header.dataLen >= dataOffset)
        {
            type = buffer.ReadByte();
        }

        // Advances by the width of count before its own length check.
        dataOffset += sizeof(byte);
        if (header.dataLen >= dataOffset)
        {
            count = buffer.ReadByte();
        }

        return this;
    }

    public override int GetSize()
    {
        // Two one-byte fields give 2, the full size regardless of how many UnPack actually read.
        return 2;
    }

    
}

/// <summary>
/// Acknowledgement for the bullet purchase, carrying a single signed four-byte result.
/// </summary>
public class S1BattleProto2022ClientBuyBulletAck : S1ProtoBase
{
    public int result;

    /// <summary>
    /// Writes the four-byte result and nothing else.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(result);
    }

    /// <summary>
    /// Reads the same four bytes; header is not used.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        result = buffer.ReadInt();
        return this;
    }

    public override int GetSize()
    {
        // One int gives 4.
        return 4;
    }

   
}

/// <summary>
///机器人经济改变-
/// </summary>
public class S1BattleProto2022ClientEconomyNotify: S1ProtoBase
{
    /// <summary>
    /// One-byte client id followed by two four-byte ints.
    /// </summary>
    public byte clientid;
    public int type;
    public int money;

    /// <summary>
    /// Order on the wire is clientid, type, money.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(clientid);
        buffer.WriteInt(type);
        buffer.WriteInt(money);
    }

    /// <summary>
    /// Reads back clientid, type and money in the same order and widths; header is not used.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        clientid = buffer.ReadByte();
        type=buffer.ReadInt();
        money=buffer.ReadInt();
        return this;
    }

    public override int GetSize()
    {
        // 1 + 4 + 4 = 9.
        return 9;
    }

    
}

/// <summary>
///检录时间戳同步给客户都安-CheckInTimeStampNotifyData
/// </summary>
[System.ComponentModel.Description("检录时间戳同步给客户都安-CheckInTimeStampNotifyData")]
public class S1BattleProto2022ClientCheckInTimeStampNotify : S1ProtoBase
{
    /// <summary>
    /// One-byte count defaulting to 22; the items that follow are four-byte unsigned values.
    /// </summary>
    public byte robotidListLen=22;
    /// <summary>
    /// Pack indexes this list up to robotidListLen, so it must hold at least that many values.
    /// </summary>
    public List<uint> robotidList=new List<uint>();


    /// <summary>
    /// Writes the count byte, then each value as four bytes, so 22 values produce 89 bytes.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(robotidListLen);
        for(int i=0; i<robotidListLen;++i){
             buffer.WriteUInt(robotidList[i]);
        }

    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        // No cap against header.dataLen: a count of 255 reads 1020 bytes of values.
        robotidListLen=buffer.ReadByte();
        for(int i=0;i<robotidListLen;++i){
            // Values are appended, so a reused instance keeps earlier values ahead of the new
            // ones.
            robotidList.Add(buffer.ReadUInt());
        }

        return this;
    }

    public override int GetSize()
    {
        // 1 count byte plus 22 × 4 bytes = 89, matching only the default count.
        return 89;
    }

    
}

/// <summary>
///比赛当前进程-CurrentProgress
/// </summary>
[System.ComponentModel.Description("比赛当前进程-CurrentProgress")]
public class S1BattleProto2022ClientCurrentProgress : S1ProtoBase
{
    /// <summary>
    /// Progress is a four-byte int here, unlike the one-byte progress in the first-data message.
    /// </summary>
    public int CurProgress;
    public byte IsPaused;

    /// <summary>
    /// Writes the int progress and then the one-byte pause flag.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(CurProgress);
        buffer.WriteByte(IsPaused);
    }

    /// <summary>
    /// Reads the int, then the byte; header is not used.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        CurProgress = buffer.ReadInt();
        IsPaused = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // 4 + 1 = 5.
        return 5;
    }

    
}

/// <summary>
///自定义控制器-CustomControlData
/// </summary>
[System.ComponentModel.Description("自定义控制器-CustomControlData")]
public class S1BattleProto2022ClientCustomControlData : S1ProtoBase
{
    public int RobotId;
    /// <summary>
    /// Written and read as its own four-byte int; nothing in this class ties it to DataListLen or
    /// to the list contents.
    /// </summary>
    public int DataLen;
    /// <summary>
    /// One-byte count of the raw bytes that follow, defaulting to 30.
    /// </summary>
    public byte DataListLen=30;
    /// <summary>
    /// Pack indexes up to DataListLen, so the list must hold at least that many bytes.
    /// </summary>
    public List<byte> DataList=new List<byte>();


    /// <summary>
    /// Order is RobotId, DataLen, the count byte, then one byte per entry.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(RobotId);
        buffer.WriteInt(DataLen);
        buffer.WriteByte(DataListLen);
        for(int i=0; i<DataListLen;++i){
             buffer.WriteByte(DataList[i]);
        }

    }

    /// <summary>
    /// Reads the two ints and the count, then that many raw bytes with no check against
    /// header.dataLen; bytes are appended to the existing list.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        RobotId=buffer.ReadInt();
        DataLen=buffer.ReadInt();
        DataListLen=buffer.ReadByte();
        for(int i=0;i<DataListLen;++i){
            DataList.Add(buffer.ReadByte());
        }

        return this;
    }

    public override int GetSize()
    {
        // 4 + 4 + 1 count byte + 30 data bytes = 39, matching the default count.
        return 39;
    }

    
}

/// <summary>
///科技核心状态同步协议-TechCoreStateNotify
/// </summary>
[System.ComponentModel.Description("科技核心状态同步协议-TechCoreStateNotify")]
public class S1BattleProto2022ClienTechCoreStateNotify : S1ProtoBase
{

    /// <summary>
    /// id
    /// </summary>
    [System.ComponentModel.Description("id")]
    public byte robot_id;

    /// <summary>
    /// One byte, sent between robot_id and techcore_level.
    /// </summary>
    public byte is_online;

    /// <summary>
    /// 选手最近一次选择的档位
    /// </summary>
    [System.ComponentModel.Description("选手最近一次选择的档位")]
    public byte techcore_level;

    /// <summary>
    /// 最高装配等级固定值
    /// </summary>
    [System.ComponentModel.Description("最高装配等级固定值")]
    public byte max_level;

    /// <summary>
    /// 能够兑换的等级,bit0  标识1级别,以此类推到最高级，最高级可选表示可抢夺
    /// </summary>
    [System.ComponentModel.Description("能够兑换的等级,bit0  标识1级别,以此类推到最高级，最高级可选表示可抢夺")]
    public byte can_exchange_levels;

    /// <summary>
    /// 机械臂坐标
    /// </summary>
    [System.ComponentModel.Description("机械臂坐标")]
    public float x;
    /// <summary>
    /// y, z and the three angles below are each four-byte floats; the six together occupy 24 bytes
    /// directly after can_exchange_levels.
    /// </summary>
    public float y;
    public float z;
    public float pitch;
    public float roll;
    public float yaw;

    /// <summary>
    /// 点位UID
    /// </summary>
    [System.ComponentModel.Description("点位UID")]
    public ushort position_uid;

    /// <summary>
    /// 兑换流程状态
    /// </summary>
    [System.ComponentModel.Description("兑换流程状态")]
    public byte state;

    /// <summary>
    /// 放入状态 0：未放入 1：等待放入 2：已经放入
    /// </summary>
    [System.ComponentModel.Description("放入状态 0：未放入 1：等待放入 2：已经放入")]
    public byte putin_state;

    /// <summary>
    /// 平移状态 0：未平移 1：等待平移 2：已经平移
    /// </summary>
    [System.ComponentModel.Description("平移状态 0：未平移 1：等待平移 2：已经平移")]
    public byte move_state;

    /// <summary>
    /// 旋转状态 0：未旋转 1：等待旋转 2：已经旋转
    /// </summary>
    [System.ComponentModel.Description("旋转状态 0：未旋转 1：等待旋转 2：已经旋转")]
    public byte rotate_state;

    /// <summary>
    /// 被抢夺状态 0 未被抢夺 1已被抢夺
    /// </summary>
    [System.ComponentModel.Description("被抢夺状态 0 未被抢夺 1已被抢夺")]
    public byte be_robbed;

    /// <summary>
    /// 工程是否在装配区
    /// </summary>
    [System.ComponentModel.Description("工程是否在装配区")]
    public byte is_assembly_area;

    /// <summary>
    /// 离开装配区倒计时
    /// </summary>
    [System.ComponentModel.Description("离开装配区倒计时")]
    public ushort leave_assembly_countdown;

    /// <summary>
    /// 最高等级限定同时完成时长上限
    /// </summary>
    [System.ComponentModel.Description("最高等级限定同时完成时长上限")]
    public ushort fix_timegap_both_complete;

    /// <summary>
    /// 最高等级限定同时完成倒计时剩余时长
    /// </summary>
    [System.ComponentModel.Description("最高等级限定同时完成倒计时剩余时长")]
    public ushort left_timegap_both_complete;

    /// <summary>
    /// 最高等级限定可兑换操作时长上限
    /// </summary>
    [System.ComponentModel.Description("最高等级限定可兑换操作时长上限")]
    public ushort fix_exchange_time_in_max_level;

    /// <summary>
    /// 最高等级限定可兑换操作剩余时长
    /// </summary>
    [System.ComponentModel.Description("最高等级限定可兑换操作剩余时长")]
    public ushort left_time_in_max_level;

    /// <summary>
    /// 被对方抢夺占用的缓冲期时限固定值，缓冲结束后清矿完成在进入被抢夺状态
    /// </summary>
    [System.ComponentModel.Description("被对方抢夺占用的缓冲期时限固定值，缓冲结束后清矿完成在进入被抢夺状态")]
    public ushort fix_buffer_time_to_be_robbed;

    /// <summary>
    /// 被对方抢夺占用的缓冲期剩余时间，缓冲结束后清矿完成在进入被抢夺状态
    /// </summary>
    [System.ComponentModel.Description("被对方抢夺占用的缓冲期剩余时间，缓冲结束后清矿完成在进入被抢夺状态")]
    public ushort left_buffer_time_to_be_robbed;

    /// <summary>
    /// 错误码
    /// </summary>
    [System.ComponentModel.Description("错误码")]
    public uint error_code;

    /// <summary>
    /// 一级成功次数
    /// </summary>
    [System.ComponentModel.Description("一级成功次数")]
    public byte success_times_for_lv1;

    /// <summary>
    /// 二级成功次数
    /// </summary>
    [System.ComponentModel.Description("二级成功次数")]
    public byte success_times_for_lv2;

    /// <summary>
    /// 三级成功次数
    /// </summary>
    [System.ComponentModel.Description("三级成功次数")]
    public byte success_times_for_lv3;

    /// <summary>
    /// 4级成功次数
    /// </summary>
    [System.ComponentModel.Description("4级成功次数")]
    public byte success_times_for_lv4;

    /// <summary>
    /// 平移重力补偿电机温度
    /// </summary>
    [System.ComponentModel.Description("平移重力补偿电机温度")]
    public byte move_compensation_motor_temperature;

    /// <summary>
    /// 旋转重力补偿电机温度
    /// </summary>
    [System.ComponentModel.Description("旋转重力补偿电机温度")]
    public byte rotation_compensation_motor_temperature;

    /// <summary>
    /// 电磁铁电流(绝对值)
    /// </summary>
    [System.ComponentModel.Description("电磁铁电流(绝对值)")]
    public ushort magnet_current;

    /// <summary>
    /// 电磁铁开启与否
    /// </summary>
    [System.ComponentModel.Description("电磁铁开启与否")]
    public byte magnet_is_open;

    /// <summary>
    /// 是否在兑换中
    /// </summary>
    [System.ComponentModel.Description("是否在兑换中")]
    public byte is_exchanging;

    /// <summary>
    /// 同步操作1剩余倒计时,毫秒
    /// </summary>
    [System.ComponentModel.Description("同步操作1剩余倒计时,毫秒")]
    public ushort left_time_step1_for_cooperate;

    /// <summary>
    /// 同步操作2剩余倒计时,毫秒
    /// </summary>
    [System.ComponentModel.Description("同步操作2剩余倒计时,毫秒")]
    public ushort left_time_step2_for_cooperate;

    /// <summary>
    /// 同步操作3剩余倒计时,毫秒
    /// </summary>
    [System.ComponentModel.Description("同步操作3剩余倒计时,毫秒")]
    public ushort left_time_step3_for_cooperate;

    /// <summary>
    /// 同步操作固定倒计时时长,毫秒
    /// </summary>
    [System.ComponentModel.Description("同步操作固定倒计时时长,毫秒")]
    public ushort fix_sync_time_fo_cooperate;

    /// <summary>
    /// 禁止同步操作的剩余处罚时间秒级，-1代表全局
    /// </summary>
    [System.ComponentModel.Description("禁止同步操作的剩余处罚时间秒级，-1代表全局")]
    public int left_penalty_time_to_start_cooperate;

    /// <summary>
    /// 对方不处于可同步操作的状态
    /// </summary>
    [System.ComponentModel.Description("对方不处于可同步操作的状态")]
    public byte is_enemy_not_ready_to_coopertate;

    /// <summary>
    /// 正计时超载后软急停累计时长,秒级
    /// </summary>
    [System.ComponentModel.Description("正计时超载后软急停累计时长,秒级")]
    public byte cooperate_soft_stop_duration;

    /// <summary>
    /// 正计时超载后软急停累计时长上限，达到后发惩罚奖励，秒级
    /// </summary>
    [System.ComponentModel.Description("正计时超载后软急停累计时长上限，达到后发惩罚奖励，秒级")]
    public byte cooperate_soft_stop_duration_max;

    /// <summary>
    /// 电磁铁温度
    /// </summary>
    [System.ComponentModel.Description("电磁铁温度")]
    public short magnet_temperature;


    /// <summary>
    /// Writes 44 fields in declaration order; UnPack reads them in the identical sequence, so any
    /// change to the field list must be made in both methods and in GetSize.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(robot_id);
        buffer.WriteByte(is_online);
        buffer.WriteByte(techcore_level);
        buffer.WriteByte(max_level);
        buffer.WriteByte(can_exchange_levels);
        // The six floats run x, y, z, pitch, roll, yaw and must stay in this order on both sides.
        buffer.WriteFloat(x);
        buffer.WriteFloat(y);
        buffer.WriteFloat(z);
        buffer.WriteFloat(pitch);
        buffer.WriteFloat(roll);
        buffer.WriteFloat(yaw);
        // Two-byte unsigned id, followed by six one-byte state fields.
        buffer.WriteUShort(position_uid);
        buffer.WriteByte(state);
        buffer.WriteByte(putin_state);
        buffer.WriteByte(move_state);
        buffer.WriteByte(rotate_state);
        buffer.WriteByte(be_robbed);
        buffer.WriteByte(is_assembly_area);
        // Seven consecutive two-byte unsigned timers, 14 bytes in total.
        buffer.WriteUShort(leave_assembly_countdown);
        buffer.WriteUShort(fix_timegap_both_complete);
        buffer.WriteUShort(left_timegap_both_complete);
        buffer.WriteUShort(fix_exchange_time_in_max_level);
        buffer.WriteUShort(left_time_in_max_level);
        buffer.WriteUShort(fix_buffer_time_to_be_robbed);
        buffer.WriteUShort(left_buffer_time_to_be_robbed);
        // Four-byte unsigned error code.
        buffer.WriteUInt(error_code);
        buffer.WriteByte(success_times_for_lv1);
        buffer.WriteByte(success_times_for_lv2);
        buffer.WriteByte(success_times_for_lv3);
        buffer.WriteByte(success_times_for_lv4);
        buffer.WriteByte(move_compensation_motor_temperature);
        buffer.WriteByte(rotation_compensation_motor_temperature);
        // Two-byte unsigned magnet current, between the two temperature bytes and the two magnet
        // and exchange flags.
        buffer.WriteUShort(magnet_current);
        buffer.WriteByte(magnet_is_open);
        buffer.WriteByte(is_exchanging);
        // Three step countdowns and the fixed duration, four ushorts or 8 bytes; per the field
        // comments they are in milliseconds.
        buffer.WriteUShort(left_time_step1_for_cooperate);
        buffer.WriteUShort(left_time_step2_for_cooperate);
        buffer.WriteUShort(left_time_step3_for_cooperate);
        buffer.WriteUShort(fix_sync_time_fo_cooperate);
        // Written as a signed int, so the -1 described in the field comment reaches the other side
        // unchanged.
        buffer.WriteInt(left_penalty_time_to_start_cooperate);
        buffer.WriteByte(is_enemy_not_ready_to_coopertate);
        buffer.WriteByte(cooperate_soft_stop_duration);
        buffer.WriteByte(cooperate_soft_stop_duration_max);
        // Signed two-byte value, so temperatures below zero keep their sign.
        buffer.WriteShort(magnet_temperature);
    }


    /// <summary>
    /// Mirrors Pack field by field with matching widths; the header is not consulted, so the buffer
    /// must hold all 82 bytes.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        robot_id=buffer.ReadByte();
        is_online=buffer.ReadByte();
        techcore_level=buffer.ReadByte();
        max_level=buffer.ReadByte();
        can_exchange_levels=buffer.ReadByte();
        x=buffer.ReadFloat();
        y=buffer.ReadFloat();
        z=buffer.ReadFloat();
        pitch=buffer.ReadFloat();
        roll=buffer.ReadFloat();
        yaw=buffer.ReadFloat();
        position_uid=buffer.ReadUShort();
        state=buffer.ReadByte();
        putin_state=buffer.ReadByte();
        move_state=buffer.ReadByte();
        rotate_state=buffer.ReadByte();
        be_robbed=buffer.ReadByte();
        is_assembly_area=buffer.ReadByte();
        leave_assembly_countdown=buffer.ReadUShort();
        fix_timegap_both_complete=buffer.ReadUShort();
        left_timegap_both_complete=buffer.ReadUShort();
        fix_exchange_time_in_max_level=buffer.ReadUShort();
        left_time_in_max_level=buffer.ReadUShort();
        fix_buffer_time_to_be_robbed=buffer.ReadUShort();
        left_buffer_time_to_be_robbed=buffer.ReadUShort();
        error_code=buffer.ReadUInt();
        success_times_for_lv1=buffer.ReadByte();
        success_times_for_lv2=buffer.ReadByte();
        success_times_for_lv3=buffer.ReadByte();
        success_times_for_lv4=buffer.ReadByte();
        move_compensation_motor_temperature=buffer.ReadByte();
        rotation_compensation_motor_temperature=buffer.ReadByte();
        magnet_current=buffer.ReadUShort();
        magnet_is_open=buffer.ReadByte();
        is_exchanging=buffer.ReadByte();
        left_time_step1_for_cooperate=buffer.ReadUShort();
        left_time_step2_for_cooperate=buffer.ReadUShort();
        left_time_step3_for_cooperate=buffer.ReadUShort();
        fix_sync_time_fo_cooperate=buffer.ReadUShort();
        left_penalty_time_to_start_cooperate=buffer.ReadInt();
        is_enemy_not_ready_to_coopertate=buffer.ReadByte();
        cooperate_soft_stop_duration=buffer.ReadByte();
        cooperate_soft_stop_duration_max=buffer.ReadByte();
        magnet_temperature=buffer.ReadShort();
        return this;
    }

    public override int GetSize()
    {
        // 22 one-byte fields, 6 floats (24), 13 ushorts (26), one uint (4), one int (4) and one
        // short (2) give 22 + 24 + 26 + 4 + 4 + 2 = 82.
        return 82;
    }

    
}
