/*
 * Defines fixed-layout binary message payloads, each a subclass of S1ProtoBase that copies its
 * public fields to and from a ByteBuffer. Pack writes the fields in one fixed order, and UnPack
 * reads them back in that same order, fills the instance and returns it. GetSize reports the
 * payload's byte count. A list field is sent as an int count followed by that many elements, and
 * its declared length field, not List.Count, drives both loops. Because wire order comes only from
 * the sequence of buffer calls, Pack and UnPack must always be edited together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
/// Each pin value, mask bit and PWM flag takes a whole byte on the wire rather than one bit of a
/// shared byte, so each group of eight costs eight bytes.
/// </summary>
[Description("IO控制板上传的状态同步包，10Hz 只读-IOCtrState")]
public class S1BattleProto2022IOCtrState : S1ProtoBase
{
    /**
    IO控制板的DP1口只有GPIO，该DP口Input/Output 复用
    */
    [Description("IO控制板的DP1口只有GPIO，该DP口Input/Output 复用")]
    public byte Dp1Gpio0;
    /// <summary>
    /// Dp1Gpio1 to Dp1Gpio7 are sent in index order after Dp1Gpio0. Moving these declarations
    /// leaves the wire format unchanged, but reordering the WriteByte or ReadByte calls does not.
    /// </summary>
    public byte Dp1Gpio1;
    public byte Dp1Gpio2;
    public byte Dp1Gpio3;
    public byte Dp1Gpio4;
    public byte Dp1Gpio5;
    public byte Dp1Gpio6;
    public byte Dp1Gpio7;
    
    /**
    DP3 模拟输入ADC，逻辑电平掩码，IO控制板会根据预设的阈值(500mv默认)将ADC转换成数字信号
    */
    [Description("DP3 模拟输入ADC，逻辑电平掩码，IO控制板会根据预设的阈值(500mv默认)将ADC转换成数字信号")]
    public byte Dp3Adc1In0;
    public byte Dp3Adc1In1;
    public byte Dp3Adc1In2;
    public byte Dp3Adc1In3;
    public byte Dp3Adc1In4;
    public byte Dp3Adc1In5;
    public byte Dp3Adc1In6;
    public byte Dp3Adc1In7;

    /**
        DP3 模拟输入ADC的值
    */
    public int Dp3AdcValsListLen = 8;
    /// <summary>
    /// Pack indexes this list up to Dp3AdcValsListLen, eight by default, so it must hold at least
    /// that many entries or the index throws. UnPack only appends, so decode into a fresh instance
    /// or the new values land after the old ones.
    /// </summary>
    [Description("DP3 模拟输入ADC的值")]
    public List<UInt16> Dp3AdcVals = new List<UInt16>();

    /**
    DP2 为(PWM/GPIO共用)输出，8路输出中，只有3,6,7,8可以设置为PWM输出(bit 2567),
    */    
    [Description("DP2 为(PWM/GPIO共用)输出，8路输出中，只有3,6,7,8可以设置为PWM输出(bit 2567),")]
    public byte IsPwmDp2Io0;
    public byte IsPwmDp2Io1;
    public byte IsPwmDp2Io2;
    public byte IsPwmDp2Io3;
    public byte IsPwmDp2Io4;
    public byte IsPwmDp2Io5;
    public byte IsPwmDp2Io6;
    public byte IsPwmDp2Io7;
    
    /// <summary>
    /// Like Dp3AdcValsListLen, this is sent as the count ahead of the list and is overwritten by
    /// UnPack. With the PWM scale, a value of 5000 on a PWM channel means 50% duty.
    /// </summary>
    public int Dp2OutValsListLen = 8;
    /**
    dp2输出的值，该路被设置为PWM是，代表占空比(万分值10000代表100%), 设置为GPIO时1高电平0低电平
    */
    [Description("dp2输出的值，该路被设置为PWM是，代表占空比(万分值10000代表100%), 设置为GPIO时1高电平0低电平")]
    public List<UInt16> Dp2OutVars = new List<UInt16>();

    /// <summary>
    /// Written after both variable lists, so its byte offset moves whenever either count differs
    /// from 8.
    /// </summary>
    public UInt16 Dp2PwmFrq;
    public byte Error;
    public byte ModuleId;
    public byte ModuleType;

    /// <summary>
    /// Order is DP1 pins, DP3 level bytes, ADC count and values, DP2 PWM flags, output count and
    /// values, then frequency, error and module bytes. UnPack mirrors this sequence exactly.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(Dp1Gpio0);
        buffer.WriteByte(Dp1Gpio1);
        buffer.WriteByte(Dp1Gpio2);
        buffer.WriteByte(Dp1Gpio3);
        buffer.WriteByte(Dp1Gpio4);
        buffer.WriteByte(Dp1Gpio5);
        buffer.WriteByte(Dp1Gpio6);
        buffer.WriteByte(Dp1Gpio7);
    

        buffer.WriteByte(Dp3Adc1In0);
        buffer.WriteByte(Dp3Adc1In1);
        buffer.WriteByte(Dp3Adc1In2);
        buffer.WriteByte(Dp3Adc1In3);
        buffer.WriteByte(Dp3Adc1In4);
        buffer.WriteByte(Dp3Adc1In5);
        buffer.WriteByte(Dp3Adc1In6);
        buffer.WriteByte(Dp3Adc1In7);
        // The count goes out before the values so that UnPack knows how many ushorts to read.
        buffer.WriteInt(Dp3AdcValsListLen);
        for(int i = 0; i < Dp3AdcValsListLen; i++)
        {
            buffer.WriteUShort(Dp3AdcVals[i]);
        }

        buffer.WriteByte(IsPwmDp2Io0);
        buffer.WriteByte(IsPwmDp2Io1);
        buffer.WriteByte(IsPwmDp2Io2);
        buffer.WriteByte(IsPwmDp2Io3);
        buffer.WriteByte(IsPwmDp2Io4);
        buffer.WriteByte(IsPwmDp2Io5);
        buffer.WriteByte(IsPwmDp2Io6);
        buffer.WriteByte(IsPwmDp2Io7);
        buffer.WriteInt(Dp2OutValsListLen);
        for(int i = 0; i < Dp2OutValsListLen; i++)
        {
            buffer.WriteUShort(Dp2OutVars[i]);
        }
    
        buffer.WriteUShort(Dp2PwmFrq);
        buffer.WriteByte(Error);
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
    }

    /// <summary>
    /// The header argument is not used here. Every field comes from the buffer, and the method
    /// returns this so a caller can decode and use the result in one expression.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Dp1Gpio0 = buffer.ReadByte();
        Dp1Gpio1 = buffer.ReadByte();
        Dp1Gpio2 = buffer.ReadByte();
        Dp1Gpio3 = buffer.ReadByte();
        Dp1Gpio4 = buffer.ReadByte();
        Dp1Gpio5 = buffer.ReadByte();
        Dp1Gpio6 = buffer.ReadByte();
        Dp1Gpio7 = buffer.ReadByte();

        Dp3Adc1In0 = buffer.ReadByte();
        Dp3Adc1In1 = buffer.ReadByte();
        Dp3Adc1In2 = buffer.ReadByte();
        Dp3Adc1In3 = buffer.ReadByte();
        Dp3Adc1In4 = buffer.ReadByte();
        Dp3Adc1In5 = buffer.ReadByte();
        Dp3Adc1In6 = buffer.ReadByte();
        Dp3Adc1In7 = buffer.ReadByte();
        
        // The count is taken from the wire as is. Zero or a negative value reads no ADC entries,
        // and any other value advances the buffer by that many ushorts before the DP2 fields are
        // read.
        Dp3AdcValsListLen = buffer.ReadInt();
        for(int i = 0; i < Dp3AdcValsListLen; i++)
        {
            Dp3AdcVals.Add(buffer.ReadUShort());
        }
    
        IsPwmDp2Io0 = buffer.ReadByte();
        IsPwmDp2Io1 = buffer.ReadByte();
        IsPwmDp2Io2 = buffer.ReadByte();
        IsPwmDp2Io3 = buffer.ReadByte();
        IsPwmDp2Io4 = buffer.ReadByte();
        IsPwmDp2Io5 = buffer.ReadByte();
        IsPwmDp2Io6 = buffer.ReadByte();
        IsPwmDp2Io7 = buffer.ReadByte();
        Dp2OutValsListLen = buffer.ReadInt();
        for(int i = 0; i < Dp2OutValsListLen; i++)
        {
            Dp2OutVars.Add(buffer.ReadUShort());
        }
        Dp2PwmFrq = buffer.ReadUShort();
        Error = buffer.ReadByte();
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // 8 DP1 bytes + 8 DP3 bytes + 4-byte count + 8×2 ADC values + 8 PWM flags + 4-byte count +
        // 8×2 outputs + 2 frequency + 3 trailing bytes = 69. The constant is correct only while
        // both counts are 8.
        return 69;
    }
    
}

