/*
 * Defines binary message classes that each derive from S1ProtoBase and copy their public fields
 * into and out of a ByteBuffer. Pack writes fields in a fixed order, and UnPack reads them back in
 * exactly that order and returns the same instance. GetSize reports a fixed byte count, which
 * equals the packed length when every list holds its maximum count. Most lists go on the wire as a
 * four-byte int count followed by that many items, and UnPack rejects such counts outside 0..max
 * with InvalidDataException. Nested structures such as LED colours and PID sets pack themselves
 * through the same Pack/UnPack pair and receive the outer header.
 */
using System.Collections.Generic;
using System.ComponentModel;
using UnityEngine;

/// <summary>
/// Carries a sequence number, two time values and a byte payload. The payload length is sent before
/// the payload so the receiver knows how many bytes follow.
/// </summary>
[Description("数据包延时测试协议(Server发起)")]
public class S1BattleProto2022TestTimeDelayDownData : S1ProtoBase
{
    public uint Seq;
    public long CurTime;
    public uint WifiTime;

    /// <summary>
    /// Writes 4 + 8 + 4 bytes of fixed fields, a 4-byte count, then DataLen single bytes. Datas
    /// must already hold at least DataLen items, or the List indexer throws
    /// ArgumentOutOfRangeException. With the default DataLen of 368 and an empty list, Pack fails
    /// on the first item.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUInt(Seq);
        buffer.WriteLong(CurTime);
        buffer.WriteUInt(WifiTime);
        // The count comes from DataLen, not from Datas.Count, so the caller must keep the two in
        // step.
        buffer.WriteInt(DataLen);
        for (int i = 0; i < DataLen; i++)
        {
            buffer.WriteByte(Datas[i]);
        }
    }

    /// <summary>
    /// Reads in the same order Pack writes. Bytes are appended to Datas rather than replacing it,
    /// so an instance that already holds data ends up with more than DataLen items; parse each
    /// packet into a fresh object.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Seq = buffer.ReadUInt();
        CurTime = buffer.ReadLong();
        WifiTime = buffer.ReadUInt();
        DataLen = buffer.ReadInt();
        // 368 is the largest count that fits the 388-byte size: 20 bytes of fixed fields and
        // count, plus 368 payload bytes. A negative or larger value stops parsing before any
        // payload byte is read.
        if (DataLen < 0 || DataLen > 368)
        {
            throw new System.IO.InvalidDataException("DataLen out of range: " + DataLen);
        }
        for (int i = 0; i < DataLen; i++)
        {
            Datas.Add(buffer.ReadByte());
        }
        return this;
    }

    /// <summary>
    /// Fixed at the maximum: 4 (Seq) + 8 (CurTime) + 4 (WifiTime) + 4 (count) + 368 = 388. A packet
    /// with DataLen 100 actually packs to 120 bytes, yet this still returns 388.
    /// </summary>
    public override int GetSize()
    {
        return 388;
    }
    /// <summary>
    /// Declared after the methods but written on the wire before the payload. The default matches
    /// the upper bound that UnPack accepts.
    /// </summary>
    public int DataLen = 368;  // 列表长度
    public List<byte> Datas = new List<byte>();
}
/// <summary>
/// Reports two delay values, two one-byte loss counters and a table of 16-bit entries. Its full
/// length comes to 388 bytes, the same as the data packet above.
/// </summary>
[Description("Server到主控 - 主控回报表")]
public class S1BattleProto2022TestTimeDelayDownRecord : S1ProtoBase
{
    public uint GlobalDelay;
    public uint UartDelay;
    public byte UartLossCnt;
    public byte WifiLossCnt;