/// <summary>
/// A fixed 10-byte packet that carries two input snapshots plus a tick value, with no list fields.
/// </summary>
[Description("IO控制板-触发式协议，用于触发时间小于100ms的设备(光电传感器)。IOCtrTriggerVal")]
public class S1BattleProto2022IOCtrTriggerVal : S1ProtoBase
{
    /// <summary>
    /// Because each bit is one IO, a before value of 0x05 and an after value of 0x04 differ only in
    /// bit 0, which marks IO 0 as changed.
    /// </summary>
    [Description("用byte代表8个IO，每一位代表一个IO口的val。通过before和after比较得出变化的IO口")]
    public byte Dp1InputValBefore;
    public byte Dp3InputValBefore;
    public byte Dp1InputValAfter;
    public byte Dp3InputValAfter;
    public UInt32 SysTickMs;
    public byte ModuleId;
    public byte ModuleType;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(Dp1InputValBefore);
        buffer.WriteByte(Dp3InputValBefore);
        buffer.WriteByte(Dp1InputValAfter);
        buffer.WriteByte(Dp3InputValAfter);
        buffer.WriteUInt(SysTickMs);
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Dp1InputValBefore = buffer.ReadByte();
        Dp3InputValBefore = buffer.ReadByte();
        Dp1InputValAfter = buffer.ReadByte();
        Dp3InputValAfter = buffer.ReadByte();
        SysTickMs = buffer.ReadUInt();
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // Four mask bytes + 4-byte UInt32 tick + ModuleId + ModuleType = 10.
        return 10;
    }
}