    /// <summary>
    /// Writes two uints, two bytes, an int count, then WifiLossTabCount ushorts taken from
    /// WifiLossTabS, which must hold at least that many entries.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUInt(GlobalDelay);
        buffer.WriteUInt(UartDelay);
        buffer.WriteByte(UartLossCnt);
        buffer.WriteByte(WifiLossCnt);
        buffer.WriteInt(WifiLossTabCount);
        for (int i = 0; i < WifiLossTabCount; i++)
        {
            buffer.WriteUShort(WifiLossTabS[i]);
        }
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        GlobalDelay = buffer.ReadUInt();
        UartDelay = buffer.ReadUInt();
        UartLossCnt = buffer.ReadByte();
        WifiLossCnt = buffer.ReadByte();
        WifiLossTabCount = buffer.ReadInt();
        // 187 two-byte entries plus 14 bytes of fixed fields and count give 4 + 4 + 1 + 1 + 4 +
        // 374 = 388, the value GetSize returns.
        if (WifiLossTabCount < 0 || WifiLossTabCount > 187)
        {
            throw new System.IO.InvalidDataException("WifiLossTabCount out of range: " + WifiLossTabCount);
        }
        for (int i = 0; i < WifiLossTabCount; i++)
        {
            // Entries are appended, so a reused instance keeps the entries from earlier packets.
            WifiLossTabS.Add(buffer.ReadUShort());
        }
        return this;
    }

    /// <summary>
    /// The constant 388 assumes a full table. A count of 10 packs to 14 + 20 = 34 bytes.
    /// </summary>
    public override int GetSize()
    {
        return 388;
    }
    public int WifiLossTabCount = 187;  // 列表长度
    public List<ushort> WifiLossTabS = new List<ushort>();
}
/// <summary>
/// A flat record with no lists, so its packed length always equals the GetSize value. Because the
/// field widths are mixed, their order matters: five ints, two bytes, an int, a uint, then three
/// bytes.
/// </summary>
[Description("图传速率同步-vtm_speed_sync")]
public class S1BattleProto2022VtmSpeedSync : S1ProtoBase
{
    [Description("客户端id")]
    public int clientid;  // 客户端id
    [Description("当前的图传的频道")]
    public int current_freq;  // 当前的图传的频道
    [Description("当前与发射端的连接状态")]
    public int tx_connect;  // 当前与发射端的连接状态
    [Description("当前的速率")]
    public int current_speed_rate;  // 当前的速率
    [Description("当前的发射端温度, 24版本图传无意义")]
    public int current_tx_temperature;  // 当前的发射端温度, 24版本图传无意义
    [Description("图传版本; 1:2018版本相机图传模块 2:2019版本相机图传模块 3：2024版本相机图传模块")]
    public byte version;  // 图传版本; 1:2018版本相机图传模块 2:2019版本相机图传模块 3：2024版本相机图传模块
    [Description("当前的信号质量")]
    public byte signal_quality;  // 当前的信号质量
    [Description("当前的真实速率（2025专用）")]
    public int current_real_speed_rate;  // 当前的真实速率（2025专用）
    [Description("图传接收端大包版本")]
    public uint rc_version_2025;  // 图传接收端大包版本
    [Description("接收端国家码 1:中国 2:日本 其他：未知")]
    public byte rc_contry_code;  // 接收端国家码 1:中国 2:日本 其他：未知
    [Description("接收端连接状态 1:连接 0：未连接")]
    public byte re_connet_status;  // 接收端连接状态 1:连接 0：未连接
    [Description("iso模式 1:自动挡 0：手动挡")]
    public byte iso_status;  // iso模式 1:自动挡 0：手动挡

    /// <summary>
    /// Pack and UnPack walk the fields in the same sequence. Inserting a field in one but not the
    /// other shifts every later value.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(clientid);
        buffer.WriteInt(current_freq);
        buffer.WriteInt(tx_connect);
        buffer.WriteInt(current_speed_rate);
        buffer.WriteInt(current_tx_temperature);
        buffer.WriteByte(version);
        buffer.WriteByte(signal_quality);
        buffer.WriteInt(current_real_speed_rate);
        buffer.WriteUInt(rc_version_2025);
        buffer.WriteByte(rc_contry_code);
        buffer.WriteByte(re_connet_status);
        buffer.WriteByte(iso_status);
    }

    /// <summary>
    /// Reads back in Pack's order. Nothing here has a variable count, so no range check is needed.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        clientid = buffer.ReadInt();
        current_freq = buffer.ReadInt();
        tx_connect = buffer.ReadInt();
        current_speed_rate = buffer.ReadInt();
        current_tx_temperature = buffer.ReadInt();
        version = buffer.ReadByte();
        signal_quality = buffer.ReadByte();
        current_real_speed_rate = buffer.ReadInt();
        rc_version_2025 = buffer.ReadUInt();
        rc_contry_code = buffer.ReadByte();
        re_connet_status = buffer.ReadByte();
        iso_status = buffer.ReadByte();
        return this;
    }

    /// <summary>
    /// 5×4 + 2×1 + 4 + 4 + 3×1 = 33 bytes.
    /// </summary>
    public override int GetSize()
    {
        return 33;
    }
}