/// <summary>
/// Here ModuleType is sent before ModuleId, the reverse of the IO board packets, so the two bytes
/// cannot be shared across these layouts.
/// </summary>
[Description("查询版本-QueryRobotInfo")]
public class S1BattleProto2022QueryRobotInfo : S1ProtoBase
{
    public byte ModuleType;
    public byte ModuleId;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(ModuleId);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ModuleType = buffer.ReadByte();
        ModuleId = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 2;
    }
}

[Description("查询版本回复-QueryRobotInfoResult")]
public class S1BattleProto2022QueryRobotInfoResult : S1ProtoBase
{
    public uint LoaderVersion;
    public uint AppVersion;

    /// <summary>
    /// Defaults to 12. Pack needs DeviceIdList to hold at least that many ints, and UnPack replaces
    /// the count from the wire and appends to the list.
    /// </summary>
    public int DeviceIdListLen = 12;
    public List<int> DeviceIdList = new List<int>();

    public uint Reserved;
    public byte ModuleType;
    public byte ModuleID;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUInt(LoaderVersion);
        buffer.WriteUInt(AppVersion);
        buffer.WriteInt(DeviceIdListLen);
        for(int i = 0; i < DeviceIdListLen; i++)
        {
            buffer.WriteInt(DeviceIdList[i]);
        }
        buffer.WriteUInt(Reserved);
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(ModuleID);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        LoaderVersion = buffer.ReadUInt();
        AppVersion = buffer.ReadUInt();
        DeviceIdListLen = buffer.ReadInt();
        for(int i = 0; i < DeviceIdListLen; i++)
        {
            DeviceIdList.Add(buffer.ReadInt());
        }
        Reserved = buffer.ReadUInt();
        ModuleType = buffer.ReadByte();
        ModuleID = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // 4 loader + 4 app + 4-byte count + 12×4 device ids + 4 reserved + 2 module bytes = 66.
        // This assumes the count stays 12.
        return 66;
    }
}

/// <summary>
/// Six payload bytes follow type and area. They travel individually in data0 to data5 order, not as
/// an array.
/// </summary>
public class S1BattleProtoRFIDReq : S1ProtoBase
{
    public byte type;
    public byte area;
    public byte data0;
    public byte data1;
    public byte data2;
    public byte data3;
    public byte data4;
    public byte data5;
    /// <summary>
    /// The timestamp is written last as an 8-byte ulong.
    /// </summary>
    public ulong timestamp;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(type);
        buffer.WriteByte(area);
        buffer.WriteByte(data0);
        buffer.WriteByte(data1);
        buffer.WriteByte(data2);
        buffer.WriteByte(data3);
        buffer.WriteByte(data4);
        buffer.WriteByte(data5);
        buffer.WriteULong(timestamp);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {

        type = buffer.ReadByte();
        area = buffer.ReadByte();
        data0 = buffer.ReadByte();
        data1 = buffer.ReadByte();
        data2 = buffer.ReadByte();
        data3 = buffer.ReadByte();
        data4 = buffer.ReadByte();
        data5 = buffer.ReadByte();
        timestamp = buffer.ReadULong();
        return this;
    }

    public override int GetSize()
    {
        // Eight single-byte fields + 8-byte timestamp = 16.
        return 16;
    }
}

/// <summary>
/// Carries the same type, area and data0 to data5 bytes as the request, prefixed by s0id and flag
/// and with no timestamp.
/// </summary>
public class S1BattleProtoRFIDNotify : S1ProtoBase
{
    public byte s0id;
    public byte flag;
    public byte type;
    public byte area;
    public byte data0;
    public byte data1;
    public byte data2;
    public byte data3;
    public byte data4;
    public byte data5;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(s0id);
        buffer.WriteByte(flag);
        buffer.WriteByte(type);
        buffer.WriteByte(area);
        buffer.WriteByte(data0);
        buffer.WriteByte(data1);
        buffer.WriteByte(data2);
        buffer.WriteByte(data3);
        buffer.WriteByte(data4);
        buffer.WriteByte(data5);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {

        s0id = buffer.ReadByte();
        flag = buffer.ReadByte();
        type = buffer.ReadByte();
        area = buffer.ReadByte();
        data0 = buffer.ReadByte();
        data1 = buffer.ReadByte();
        data2 = buffer.ReadByte();
        data3 = buffer.ReadByte();
        data4 = buffer.ReadByte();
        data5 = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // Ten single-byte fields, so 10.
        return 10;
    }

}

[Description("基地控制命令的ACK-BaseRobotDevCtlCmdAck")]
public class S1BattleProto2022RobotBaseDevCtlCmdAck : S1ProtoBase
{
    /// <summary>
    /// The leading byte is sent first and read first, even though nothing here assigns it meaning.
    /// </summary>
    public byte placeholder;
    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public byte ModuleType;
    public byte ModuleID;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(placeholder);
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(ModuleID);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        placeholder = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        ModuleID = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // 1 for placeholder plus 2 for the module type and id bytes.
        return 1 + 2;
    }
}

/// <summary>
/// Layout on the wire is a 4-byte magic, a 1-byte data_ver, then a 4-byte timestamp, with no
/// padding between them.
/// </summary>
[Description("检录时间戳-flash_timestamp_t")]
public class S1BattleProto2022RobotCheckinTimestamp : S1ProtoBase
{
    public uint magic;
    public byte data_ver;
    public uint timestamp;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUInt(magic);
        buffer.WriteByte(data_ver);
        buffer.WriteUInt(timestamp);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        magic = buffer.ReadUInt();
        data_ver = buffer.ReadByte();
        timestamp = buffer.ReadUInt();
        return this;
    }

    public override int GetSize()
    {
        // 4 + 1 + 4 = 9.
        return 9;
    }
}