/// <summary>
/// Three single bytes with the reserved byte first, so GetSize is 3 whatever the content.
/// </summary>
[Description("-IOCtrCfgReq")]
public class S1BattleProto2022_IOCtrCfgReq : S1ProtoBase
{
    [Description("保留字段")]
    public byte res;  // 保留字段
    public byte ModuleId;
    public byte ModuleType;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(res);
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        res = buffer.ReadByte();
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 3;
    }
}
/// <summary>
/// Feedback for up to eight motors, sent as six length-prefixed lists. The module id and type sit
/// between the third and the fourth list.
/// </summary>
[Description("电机回传数据")]
public class S1BattleProto2022_IOCtrRmMotorsStatus : S1ProtoBase
{
    public byte ModuleId;
    public byte ModuleType;
    [Description("转子机械角度")]
    public List<long> RealPositions = new List<long>();  // 转子机械角度
    /// <summary>
    /// Each list is paired with a ...ListLen field that Pack uses as the count. The list must hold
    /// at least that many entries, and every count is checked against 8 on read.
    /// </summary>
    public int RealPositionListLen = 8;  // 列表长度
    [Description("转子转速")]
    public List<short> RealSpeeds = new List<short>();  // 转子转速
    public int RealSpeedListLen = 8;  // 列表长度
    [Description("电机温度")]
    public List<byte> RealTemperatures = new List<byte>();  // 电机温度
    public int RealTemperatureListLen = 8;  // 列表长度

    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public List<int> RealAngles = new List<int>();
    public int RealAngleListLen = 8;
    public List<int> RealCurrent = new List<int>();
    public int RealCurrentListLen = 8;
    public List<byte> OnlineState = new List<byte>();
    public int RealOnlineListLen = 8;
    /// <summary>
    /// Wire order differs from declaration order: the first three lists, then ModuleId and
    /// ModuleType, then angles, currents and online flags. Each list has its own int count, so
    /// shorter lists still parse, but GetSize assumes all eight.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(RealPositionListLen);
        for (int i = 0; i < RealPositionListLen; i++)
        {
            buffer.WriteLong(RealPositions[i]);
        }
        buffer.WriteInt(RealSpeedListLen);
        for (int i = 0; i < RealSpeedListLen; i++)
        {
            buffer.WriteShort(RealSpeeds[i]);
        }
        buffer.WriteInt(RealTemperatureListLen);
        for (int i = 0; i < RealTemperatureListLen; i++)
        {
            buffer.WriteByte(RealTemperatures[i]);
        }
        // ModuleId and ModuleType come after the temperature bytes; moving them would change the
        // offset of every later list.
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
        buffer.WriteInt(RealAngleListLen);
        for (int i = 0; i < RealAngleListLen; i++)
        {
            buffer.WriteInt(RealAngles[i]);
        }
        buffer.WriteInt(RealCurrentListLen);
        for (int i = 0; i < RealCurrentListLen; i++)
        {
            buffer.WriteInt(RealCurrent[i]);
        }
        buffer.WriteInt(RealOnlineListLen);
        for (int i = 0; i < RealOnlineListLen; i++)
        {
            buffer.WriteByte(OnlineState[i]);
        }
    }

    /// <summary>
    /// Mirrors Pack step for step. Each count is checked against 8 before its items are read, so a
    /// bad count aborts with InvalidDataException instead of reading on. Items are appended to the
    /// existing lists.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        RealPositionListLen = buffer.ReadInt();
        if (RealPositionListLen < 0 || RealPositionListLen > 8)
        {
            throw new System.IO.InvalidDataException("RealPositionListLen out of range: " + RealPositionListLen);
        }
        for (int i = 0; i < RealPositionListLen; i++)
        {
            RealPositions.Add(buffer.ReadLong());
        }
        RealSpeedListLen = buffer.ReadInt();
        if (RealSpeedListLen < 0 || RealSpeedListLen > 8)
        {
            throw new System.IO.InvalidDataException("RealSpeedListLen out of range: " + RealSpeedListLen);
        }
        for (int i = 0; i < RealSpeedListLen; i++)
        {
            RealSpeeds.Add(buffer.ReadShort());
        }
        RealTemperatureListLen = buffer.ReadInt();
        if (RealTemperatureListLen < 0 || RealTemperatureListLen > 8)
        {
            throw new System.IO.InvalidDataException("RealTemperatureListLen out of range: " + RealTemperatureListLen);
        }
        for (int i = 0; i < RealTemperatureListLen; i++)
        {
            RealTemperatures.Add(buffer.ReadByte());
        }
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        RealAngleListLen = buffer.ReadInt();
        if (RealAngleListLen < 0 || RealAngleListLen > 8)
        {
            throw new System.IO.InvalidDataException("RealAngleListLen out of range: " + RealAngleListLen);
        }
        for (int i = 0; i < RealAngleListLen; i++)
        {
            RealAngles.Add(buffer.ReadInt());
        }
        RealCurrentListLen = buffer.ReadInt();
        if (RealCurrentListLen < 0 || RealCurrentListLen > 8)
        {
            throw new System.IO.InvalidDataException("RealCurrentListLen out of range: " + RealCurrentListLen);
        }
        for (int i = 0; i < RealCurrentListLen; i++)
        {
            RealCurrent.Add(buffer.ReadInt());
        }
        RealOnlineListLen = buffer.ReadInt();
        if (RealOnlineListLen < 0 || RealOnlineListLen > 8)
        {
            throw new System.IO.InvalidDataException("RealOnlineListLen out of range: " + RealOnlineListLen);
        }
        for (int i = 0; i < RealOnlineListLen; i++)
        {
            OnlineState.Add(buffer.ReadByte());
        }
        return this;
    }

    /// <summary>
    /// 102 is the first part at full length: (4+8×8) + (4+8×2) + (4+8×1) + 2 = 68 + 20 + 12 + 2.
    /// The rest adds angles 4+32, currents 4+32 and online flags 4+8, for 186 bytes in total.
    /// </summary>
    public override int GetSize()
    {
        return 102 + 4 + 32 + 4 + 32 + 4 + 8;
    }
}
/// <summary>
/// Sets one colour for a run of LEDs. The colour is a nested LedColor of three bytes, packed in
/// place between the LED count and the sequence number.
/// </summary>
[Description("type1：设置灯条颜色，同时设置多个灯为一种颜色-IOCtrSetLightsRgbType1")]
public class S1BattleProto2022_IOCtrSetLightsRgbType1 : S1ProtoBase
{
    [Description("控制起始LED灯珠的序号，0开始")]
    public ushort StartLedIndex;
    [Description("控制的led灯珠数量，1开始")]
    public ushort LedNum;
    public S1BattleProto2022_LedColor Color = new S1BattleProto2022_LedColor();
    public uint seq;
    public byte ModuleId;
    public byte ModuleType;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(StartLedIndex);
        buffer.WriteUShort(LedNum);
        // Color is packed inline without its own length prefix, so the receiver must read exactly
        // three bytes for it.
        Color.Pack(buffer);
        buffer.WriteUInt(seq);
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        StartLedIndex = buffer.ReadUShort();
        LedNum = buffer.ReadUShort();
        // The existing Color object is filled in place rather than replaced, and the header is
        // passed through unchanged.
        Color.UnPack(header, buffer);
        seq = buffer.ReadUInt();
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }

    /// <summary>
    /// 2 + 2 + 3 (colour) + 4 + 1 + 1 = 13.
    /// </summary>
    public override int GetSize()
    {
        return 13;
    }
}
/// <summary>
/// A fixed seven-byte reply: one code byte, a uint and two module bytes, 1 + 4 + 1 + 1 = 7.
/// </summary>
[Description("IOCtrSetLightsRgbType1Ack")]
public class S1BattleProto2022_IOCtrSetLightsRgbType1Ack : S1ProtoBase
{
    [Description("0正常")]
    public byte ErrCode;  // 0正常
    public uint SeqAck;
    public byte ModuleId;
    public byte ModuleType;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(ErrCode);
        buffer.WriteUInt(SeqAck);
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ErrCode = buffer.ReadByte();
        SeqAck = buffer.ReadUInt();
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 7;
    }
}

/// <summary>
/// Sets a separate colour for each LED: up to 128 three-byte colours follow a four-byte count.
/// </summary>
[Description("type2：设置灯条颜色，分别设置多个灯为不同颜色-IOCtrSetLightsRgbType2")]
public class S1BattleProto2022_IOCtrSetLightsRgbType2 : S1ProtoBase
{
    [Description("控制起始LED灯珠的序号，0开始")]
    public ushort StartLedIndex;
    [Description("控制的led灯珠数量，1开始")]
    public ushort LedNum;
    public List<S1BattleProto2022_LedColor> LedsColors = new List<S1BattleProto2022_LedColor>();
    public int ListLen = 128;  // 列表长度
    public uint Seq;
    public byte ModuleId;
    public byte ModuleType;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(StartLedIndex);
        buffer.WriteUShort(LedNum);
        // The count written is ListLen, not LedNum, so the two fields are independent on the wire.
        // LedsColors must hold at least ListLen items.
        buffer.WriteInt(ListLen);
        for (int i = 0; i < ListLen; i++)
        {
            LedsColors[i].Pack(buffer);
        }
        buffer.WriteUInt(Seq);
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        StartLedIndex = buffer.ReadUShort();
        LedNum = buffer.ReadUShort();
        ListLen = buffer.ReadInt();
        if (ListLen < 0 || ListLen > 128)
        {
            throw new System.IO.InvalidDataException("ListLen out of range: " + ListLen);
        }
        // Each colour is parsed into a new LedColor and cast back from the S1ProtoBase that UnPack
        // returns. The cast holds because LedColor.UnPack returns this.
        for (int i = 0; i < ListLen; i++)
        {
            var LedsColorsItem = new S1BattleProto2022_LedColor();
            LedsColors.Add((S1BattleProto2022_LedColor)LedsColorsItem.UnPack(header, buffer));
        }
        Seq = buffer.ReadUInt();
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }

    /// <summary>
    /// 2 + 2 + 4 + 128×3 + 4 + 1 + 1 = 398 is the full-list size. With 10 colours the packet would
    /// be 44 bytes.
    /// </summary>
    public override int GetSize()
    {
        return 398;
    }
}
/// <summary>
/// The same seven-byte layout as the Type1 acknowledgement, with snake_case field names.
/// </summary>
public class S1BattleProto2022_IOCtrSetLightsRgbType2Ack : S1ProtoBase
{
    public byte err_code;
    public uint seq_ack;
    public byte ModuleId;
    public byte ModuleType;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(err_code);
        buffer.WriteUInt(seq_ack);
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        err_code = buffer.ReadByte();
        seq_ack = buffer.ReadUInt();
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 7;
    }
}
/// <summary>
/// Sets a lighting effect and a period rather than colours: 1 + 2 + 4 + 1 + 1 = 9 bytes.
/// </summary>
[Description("type3 设置灯条特殊模式，0常亮，1呼吸-IOCtrSetLightsRgbType3")]
public class S1BattleProto2022_IOCtrSetLightsRgbType3 : S1ProtoBase
{
    [Description("0常亮，1呼吸")]
    public byte light_effect;  // 0常亮，1呼吸
    [Description("ms, 频率的倒数")]
    public ushort time_span;  // ms, 频率的倒数
    public uint seq;
    public byte ModuleId;
    public byte ModuleType;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(light_effect);
        buffer.WriteUShort(time_span);
        buffer.WriteUInt(seq);
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        light_effect = buffer.ReadByte();
        time_span = buffer.ReadUShort();
        seq = buffer.ReadUInt();
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 9;
    }
}
/// <summary>
/// A seven-byte reply with the same layout as the other light acknowledgements.
/// </summary>
[Description("IOCtrSetLightsRgbType3Ack")]
public class S1BattleProto2022_IOCtrSetLightsRgbType3Ack : S1ProtoBase
{
    [Description("0正常")]
    public byte ErrCode;  // 0正常
    public uint SeqAck;
    public byte ModuleId;
    public byte ModuleType;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(ErrCode);
        buffer.WriteUInt(SeqAck);
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ErrCode = buffer.ReadByte();
        SeqAck = buffer.ReadUInt();
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 7;
    }
}
/// <summary>
/// Configures up to eight motors, each with a speed PID set, a position PID set, a ratio and a
/// feedback flag. Each of these is its own length-prefixed list, followed by Seq and the module
/// bytes.
/// </summary>
[Description("初始化电机控制参数，0-3控制can_id 0x1ff电机， 4-7控制can_id 0x200和0x2ff电机-IOCtrSetRmMotorsCfg")]
public class S1BattleProto2022_IOCtrSetRmMotorsCfg : S1ProtoBase
{
    [Description("速度环的pid")]
    public List<S1BattleProto2022_SpeedModePid> SpeedPids = new List<S1BattleProto2022_SpeedModePid>();
    public int SpeedPidListLen = 8;  // 列表长度
    [Description("位置环pid")]
    public List<S1BattleProto2022_PositionModePid> PositionPids = new List<S1BattleProto2022_PositionModePid>();
    public int PositionPidListLen = 8;  // 列表长度
    [Description("实际传动比，正为同向，负为反向")]
    public List<float> TransRatios = new List<float>();
    public int TransRatioListLen = 8;  // 列表长度
    [Description("是否回传电机数据")]
    public List<byte> IsStatusReturn = new List<byte>();
    public int IsStatusReturnListLen = 8;  // 列表长度
    public uint Seq;
    public byte ModuleId;
    public byte ModuleType;