/// <summary>
/// Mixes fixed scalars with three count-prefixed float lists, so only the scalar fields before the
/// first list sit at fixed offsets.
/// </summary>
public class S1BattleProto2022RobotDataSync : S1ProtoBase
{
    /** 当前血量 */
    [Description("当前血量")]
    public int CurHp;
    /** 总血量 */
    [Description("总血量")]
    public int MaxHp;
    /** 当前等级 */
    [Description("当前等级")]
    public byte Level;
    /** 灯效掩码 */
    [Description("灯效掩码")]
    public uint LightEffectMask;
    /** 发射机构热量 */
    [Description("发射机构热量")]
    public int ShooterHeatsCount;
    /// <summary>
    /// Must hold at least ShooterHeatsCount entries before Pack. The same precondition holds for
    /// ShooterHeatThres and CurHeatCool with their own counts.
    /// </summary>
    public List<float> ShooterHeats = new List<float>();
    /** 发射机构热量上限 */
    [Description("发射机构热量上限")]
    public int ShooterHeatThresCount;
    public List<float> ShooterHeatThres = new List<float>();
    /** 发射机构热量 */
    [Description("发射机构热量")]
    public int CurHeatCoolCount;
    public List<float> CurHeatCool = new List<float>();
    /** 哨兵是否存活*/
    [Description("哨兵是否存活")]
    public ushort IsGuardAlive;
    /** 基地的护盾值 */
    [Description("基地的护盾值")]
    public ushort InventedShieldValue;

    /** 最大功率上限 */
    [Description("最大功率上限")]
    public ushort FixPower;

    /** 0号小枪口最大小枪口射速上限 */
    [Description("0号小枪口最大小枪口射速上限")]
    public ushort FixSamllShootSpeed1;

    /** 最大大枪口射速上限 */
    [Description("最大大枪口射速上限")]
    public ushort FixBigShootSpeed;

    /*** * 1号小枪最大小枪口射速上限*/
    [Description("1号小枪最大小枪口射速上限")]
    public ushort FixSamllShootSpeed2;

    /// <summary>
    /// Scalars come first, then each float list preceded by its count, then the six ushorts in
    /// declaration order.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(CurHp);
        buffer.WriteInt(MaxHp);
        buffer.WriteByte(Level);
        buffer.WriteUInt(LightEffectMask);
        buffer.WriteInt(ShooterHeatsCount);
        for(int i = 0 ; i < ShooterHeatsCount ; i++)
        {
            buffer.WriteFloat(ShooterHeats[i]);
        }
        buffer.WriteInt(ShooterHeatThresCount);
        for(int i = 0 ; i < ShooterHeatThresCount ; i++)
        {
            buffer.WriteFloat(ShooterHeatThres[i]);
        }
        buffer.WriteInt(CurHeatCoolCount);
        for(int i = 0 ; i < CurHeatCoolCount ; i++)
        {
            buffer.WriteFloat(CurHeatCool[i]);
        }
        // IsGuardAlive is sent as a 2-byte ushort rather than a bool, keeping it the same width as
        // the five values after it.
        buffer.WriteUShort(IsGuardAlive);
        buffer.WriteUShort(InventedShieldValue);
        buffer.WriteUShort(FixPower);
        buffer.WriteUShort(FixSamllShootSpeed1);
        buffer.WriteUShort(FixBigShootSpeed);
        buffer.WriteUShort(FixSamllShootSpeed2);
    }

    /// <summary>
    /// Each list is appended to, not cleared. The three counts are read independently, so unequal
    /// list lengths are decoded correctly.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {

        CurHp = buffer.ReadInt();
        MaxHp = buffer.ReadInt();
        Level = buffer.ReadByte();
        LightEffectMask = buffer.ReadUInt();
        ShooterHeatsCount = buffer.ReadInt();
        for(int i = 0 ; i < ShooterHeatsCount ; i++)
        {
            ShooterHeats.Add(buffer.ReadFloat());
        }
        ShooterHeatThresCount = buffer.ReadInt();
        for(int i = 0 ; i < ShooterHeatThresCount ; i++)
        {
            ShooterHeatThres.Add(buffer.ReadFloat());
        }
        CurHeatCoolCount = buffer.ReadInt();
        for(int i = 0 ; i < CurHeatCoolCount ; i++)
        {
            CurHeatCool.Add(buffer.ReadFloat());
        }
        IsGuardAlive = buffer.ReadUShort();
        InventedShieldValue = buffer.ReadUShort();
        FixPower = buffer.ReadUShort();
        FixSamllShootSpeed1 = buffer.ReadUShort();
        FixBigShootSpeed = buffer.ReadUShort();
        FixSamllShootSpeed2 = buffer.ReadUShort();

        return this;
    }

    public override int GetSize()
    {
        // Fixed part: 4+4+1+4 scalars + 3×4-byte counts + 6×2 ushorts = 37. 73 − 37 = 36 = 9
        // floats, so the constant holds only when the three lists total nine entries, such as
        // three each.
        return 73;
    }
}