    /// <summary>
    /// Each list carries its own count, so entries line up by index across lists only when the
    /// caller keeps the four counts equal.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(SpeedPidListLen);
        for (int i = 0; i < SpeedPidListLen; i++)
        {
            // Each PID struct packs itself with no prefix: 14 bytes for a speed set and 17 for a
            // position set.
            SpeedPids[i].Pack(buffer);
        }
        buffer.WriteInt(PositionPidListLen);
        for (int i = 0; i < PositionPidListLen; i++)
        {
            PositionPids[i].Pack(buffer);
        }
        buffer.WriteInt(TransRatioListLen);
        for (int i = 0; i < TransRatioListLen; i++)
        {
            buffer.WriteFloat(TransRatios[i]);
        }
        buffer.WriteInt(IsStatusReturnListLen);
        for (int i = 0; i < IsStatusReturnListLen; i++)
        {
            buffer.WriteByte(IsStatusReturn[i]);
        }
        buffer.WriteUInt(Seq);
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
    }

    /// <summary>
    /// Every count is checked against 8 before its items are read. Nested PID objects are created
    /// fresh for each item and filled from the buffer.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        SpeedPidListLen = buffer.ReadInt();
        if (SpeedPidListLen < 0 || SpeedPidListLen > 8)
        {
            throw new System.IO.InvalidDataException("SpeedPidListLen out of range: " + SpeedPidListLen);
        }
        for (int i = 0; i < SpeedPidListLen; i++)
        {
            var SpeedPidsItem = new S1BattleProto2022_SpeedModePid();
            SpeedPids.Add((S1BattleProto2022_SpeedModePid)SpeedPidsItem.UnPack(header, buffer));
        }
        PositionPidListLen = buffer.ReadInt();
        if (PositionPidListLen < 0 || PositionPidListLen > 8)
        {
            throw new System.IO.InvalidDataException("PositionPidListLen out of range: " + PositionPidListLen);
        }
        for (int i = 0; i < PositionPidListLen; i++)
        {
            var PositionPidsItem = new S1BattleProto2022_PositionModePid();
            PositionPids.Add((S1BattleProto2022_PositionModePid)PositionPidsItem.UnPack(header, buffer));
        }
        TransRatioListLen = buffer.ReadInt();
        if (TransRatioListLen < 0 || TransRatioListLen > 8)
        {
            throw new System.IO.InvalidDataException("TransRatioListLen out of range: " + TransRatioListLen);
        }
        for (int i = 0; i < TransRatioListLen; i++)
        {
            TransRatios.Add(buffer.ReadFloat());
        }
        IsStatusReturnListLen = buffer.ReadInt();
        if (IsStatusReturnListLen < 0 || IsStatusReturnListLen > 8)
        {
            throw new System.IO.InvalidDataException("IsStatusReturnListLen out of range: " + IsStatusReturnListLen);
        }
        for (int i = 0; i < IsStatusReturnListLen; i++)
        {
            IsStatusReturn.Add(buffer.ReadByte());
        }
        Seq = buffer.ReadUInt();
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }

    /// <summary>
    /// Full-length size: (4+8×14) + (4+8×17) + (4+8×4) + (4+8×1) + 4 + 1 + 1 = 116 + 140 + 36 + 12
    /// + 6 = 310.
    /// </summary>
    public override int GetSize()
    {
        return 310;
    }
}
/// <summary>
/// A seven-byte reply, 1 + 4 + 1 + 1, laid out like the light acknowledgements.
/// </summary>
public class S1BattleProto2022_IOCtrSetRmMotorsCfgAck : S1ProtoBase
{
    public byte err_code;
    public uint seq_ack;
    public byte ModuleId;
    public byte ModuleType;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(err_code);
        buffer.WriteUInt(seq_ack);
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        err_code = buffer.ReadByte();
        seq_ack = buffer.ReadUInt();
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 7;
    }
}
/// <summary>
/// Sends a loop-mode byte and a 64-bit value for each motor, up to eight of each. The two lists are
/// separate on the wire and pair up only by index.
/// </summary>
[Description("电机运行参数，根据控制模式，该期望值为速度或位置-IOCtrSetRmMotorsMoveVal")]
public class S1BattleProto2022_IOCtrSetRmMotorsMoveVal : S1ProtoBase
{
    [Description("控制模式，0：默认无输出1:实际速度闭环 2:转子速度闭环 3:转子位置闭环 4:转子增量位置闭环 5:实际位置闭环 6:实际轴角度闭环 7:紧急停止")]
    public List<byte> LoopMode = new List<byte>();
    public int LoopModeListLen = 8;  // 列表长度
    public List<long> ExpectVal = new List<long>();
    /// <summary>
    /// len is the count for ExpectVal. Like the other counts, it is sent as an int and must be in
    /// 0..8 when read.
    /// </summary>
    public int len = 8;  // 列表长度
    public byte ModuleId;
    public byte ModuleType;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(LoopModeListLen);
        for (int i = 0; i < LoopModeListLen; i++)
        {
            buffer.WriteByte(LoopMode[i]);
        }
        buffer.WriteInt(len);
        for (int i = 0; i < len; i++)
        {
            buffer.WriteLong(ExpectVal[i]);
        }
        buffer.WriteByte(ModuleId);
        buffer.WriteByte(ModuleType);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        LoopModeListLen = buffer.ReadInt();
        if (LoopModeListLen < 0 || LoopModeListLen > 8)
        {
            throw new System.IO.InvalidDataException("LoopModeListLen out of range: " + LoopModeListLen);
        }
        for (int i = 0; i < LoopModeListLen; i++)
        {
            LoopMode.Add(buffer.ReadByte());
        }
        len = buffer.ReadInt();
        if (len < 0 || len > 8)
        {
            throw new System.IO.InvalidDataException("len out of range: " + len);
        }
        for (int i = 0; i < len; i++)
        {
            ExpectVal.Add(buffer.ReadLong());
        }
        ModuleId = buffer.ReadByte();
        ModuleType = buffer.ReadByte();
        return this;
    }

    /// <summary>
    /// (4 + 8×1) + (4 + 8×8) + 2 = 12 + 68 + 2 = 82.
    /// </summary>
    public override int GetSize()
    {
        return 82;
    }
}
/// <summary>
/// Three raw colour bytes with no count or tag. It serves as an item inside the light messages,
/// where it is packed inline.
/// </summary>
public class S1BattleProto2022_LedColor : S1ProtoBase
{
    public byte R;
    public byte G;
    public byte B;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(R);
        buffer.WriteByte(G);
        buffer.WriteByte(B);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        R = buffer.ReadByte();
        G = buffer.ReadByte();
        B = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 3;
    }
}
/// <summary>
/// Three floats, then a byte and two ushorts: 12 + 1 + 2 + 2 = 17 bytes. GetSize counts no padding
/// after the single byte.
/// </summary>
[Description("位置环PID参数结构体-position_mode_pid_t")]
public class S1BattleProto2022_PositionModePid : S1ProtoBase
{
    [Description("比例")]
    public float kp;  // 比例
    [Description("积分")]
    public float ki;  // 积分
    [Description("微分")]
    public float kd;  // 微分
    [Description("不响应区间")]
    public byte no_response;  // 不响应区间
    [Description("积分限幅")]
    public ushort intergral_limit;  // 积分限幅
    [Description("最大速度")]
    public ushort max_speed;  // 最大速度

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteFloat(kp);
        buffer.WriteFloat(ki);
        buffer.WriteFloat(kd);
        buffer.WriteByte(no_response);
        buffer.WriteUShort(intergral_limit);
        buffer.WriteUShort(max_speed);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        kp = buffer.ReadFloat();
        ki = buffer.ReadFloat();
        kd = buffer.ReadFloat();
        no_response = buffer.ReadByte();
        intergral_limit = buffer.ReadUShort();
        max_speed = buffer.ReadUShort();
        return this;
    }

    public override int GetSize()
    {
        return 17;
    }
}
/// <summary>
/// A single command byte, so the packed length is 1.
/// </summary>
public class S1BattleProto2022_SiloCtrlDoor : S1ProtoBase
{
    public byte cmd;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(cmd);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        cmd = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 1;
    }
}
/// <summary>
/// Three status bytes followed by thirteen int error fields, a 64-bit timestamp and four int
/// measurements, all fixed width.
/// </summary>
public class S1BattleProto2022_SiloStatus : S1ProtoBase
{
    public byte door_status;
    public byte floor_status;
    public byte errorcode;

    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public int ErrorBaseBoardSensor;
    public int ErrorBrakeConstNo;
    public int ErrorBrakeConstYes;
    public int ErrorEmergencyStop;
    public int ErrorFacingObstacle;
    public int ErrorGateSensorBoth;
    public int ErrorGateSensorDown;
    public int ErrorGateSensorUp;
    public int ErrorMotorBroken;
    public int ErrorMotorOverHeat;
    public int ErrorCloseOverTime;
    public int ErrorOpenOverTime;
    public int ErrorNtpUnConnected;
    public ulong unix_time_stamp;
    public int packet_loss_rate;
    public int motor_output_momentum;
    public int motor_speed;
    public int motor_temperature;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(door_status);
        buffer.WriteByte(floor_status);
        buffer.WriteByte(errorcode);
        buffer.WriteInt(ErrorBaseBoardSensor);
        buffer.WriteInt(ErrorBrakeConstNo);
        buffer.WriteInt(ErrorBrakeConstYes);
        buffer.WriteInt(ErrorEmergencyStop);
        buffer.WriteInt(ErrorFacingObstacle);
        buffer.WriteInt(ErrorGateSensorBoth);
        buffer.WriteInt(ErrorGateSensorDown);
        buffer.WriteInt(ErrorGateSensorUp);
        buffer.WriteInt(ErrorMotorBroken);
        buffer.WriteInt(ErrorMotorOverHeat);
        buffer.WriteInt(ErrorCloseOverTime);
        buffer.WriteInt(ErrorOpenOverTime);
        buffer.WriteInt(ErrorNtpUnConnected);
        buffer.WriteULong(unix_time_stamp);
        buffer.WriteInt(packet_loss_rate);
        buffer.WriteInt(motor_output_momentum);
        buffer.WriteInt(motor_speed);
        buffer.WriteInt(motor_temperature);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        door_status = buffer.ReadByte();
        floor_status = buffer.ReadByte();
        errorcode = buffer.ReadByte();
        ErrorBaseBoardSensor = buffer.ReadInt();
        ErrorBrakeConstNo = buffer.ReadInt();
        ErrorBrakeConstYes = buffer.ReadInt();
        ErrorEmergencyStop = buffer.ReadInt();
        ErrorFacingObstacle = buffer.ReadInt();
        ErrorGateSensorBoth = buffer.ReadInt();
        ErrorGateSensorDown = buffer.ReadInt();
        ErrorGateSensorUp = buffer.ReadInt();
        ErrorMotorBroken = buffer.ReadInt();
        ErrorMotorOverHeat = buffer.ReadInt();
        ErrorCloseOverTime = buffer.ReadInt();
        ErrorOpenOverTime = buffer.ReadInt();
        ErrorNtpUnConnected = buffer.ReadInt();
        // unix_time_stamp is the only 8-byte field. It comes after the thirteen error ints, at
        // offset 3 + 52 = 55.
        unix_time_stamp = buffer.ReadULong();
        packet_loss_rate = buffer.ReadInt();
        motor_output_momentum = buffer.ReadInt();
        motor_speed = buffer.ReadInt();
        motor_temperature = buffer.ReadInt();
        return this;
    }

    /// <summary>
    /// 3 bytes + 13×4 + 8 + 4×4 = 3 + 52 + 8 + 16 = 79; the 76 covers everything after the first
    /// three bytes.
    /// </summary>
    public override int GetSize()
    {
        return 3 + 76;
    }
}
/// <summary>
/// 12 + 2 = 14 bytes. It is the item type of the SpeedPids list.
/// </summary>
[Description("速度环PID参数结构体-speed_mode_pid_t")]
public class S1BattleProto2022_SpeedModePid : S1ProtoBase
{
    [Description("比例")]
    public float kp;  // 比例
    [Description("积分")]
    public float ki;  // 积分
    [Description("微分")]
    public float kd;  // 微分
    [Description("最大输出值")]
    public ushort max_output;  // 最大输出值

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteFloat(kp);
        buffer.WriteFloat(ki);
        buffer.WriteFloat(kd);
        buffer.WriteUShort(max_output);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        kp = buffer.ReadFloat();
        ki = buffer.ReadFloat();
        kd = buffer.ReadFloat();
        max_output = buffer.ReadUShort();
        return this;
    }

    public override int GetSize()
    {
        return 14;
    }
}
/// <summary>
/// A per-module version entry: three id bytes, two fixed-width 32-byte strings, then two status
/// bytes.
/// </summary>
public class S1BattleProto2023ClientModuleVersionData : S1ProtoBase
{
    [Description("模块id")]
    public byte moudleID;
    [Description("模块类型")]
    public byte moudleType;  // 模块类型
    [Description("模块子类型")]
    public byte moudleSubType;  // 模块子类型
    [Description("模块最新版本号")]
    [Length("S1Common.Buff_Len_32")]
    public string newMoudleVersion;  // 模块最新版本号
    [Description("模块当前版本号")]
    [Length("S1Common.Buff_Len_32")]
    public string curMoudleVersion;  // 模块当前版本号
    [Description("模块当前状态 0：查询无果 1：已是最新 2：低于最新 3: 高于最新 4:服务器解析出错")]
    public byte versionState;  // 模块当前状态 0：查询无果 1：已是最新 2：低于最新 3: 高于最新 4:服务器解析出错
    [Description("是否重要模块")]
    public byte moudleIsImportant;  // 是否重要模块

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(moudleID);
        buffer.WriteByte(moudleType);
        buffer.WriteByte(moudleSubType);
        // The width 32 is passed to both WriteString and ReadString and counted as 32 in GetSize.
        // Both ends must use the same width for the later fields to line up.
        buffer.WriteString(newMoudleVersion, 32);
        buffer.WriteString(curMoudleVersion, 32);
        buffer.WriteByte(versionState);
        buffer.WriteByte(moudleIsImportant);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        moudleID = buffer.ReadByte();
        moudleType = buffer.ReadByte();
        moudleSubType = buffer.ReadByte();
        newMoudleVersion = buffer.ReadString(32);
        curMoudleVersion = buffer.ReadString(32);
        versionState = buffer.ReadByte();
        moudleIsImportant = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        // 3 + 32 + 32 + 1 + 1 = 69.
        return 69;
    }
}
/// <summary>
/// Carries a robot id, a module count and up to 24 version entries. Two counts are sent: moduleNum,
/// which is only copied, and moduleNumMax, which sets how many entries follow.
/// </summary>
public class S1BattleProto2023ClientModuleVersionState : S1ProtoBase
{
    public byte robotID;
    public byte moduleNum;
    public byte moduleNumMax = 24;  // 列表长度
    public List<S1BattleProto2023ClientModuleVersionData> ModuleVersion = new List<S1BattleProto2023ClientModuleVersionData>();

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(robotID);
        buffer.WriteByte(moduleNum);
        // This list count is a single byte, unlike the four-byte counts elsewhere. ModuleVersion
        // must hold at least moduleNumMax entries.
        buffer.WriteByte(moduleNumMax);
        for (int i = 0; i < moduleNumMax; i++)
        {
            ModuleVersion[i].Pack(buffer);
        }
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        robotID = buffer.ReadByte();
        moduleNum = buffer.ReadByte();
        // The count is read as one byte, so up to 255 entries of 69 bytes each may be read. Each
        // entry is built fresh and appended.
        moduleNumMax = buffer.ReadByte();
        for (int i = 0; i < moduleNumMax; i++)
        {
            var ModuleVersionItem = new S1BattleProto2023ClientModuleVersionData();
            ModuleVersion.Add((S1BattleProto2023ClientModuleVersionData)ModuleVersionItem.UnPack(header, buffer));
        }
        return this;
    }

    public override int GetSize()
    {
        // 3 + 24 × 69 = 1659, the size with all 24 entries.
        return 1659;
    }
}
/// <summary>
/// Four single bytes, so the packed length is 4.
/// </summary>
public class S1BattleProto2023ClientSNCodeData : S1ProtoBase
{
    [Description("模块id")]
    public byte moudleID;
    [Description("模块类型")]
    public byte moudleType;  // 模块类型
    [Description("模块子类型 装甲依靠 0 和 1 分辨是小还是大装甲, 射速通过 0 和 1 分辨 17还是 42射速")]
    public byte moudleSubType;  // 模块子类型 装甲依靠 0 和 1 分辨是小还是大装甲, 射速通过 0 和 1 分辨 17还是 42射速
    [Description("模块当前状态 0：非法 1：合法 ")]
    public byte SNState;  // 模块当前状态 0：非法 1：合法 

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(moudleID);
        buffer.WriteByte(moudleType);
        buffer.WriteByte(moudleSubType);
        buffer.WriteByte(SNState);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        moudleID = buffer.ReadByte();
        moudleType = buffer.ReadByte();
        moudleSubType = buffer.ReadByte();
        SNState = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 4;
    }
}