/**
场地设备名字由服务器配置并下发给主控
*/
[Description("场地设备名字由服务器配置并下发给主控-RobotDynamicUIStr")]
public class S1BattleProto2022RobotDynamicUIStr : S1ProtoBase
{
    /// <summary>
    /// Each name occupies a fixed 32-byte slot on the wire, in the En/Zh pair order shown in Pack.
    /// </summary>
    public string envDeviceXNameEn;
    public string envDeviceXNameZh;
    public string envDeviceYNameEn;
    public string envDeviceYNameZh;
    public string envDeviceZNameEn;

    public string envDeviceZNameZh;
    public string extModuleANameEn;
    public string extModuleANameZh;
    public string extModuleBNameEn;
    public string extModuleBNameZh;
    public string extModuleCNameEn;

    public string extModuleCNameZh;

    /// <summary>
    /// Slots go device X, Y and Z, then module A, B and C, with English before Chinese in each
    /// pair. UnPack must keep this sequence.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteString(envDeviceXNameEn, 32);
        buffer.WriteString(envDeviceXNameZh, 32);
        buffer.WriteString(envDeviceYNameEn, 32);
        buffer.WriteString(envDeviceYNameZh, 32);
        buffer.WriteString(envDeviceZNameEn, 32);
        buffer.WriteString(envDeviceZNameZh, 32);
        buffer.WriteString(extModuleANameEn, 32);
        buffer.WriteString(extModuleANameZh, 32);
        buffer.WriteString(extModuleBNameEn, 32);
        buffer.WriteString(extModuleBNameZh, 32);
        buffer.WriteString(extModuleCNameEn, 32);
        buffer.WriteString(extModuleCNameZh, 32);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        envDeviceXNameEn = buffer.ReadString(32);
        envDeviceXNameZh = buffer.ReadString(32);
        envDeviceYNameEn = buffer.ReadString(32);
        envDeviceYNameZh = buffer.ReadString(32);
        envDeviceZNameEn = buffer.ReadString(32);
        envDeviceZNameZh = buffer.ReadString(32);
        extModuleANameEn = buffer.ReadString(32);
        extModuleANameZh = buffer.ReadString(32);
        extModuleBNameEn = buffer.ReadString(32);
        extModuleBNameZh = buffer.ReadString(32);
        extModuleCNameEn = buffer.ReadString(32);
        extModuleCNameZh = buffer.ReadString(32);
        return this;
    }

    public override int GetSize()
    {
        // 12 strings × 32 bytes = 384.
        return 384;
    }

}

/// <summary>
/// Six 4-byte floats followed by two 4-byte uints.
/// </summary>
[Description("电容检测-检录电容的ack-GetCheckCapAck")]
public class S1BattleProto2022RobotGetCheckCapAck : S1ProtoBase
{
    public float checked_cap;
    public float voltage_first;
    public float voltage_final;
    public float measure_time;
    public float output_q_energy;
    public float recharing_q_energy;
    public uint date;
    public uint time;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteFloat(checked_cap);
        buffer.WriteFloat(voltage_first);
        buffer.WriteFloat(voltage_final);
        buffer.WriteFloat(measure_time);
        buffer.WriteFloat(output_q_energy);
        buffer.WriteFloat(recharing_q_energy);
        buffer.WriteUInt(date);
        buffer.WriteUInt(time);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        checked_cap = buffer.ReadFloat();
        voltage_first = buffer.ReadFloat();
        voltage_final = buffer.ReadFloat();
        measure_time = buffer.ReadFloat();
        output_q_energy = buffer.ReadFloat();
        recharing_q_energy = buffer.ReadFloat();
        date = buffer.ReadUInt();
        time = buffer.ReadUInt();
        return this;
    }

    public override int GetSize()
    {
        // 6×4 + 2×4 = 32.
        return 32;
    }
}

/// <summary>
/// The single byte is the whole payload. Its value is only carried across, never examined here.
/// </summary>
[Description("电容检测-获取检录电容值req-GetCheckCapReq")]
public class S1BattleProto2022RobotGetCheckCapReq : S1ProtoBase
{
    // 电容检测-获取检录电容值req-GetCheckCapReq
    public byte res;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(res);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        res = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }
}

/// <summary>
/// A fixed 16-byte hit record is followed by five floats for position and plate coordinates.
/// </summary>
public class S1BattleProto2022RobotHited : S1ProtoBase
{
    /** 子弹类型*/
    [Description("子弹类型")]
    public byte onHitType;
    /** 子弹射速 */
    [Description("子弹射速 ")]
    public UInt16 attackSpeed;
    /** 装甲ID*/
    [Description("装甲ID")]
    public byte armorNumber;
    /** 子弹压力*/
    [Description("子弹压力")]
    public float press;
    /** 时间戳*/
    [Description("时间戳")]
    public ulong timeStamp;

    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public float x;
    public float y;
    public float z;
    public float HitPlateX;
    public float HitPlateY;
    /// <summary>
    /// Order is type byte, 2-byte speed, armor byte, 4-byte press, 8-byte timestamp, then x, y, z,
    /// HitPlateX, HitPlateY.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(onHitType);
        buffer.WriteUShort(attackSpeed);
        buffer.WriteByte(armorNumber);
        buffer.WriteFloat(press);
        buffer.WriteULong(timeStamp);
        buffer.WriteFloat(x);
        buffer.WriteFloat(y);
        buffer.WriteFloat(z);
        buffer.WriteFloat(HitPlateX);
        buffer.WriteFloat(HitPlateY);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        onHitType = buffer.ReadByte();
        attackSpeed = buffer.ReadUShort();
        armorNumber = buffer.ReadByte();
        press = buffer.ReadFloat();
        timeStamp = buffer.ReadULong();
        x = buffer.ReadFloat();
        y = buffer.ReadFloat();
        z = buffer.ReadFloat();
        HitPlateX = buffer.ReadFloat();
        HitPlateY = buffer.ReadFloat();
        return this;
    }

    public override int GetSize()
    {
        // 1+2+1+4+8 = 16 for the hit fields, plus 5 floats × 4 = 20.
        return 16 + 20;
    }
}

public class S1BattleProto2022RobotInitCfgTab : S1ProtoBase
{
    public byte Ext17MmSpeed;

    /// <summary>
    /// Sent as the count ahead of Res. Pack needs Res to hold at least ResCount bytes, and UnPack
    /// appends.
    /// </summary>
    public int ResCount;
    public List<byte> Res = new List<byte>();

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(Ext17MmSpeed);

        buffer.WriteInt(ResCount);
        for(int i = 0 ; i < ResCount ; i++)
        {
            buffer.WriteByte(Res[i]);
        }
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Ext17MmSpeed = buffer.ReadByte();

        ResCount = buffer.ReadInt();
        for(int i = 0 ; i < ResCount ; i++)
        {
            Res.Add(buffer.ReadByte());
        }
        return this;
    }

    public override int GetSize()
    {
        // This is the only size here that follows a list: 1 speed byte + 4-byte count + one byte
        // per entry. For example, ResCount 3 gives 8. It uses ResCount, not Res.Count.
        return 5 + ResCount;
    }
}

/// <summary>
/// One-byte payload. Any value is passed through unchanged.
/// </summary>
[Description("机器人红外检测-RobotIRCheckReq")]
public class S1BattleProto2022RobotIRCheckReq : S1ProtoBase
{
    // 机器人红外检测-RobotIRCheckReq
    public byte check;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(check);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        check = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }

}

[Description("电容检测-开始检测req-MeasureStartReq")]
public class S1BattleProto2022RobotMeasureStartReq : S1ProtoBase
{
    /// <summary>
    /// Both values are 4-byte uints, written max_prriod first.
    /// </summary>
    public uint max_prriod;
    public uint push_prriod;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUInt(max_prriod);
        buffer.WriteUInt(push_prriod);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        max_prriod = buffer.ReadUInt();
        push_prriod = buffer.ReadUInt();
        return this;
    }

    public override int GetSize()
    {
        // Two 4-byte uints = 8.
        return 8;
    }
}

/// <summary>
/// Three single bytes, in the order type, id, status.
/// </summary>
[Description("电容检测-开始检测rsp-MeasureStartRsp")]
public class S1BattleProto2022RobotMeasureStartRsp : S1ProtoBase
{
    public byte type;
    public byte id;
    public byte status;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(type);
        buffer.WriteByte(id);
        buffer.WriteByte(status);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        type = buffer.ReadByte();
        id = buffer.ReadByte();
        status = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // 3 one-byte fields.
        return 3;
    }
}

/// <summary>
/// One-byte request payload with no interpretation in this class.
/// </summary>
[Description("电容检测-结束检测req-MeasureStopReq")]
public class S1BattleProto2022RobotMeasureStopReq : S1ProtoBase
{
    // 电容检测-结束检测req-MeasureStopReq
    public byte res;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(res);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        res = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }
}

/// <summary>
/// One-byte response payload, mirrored exactly by Pack and UnPack.
/// </summary>
[Description("电容检测-结束检测rsp-MeasureStopRsp")]
public class S1BattleProto2022RobotMeasureStopRsp : S1ProtoBase
{
    // 电容检测-结束检测rsp-MeasureStopRsp
    public byte res;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(res);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        res = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }
}

/// <summary>
/// Four module bytes are followed by a status string in a 256-byte slot.
/// </summary>
[Description("查询装甲寿命-RobotMoudleLife")]
public class S1BattleProto2022RobotMoudleLife : S1ProtoBase
{
    // 查询装甲寿命-RobotMoudleLife
    public byte ModuleId;
    public byte ModuleType;
    public byte AckModuleId;
    public byte AckModuleType;

    [Length("S1Common.Buff_Len_256")]
    public string status;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
        buffer.WriteByte(AckModuleId);
        buffer.WriteByte(AckModuleType);
        // The 256 here and in UnPack must match, since that slot width is the whole tail of the
        // packet.
        buffer.WriteString(status, 256);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        AckModuleId = buffer.ReadByte();
        AckModuleType = buffer.ReadByte();
        status = buffer.ReadString(256);
        return this;
    }

    public override int GetSize()
    {
        // 4 module bytes + 256 = 260.
        return 260;
    }
}

/// <summary>
/// The single byte only keeps the payload non-empty. Its value is carried but not used here.
/// </summary>
[Description("new heart beat")]
public class S1BattleProto2022RobotNewHeartBeatReq : S1ProtoBase
{
    public byte nouse;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(nouse);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        nouse = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }

}

/// <summary>
/// Same one-byte layout as the request, so either type can decode the other's bytes.
/// </summary>
public class S1BattleProto2022RobotNewHeartBeatAck : S1ProtoBase
{
    public byte nouse;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(nouse);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        nouse = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }

}

[Description("回复NTP服务器地址-NtpServerIpAck")]
public class S1BattleProto2022RobotNtpServerIpAck : S1ProtoBase
{
    /// <summary>
    /// Sent as one 4-byte uint. Byte order is whatever ByteBuffer uses for WriteUInt.
    /// </summary>
    public uint IP;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUInt(IP);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        IP = buffer.ReadUInt();
        return this;
    }

    public override int GetSize()
    {
        // One uint = 4.
        return 4;
    }
}

[Description("NTP服务器IP地址-NtpServerIpReq")]
public class S1BattleProto2022RobotNtpServerIpReq : S1ProtoBase
{
    /// <summary>
    /// One-byte request payload.
    /// </summary>
    public byte res;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(res);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        res = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // A single byte, so 1.
        return 1;
    }
}
