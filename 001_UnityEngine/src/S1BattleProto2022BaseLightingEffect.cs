/*
 * Defines fixed-layout binary messages for the base lighting colour, the base shell and its three
 * motors, a robot configuration table, and several test, self-check and armor-hit frames, each
 * derived from S1ProtoBase. Every class writes its fields in declaration order in Pack, reads them
 * back in the same order in UnPack, and reports its encoded byte count from GetSize, so the three
 * methods must change together. The configuration table nests module counts, damage values, game
 * limits and armor parameters, and hands the same buffer to each block's own Pack or UnPack in a
 * fixed order. Variable-length parts go out as a 4-byte signed count followed by that many
 * entries, and GetSize adds these lengths up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UnityEngine;


/// <summary>
/// The colour travels as one unsigned 32-bit value, so the frame has a fixed length and GetSize
/// returns the constant 4.
/// </summary>
public class S1BattleProto2022BaseLightingEffect:S1ProtoBase         //基地彩灯状态
{
        public UInt32            LightColor;

        public override void Pack(ByteBuffer buffer)
        {
            buffer.WriteUInt(LightColor);

        }

        /// <summary>
        /// The header argument is not consulted; the value is read from the buffer's current
        /// position and the same instance is returned, matching how the other classes chain UnPack.
        /// </summary>
        public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
        {
            LightColor = buffer.ReadUInt();

            return this;
        }

        public override int GetSize()
        {
            return 4;
        }
}

/// <summary>
/// Twelve one-byte fields: the overall shell state, then a fault flag, a stall flag and an online
/// flag for each of three motors in turn, then two reserved bytes.
/// </summary>
[Description("基地外壳状态(上行)-BaseShellStatus")]
public class S1BattleProto2022BaseShellStatus:S1ProtoBase
{

    [Description("0:闭合状态  1:正在展开 2.正在闭合 3.展开状态")] 
    public byte BaseStatus;
    [Description("一号电机状态; 0:正常  1：不正常")]
    public byte BaseMotoOneStatus;
    [Description("0:堵转  1：不堵转")]
    public byte BaseMotoOneBlockStatus;
    [Description("在线 1.不在线")]
    public byte BaseMotoOneOnlineStatus;
    [Description("二号电机状态; 0:正常  1：不正常")]
    public byte BaseMotoTwoStatus;
    [Description("0:堵转  1：不堵转")]
    public byte BaseMotoTwoBlockStatus;
    [Description("在线 1.不在线")]
    public byte BaseMotoTwoOnlineStatus;
    [Description("三号电机状态； 0:正常  1：不正常")]
    public byte BaseMotoThreeStatus;
    [Description("0:堵转  1：不堵转")]
    public byte BaseMotoThreeBlockStatus;
    [Description("在线 1.不在线")]
    public byte BaseMotoThreeOnlineStatus;

    /// <summary>
    /// The reserved bytes are still written and read, which keeps the frame at the 12 bytes GetSize
    /// reports; dropping them from only one side would shift every later read by the other party.
    /// </summary>
    public byte Reserved0;
    public byte Reserved2;

    /// <summary>
    /// The order of these writes is the wire layout and must match UnPack byte for byte.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(BaseStatus);
        buffer.WriteByte(BaseMotoOneStatus);
        buffer.WriteByte(BaseMotoOneBlockStatus);
        buffer.WriteByte(BaseMotoOneOnlineStatus);
        buffer.WriteByte(BaseMotoTwoStatus);
        buffer.WriteByte(BaseMotoTwoBlockStatus);
        buffer.WriteByte(BaseMotoTwoOnlineStatus);
        buffer.WriteByte(BaseMotoThreeStatus);
        buffer.WriteByte(BaseMotoThreeBlockStatus);
        buffer.WriteByte(BaseMotoThreeOnlineStatus);
        buffer.WriteByte(Reserved0);
        buffer.WriteByte(Reserved2);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        BaseStatus = buffer.ReadByte();
       BaseMotoOneStatus = buffer.ReadByte();
       BaseMotoOneBlockStatus = buffer.ReadByte();
       BaseMotoOneOnlineStatus = buffer.ReadByte();
       BaseMotoTwoStatus = buffer.ReadByte();
       BaseMotoTwoBlockStatus = buffer.ReadByte();
       BaseMotoTwoOnlineStatus = buffer.ReadByte();
       BaseMotoThreeStatus = buffer.ReadByte();
       BaseMotoThreeBlockStatus = buffer.ReadByte();
       BaseMotoThreeOnlineStatus = buffer.ReadByte();
       Reserved0 = buffer.ReadByte();
        Reserved2 = buffer.ReadByte();
        return this;
    }

    public override int GetSize()
    {
        return 12;
    }
}

/// <summary>
/// Robot configuration table: a 4-byte magic value, a version byte and a colour byte, then four
/// nested blocks in a fixed order.
/// </summary>
public class S1BattleProto2022ConfigTabAck:S1ProtoBase
{
    public UInt32  Magic;
    public byte   RobotConfigVersion;
    public byte  Color;
    public S1BattleProto2022ModuleNum ModuleNum;
    public S1BattleProto2022HealthCalc HealthCalc;
    public S1BattleProto2022GameLimit GameLimit;
    public S1BattleProtot2022RobotArmorCfgData ArmorData;

    /// <summary>
    /// The four nested blocks must be assigned before Pack or GetSize runs; UnPack creates them on
    /// the receiving side, but a sender has to set them itself or the member calls throw
    /// NullReferenceException.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUInt(Magic);
        buffer.WriteByte(RobotConfigVersion);
        buffer.WriteByte(Color);
        ModuleNum.Pack(buffer);
        HealthCalc.Pack(buffer);
        GameLimit.Pack(buffer);
        ArmorData.Pack(buffer);
    }

    /// <summary>
    /// Each nested block is created fresh and consumes its share of the same buffer, so the
    /// sequence ModuleNum, HealthCalc, GameLimit, ArmorData must match Pack exactly; null is passed
    /// as the header because none of the nested UnPack methods read it.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        Magic = buffer.ReadUInt();
        RobotConfigVersion = buffer.ReadByte();
        Color = buffer.ReadByte();
        ModuleNum  = new S1BattleProto2022ModuleNum();
        ModuleNum.UnPack(null,buffer);
       HealthCalc = new S1BattleProto2022HealthCalc();
        HealthCalc.UnPack(null, buffer);
        GameLimit = new S1BattleProto2022GameLimit();
        GameLimit.UnPack(null, buffer);
        ArmorData = new S1BattleProtot2022RobotArmorCfgData();
        ArmorData.UnPack(null, buffer);
        return this;
    }

    /// <summary>
    /// Worked size with default counts and fully populated lists: 6 fixed bytes + 29 for ModuleNum
    /// + 10 for HealthCalc + 237 for GameLimit + 124 for ten armor items = 406 bytes.
    /// </summary>
    public override int GetSize()
    {
        return 4+1+1+ModuleNum.GetSize()+ HealthCalc.GetSize()+ GameLimit.GetSize()+ ArmorData.GetSize();
    }
}

/// <summary>
/// Per-type module counts with a paired ...Imp byte for each, then capacitor and three extension
/// slots with their pairs, a spare byte and the laser detector pair; every field is a single byte.
/// </summary>
public class S1BattleProto2022ModuleNum:S1ProtoBase
{
    public byte SmallStrikeNum;
    public byte BigStrikeNum;
    public byte LightBarNUm;
    public byte PowerNum;
    public byte SmallShootNum;
    public byte BigShootNum;
    public byte CameraNum;
    public byte RfidNum;
    public byte UwbNum;

    public byte SmallArmorImp;
    public byte BigArmorImp;
    public byte LightBrdImp;
    public byte PowerBrdImp;
    public byte SmallShotImp;
    public byte BigShotImp;
    public byte CameraImp;
    public byte RfidImp;
    public byte UwbImp;

    public byte CapNum;
    public byte CapImp;
    public byte ExtTypeANum;
    public byte ExtTypeAImp;
    public byte ExtTypeBNum;
    public byte ExtTypeBImp;
    public byte ExtTypeCNum;
    public byte ExtTypeCImp;
    /// <summary>
    /// Res is the 27th byte; everything from SmallStrikeNum down to here makes up the 27 in
    /// GetSize.
    /// </summary>
    public byte Res;

    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public byte LaserDetNum;
    public byte LaserDetImp;
    /// <summary>
    /// Writes run in declaration order, so moving a field declaration without moving its WriteByte
    /// and ReadByte calls changes nothing on the wire.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(SmallStrikeNum);
        buffer.WriteByte(BigStrikeNum);
        buffer.WriteByte(LightBarNUm);
        buffer.WriteByte(PowerNum);
        buffer.WriteByte(SmallShootNum);
        buffer.WriteByte(BigShootNum);
        buffer.WriteByte(CameraNum);
        buffer.WriteByte(RfidNum);
        buffer.WriteByte(UwbNum);


        buffer.WriteByte(SmallArmorImp);
        buffer.WriteByte(BigArmorImp);
        buffer.WriteByte(LightBrdImp);
        buffer.WriteByte(PowerBrdImp);
        buffer.WriteByte(SmallShotImp);
        buffer.WriteByte(BigShotImp);
        buffer.WriteByte(CameraImp);
        buffer.WriteByte(RfidImp);
        buffer.WriteByte(UwbImp);

        buffer.WriteByte(CapNum);
        buffer.WriteByte(CapImp);
        buffer.WriteByte(ExtTypeANum);
        buffer.WriteByte(ExtTypeAImp);
        buffer.WriteByte(ExtTypeBNum);
        buffer.WriteByte(ExtTypeBImp);
        buffer.WriteByte(ExtTypeCNum);
        buffer.WriteByte(ExtTypeCImp);
        buffer.WriteByte(Res);


        buffer.WriteByte(LaserDetNum);
        buffer.WriteByte(LaserDetImp);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        SmallStrikeNum = buffer.ReadByte();
         BigStrikeNum = buffer.ReadByte();
         LightBarNUm = buffer.ReadByte();
         PowerNum = buffer.ReadByte();
         SmallShootNum = buffer.ReadByte();
         BigShootNum = buffer.ReadByte();
         CameraNum = buffer.ReadByte();
         RfidNum = buffer.ReadByte();
         UwbNum = buffer.ReadByte();


         SmallArmorImp = buffer.ReadByte();
         BigArmorImp = buffer.ReadByte();
         LightBrdImp = buffer.ReadByte();
         PowerBrdImp = buffer.ReadByte();
         SmallShotImp = buffer.ReadByte();
         BigShotImp = buffer.ReadByte();
         CameraImp = buffer.ReadByte();
         RfidImp = buffer.ReadByte();
         UwbImp = buffer.ReadByte();

         CapNum = buffer.ReadByte();
         CapImp = buffer.ReadByte();
         ExtTypeANum = buffer.ReadByte();
         ExtTypeAImp = buffer.ReadByte();
         ExtTypeBNum = buffer.ReadByte();
         ExtTypeBImp = buffer.ReadByte();
         ExtTypeCNum = buffer.ReadByte();
         ExtTypeCImp = buffer.ReadByte();
         Res = buffer.ReadByte();

        LaserDetNum = buffer.ReadByte();
        LaserDetImp = buffer.ReadByte();
        return this;
    }

    /// <summary>
    /// 27 bytes for the counts, paired bytes, extension slots and Res, plus 2 for LaserDetNum and
    /// LaserDetImp.
    /// </summary>
    public override int GetSize()
    {
        return 27 + 2;
    }
}

/// <summary>
/// Five unsigned 16-bit values written in declaration order, giving the fixed 10 bytes that GetSize
/// returns.
/// </summary>
public class S1BattleProto2022HealthCalc:S1ProtoBase                        //比赛伤害测算表 S1BattleProto2022HealthCalc
{
    public UInt16 HealthPointStart               ; //角色起始生命值    2
     public UInt16  HealthPointFull                ; //角色生命值上限    2

     public UInt16  BulletHurt                     ; //17枪伤害，通过成绩系统生成所有角色伤害测算表，模块端只需解析成功成绩系统下发裁判数据状态，并且收到此帧数据，立即采用。
     public UInt16  GolfHurt                       ; //42枪伤害
     public UInt16  ImpactHurt                     ; //撞击伤害，撞击小于约定值不产生伤害

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(HealthPointStart);
        buffer.WriteUShort(HealthPointFull);

        buffer.WriteUShort(BulletHurt);
        buffer.WriteUShort(GolfHurt);
        buffer.WriteUShort(ImpactHurt);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        HealthPointStart = buffer.ReadUShort();
        HealthPointFull = buffer.ReadUShort();

        BulletHurt = buffer.ReadUShort();
        GolfHurt = buffer.ReadUShort();
        ImpactHurt = buffer.ReadUShort();

        return this;
    }

    public override int GetSize()
    {
        return 10;
    }

}
/// <summary>
/// Four 16-bit power settings followed by four variable sections, each encoded as a 4-byte signed
/// count and then that many entries: the power damage table bytes, shooter limits, heat limits and
/// shooter frequency limits.
/// </summary>
public class S1BattleProto2022GameLimit:S1ProtoBase           //S1BattleProto2022GameLimit
{
    public UInt16 PowerThreshold                 ;     //功率阈值 W
    public UInt16   PowerBuffer1                 ;     //机器人一级功防配置 瓦特J
    public      UInt16 PowerBuffer2              ;     //机器人二级功防配置 瓦特J
    public UInt16        PowerMaxhurt            ;     //功率超限后的伤害血量
    /// <summary>
    /// The count fields start at 12, 3, 3 and 3, but UnPack replaces each with the value read from
    /// the buffer, so after decoding they describe the received data rather than these defaults.
    /// </summary>
    public int PowerHurtTabCount = 12                    ;  //5000,        5000/60   表示0  20000 0表示无伤害，5表示最高伤害，20000表示功率最值
    /// <summary>
    /// Lists start empty: a sender must fill each one to at least its count before Pack, and
    /// decoding needs a fresh instance because UnPack appends rather than replaces.
    /// </summary>
    public List<Byte> PowerHurtTabs = new List<byte>();
    public int  ShooterLimitsCount = 3                        ;//弹频阈值数量，最多3个
    public List<S1BattleProto2022ShooterLimit> ShooterLimits = new List<S1BattleProto2022ShooterLimit>();
    public int  HeatLimitsCount = 3                             ;//热量阈值数量
    public List<S1BattleProto2022HeatLimit> HeatLimits = new List<S1BattleProto2022HeatLimit>();
    public int ShooterFreqLimitCount = 3;
    public List< S1BattleProto2022ShooterFreqLimit> FreqLimits = new List<S1BattleProto2022ShooterFreqLimit>();

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(PowerThreshold);
        buffer.WriteUShort(PowerBuffer1);
        buffer.WriteUShort(PowerBuffer2);
        buffer.WriteUShort(PowerMaxhurt);

        // The count field is written, not the list length, so entries past the count are not sent,
        // and a list shorter than the count makes the indexer throw ArgumentOutOfRangeException.
        buffer.WriteInt(PowerHurtTabCount);
        for (int i = 0; i < PowerHurtTabCount; i++)
        {
            buffer.WriteByte(PowerHurtTabs[i]);
        }


        buffer.WriteInt(ShooterLimitsCount);
        for (int i = 0; i < ShooterLimitsCount; i++)
        {
            ShooterLimits[i].Pack(buffer);
        }

        buffer.WriteInt(HeatLimitsCount);
        for (int i = 0; i < HeatLimitsCount; i++)
        {
            HeatLimits[i].Pack(buffer);
        }


        buffer.WriteInt(ShooterFreqLimitCount);
        for (int i = 0; i < ShooterFreqLimitCount; i++)
        {
            FreqLimits[i].Pack(buffer);
        }

    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        PowerThreshold = buffer.ReadUShort();
        PowerBuffer1 = buffer.ReadUShort();
        PowerBuffer2 = buffer.ReadUShort();
        PowerMaxhurt = buffer.ReadUShort();

        // A zero or negative count leaves the loop body unrun and the list empty, and the next
        // section is then read straight from the following bytes.
        PowerHurtTabCount = buffer.ReadInt();
        for (int i = 0; i < PowerHurtTabCount; i++)
        {
            PowerHurtTabs.Add(buffer.ReadByte());
        }


        // Each nested item is decoded by its own UnPack, which reads its own inner count, so the
        // bytes each item takes vary with its table length.
        ShooterLimitsCount = buffer.ReadInt();
        for (int i = 0; i < ShooterLimitsCount; i++)
        {
            S1BattleProto2022ShooterLimit Item=new S1BattleProto2022ShooterLimit();
            ShooterLimits.Add((S1BattleProto2022ShooterLimit)Item.UnPack(null,buffer));
        }


        HeatLimitsCount = buffer.ReadInt();
        for (int i = 0; i < HeatLimitsCount; i++)
        {
            S1BattleProto2022HeatLimit Item=new S1BattleProto2022HeatLimit();
            HeatLimits.Add((S1BattleProto2022HeatLimit)Item.UnPack(null,buffer));
        }




        ShooterFreqLimitCount = buffer.ReadInt();
        for (int i = 0; i < ShooterFreqLimitCount; i++)
        {
            S1BattleProto2022ShooterFreqLimit Item=new S1BattleProto2022ShooterFreqLimit();
            FreqLimits.Add((S1BattleProto2022ShooterFreqLimit)Item.UnPack(null,buffer));
        }


        return this;
    }

    public override int GetSize()
    {
        // 8 bytes of power settings, then 4 for every count field; the power table adds its count,
        // while the three nested sections sum their items' own sizes. With defaults and full
        // lists: 8+4+12+4+3×22+4+3×23+4+3×22 = 237.
        return   8 + 4 + PowerHurtTabCount + 4 + ShooterLimits.Sum(item => item.GetSize()) + 4 + HeatLimits.Sum(item => item.GetSize())+4+FreqLimits.Sum(item=>item.GetSize());
    }

}
/// <summary>
/// A float threshold, a 16-bit damage value and a counted byte table; with the default 12 entries
/// it takes 22 bytes.
/// </summary>
public class S1BattleProto2022ShooterLimit:S1ProtoBase//S1BattleProto2022ShooterLimit
{

    public float ShooterSpdThreshold                 ;      //弹速平方阈值   float
    public UInt16 ShooterSpdMaxHurt                 ;      //弹速超限伤害值
    public int ShooterSqdHurtTabCount = 12;

    public List<byte> ShooterSqdHurtTab = new List<byte>();


    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteFloat(ShooterSpdThreshold);
        buffer.WriteUShort(ShooterSpdMaxHurt);
        buffer.WriteInt(ShooterSqdHurtTabCount);
        for (int i=0;i< ShooterSqdHurtTabCount; i++)
        {
            buffer.WriteByte(ShooterSqdHurtTab[i]);
        }

    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ShooterSpdThreshold = buffer.ReadFloat();
        ShooterSpdMaxHurt = buffer.ReadUShort();
        // The table length comes from the buffer, so the bytes read here follow the sender's
        // count, not the default of 12.
        ShooterSqdHurtTabCount = buffer.ReadInt();
        for (int i=0;i< ShooterSqdHurtTabCount; i++)
        {
            ShooterSqdHurtTab.Add(buffer.ReadByte());
        }


        return this;
    }

    public override int GetSize()
    {
        // 4-byte float + 2-byte damage + 4-byte count = 10, plus one byte per table entry as given
        // by the count field.
        return 10+ ShooterSqdHurtTabCount;
    }

}
/// <summary>
/// Unlike the other limit entries, two cooling fields follow the table, so where they sit depends
/// on the table length just read.
/// </summary>
public class S1BattleProto2022HeatLimit:S1ProtoBase//S1BattleProto2022HeatLimit
{

    public UInt16 HeatSpdThreshold                 ;      //热量上限阈值
    public UInt16 HeatSpdMaxHurt                 ;      //热量超限伤害值
    public int HeatHurtTabCount = 12;

    public List<byte> HeatHurtTab = new List<byte>();
    public byte HeatCdFreq;
    public UInt16 HeatCdStep;

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(HeatSpdThreshold);
        buffer.WriteUShort(HeatSpdMaxHurt);
        buffer.WriteInt(HeatHurtTabCount);
        for (int i=0;i< HeatHurtTabCount; i++)
        {
            buffer.WriteByte(HeatHurtTab[i]);
        }

        buffer.WriteByte(HeatCdFreq);
        buffer.WriteUShort(HeatCdStep);
    }


    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        HeatSpdThreshold = buffer.ReadUShort();
        HeatSpdMaxHurt = buffer.ReadUShort();
        HeatHurtTabCount = buffer.ReadInt();
        for (int i=0;i< HeatHurtTabCount; i++)
        {
            HeatHurtTab.Add(buffer.ReadByte());
        }

        // These two reads must stay after the table loop; reading them earlier would take table
        // bytes as cooling values.
        HeatCdFreq = buffer.ReadByte();
        HeatCdStep=buffer.ReadUShort();

        return this;
    }

    public override int GetSize()
    {
        // 2+2+4 before the table, then the table, then 1 byte for HeatCdFreq and 2 for HeatCdStep;
        // with 12 entries that is 8+12+3 = 23.
        return 8+HeatHurtTabCount+1+2;
    }

}

/// <summary>
/// Same layout as the shooter limit: a float threshold, a 16-bit damage value and a counted byte
/// table.
/// </summary>
public class S1BattleProto2022ShooterFreqLimit:S1ProtoBase//S1BattleProto2022ShooterFreqLimit
{

    public float ShooterFreqThreshold                 ;      //弹频上限阈值
    public UInt16 ShooterFreqMaxHurt                 ;      //弹频超限伤害值
    public int ShooterFreqHurtTabCount = 12;

    public List<byte> ShooterFreqHurtTab = new List<byte>();




    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteFloat(ShooterFreqThreshold);
        buffer.WriteUShort(ShooterFreqMaxHurt);
        buffer.WriteInt(ShooterFreqHurtTabCount);
        for (int i=0;i< ShooterFreqHurtTabCount; i++)
        {
            buffer.WriteByte(ShooterFreqHurtTab[i]);
        }

    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ShooterFreqThreshold = buffer.ReadFloat();
        ShooterFreqMaxHurt = buffer.ReadUShort();
        ShooterFreqHurtTabCount = buffer.ReadInt();
        for (int i=0;i< ShooterFreqHurtTabCount; i++)
        {
            ShooterFreqHurtTab.Add(buffer.ReadByte());
        }


        return this;
    }

    public override int GetSize()
    {
        // 10 fixed bytes plus the table, so 22 with the default 12 entries.
        return 10+ ShooterFreqHurtTabCount;
    }

}
/// <summary>
/// A 4-byte count followed by that many 12-byte armor parameter items; ten items make 4 + 120 = 124
/// bytes.
/// </summary>
public class S1BattleProtot2022RobotArmorCfgData:S1ProtoBase                //performance_config_data
{

    public int  ArmorParaDataCount = 10                   ; //属性表数量
    public List <S1BattleProto2022ArmorParaConfigItem> ArmorParaDatas=new List<S1BattleProto2022ArmorParaConfigItem>();
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(ArmorParaDataCount);
        for (int i = 0; i < ArmorParaDataCount; i++)
        {
            ArmorParaDatas[i].Pack(buffer);
        }

    }

    /// <summary>
    /// Items are appended, so the list has to be empty beforehand or earlier entries stay in front
    /// of the decoded ones.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        ArmorParaDataCount = buffer.ReadInt();
        for (int i=0;i< ArmorParaDataCount; i++)
        {
            S1BattleProto2022ArmorParaConfigItem Item=new S1BattleProto2022ArmorParaConfigItem();
            ArmorParaDatas.Add((S1BattleProto2022ArmorParaConfigItem)Item.UnPack(null,buffer));
        }
        return this;
    }

    public override int GetSize()
    {
        // The size comes from the items actually in the list, while Pack writes ArmorParaDataCount
        // items, so the two agree only when the list holds exactly that many.
        return   4 + ArmorParaDatas.Sum(item => item.GetSize());
    }

}
/// <summary>
/// Three 4-byte floats in declaration order, 12 bytes in total.
/// </summary>
public class S1BattleProto2022ArmorParaConfigItem:S1ProtoBase               //2022护甲类型参数配置
{
    public float TiggerPress                  ;   //触发按压阈值 N
    public float BulletMaxPress               ;   //机器人17枪在弹丸触发时受到的最大压力 N
    public float GolfMinPress                 ;       //机器人42毫米枪在弹丸触发时受到的最小压力 N

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteFloat(TiggerPress);
        buffer.WriteFloat(BulletMaxPress);
        buffer.WriteFloat(GolfMinPress);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        TiggerPress = buffer.ReadFloat();
        BulletMaxPress = buffer.ReadFloat();
        GolfMinPress = buffer.ReadFloat();


        return this;
    }

    public override int GetSize()
    {
        return 12;
    }

}

/// <summary>
/// A 16-bit operation code and a 16-bit argument, followed by a 32-bit robot identifier.
/// </summary>
public class S1BattleProto2022CONTROL_CMD_T:S1ProtoBase             //测试命令
{
    public UInt16 opt_code; /**< enum /defination/OPT_CODE */
    public UInt16 data; /**< extended data for control command */

    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public uint robotIdentifier;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(opt_code);
        buffer.WriteUShort(data);
        buffer.WriteUInt(robotIdentifier);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        opt_code = buffer.ReadUShort();
        data = buffer.ReadUShort();

        robotIdentifier = buffer.ReadUInt();
        return this;
    }

    public override int GetSize()
    {
        // 2 + 2 for opt_code and data, then 4 for robotIdentifier.
        return 4 + 4;
    }
}

/// <summary>
/// One reserved byte followed by a 4-byte signed type field, 5 bytes in total.
/// </summary>
public class S1BattleProto2022Energy2019AmorSelfCHeck:S1ProtoBase      //电控控制命令帧                              
{
    public byte nouse                                ; //1 保留
    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public int type;
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(nouse);
        buffer.WriteInt(type);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        nouse = buffer.ReadByte();

        type = buffer.ReadInt();
        return this;
    }

    public override int GetSize()
    {
        return 1 + 4;
    }
}


//电控控制命令帧                              
public class S1BattleProto2022Energy2019ArmorHitUpload: S1ProtoBase            //S1BattleProto2022Energy2019ArmorHitUpload
{
    public byte row                                  ; //被击打装甲板行号
    public byte armor_id                             ; //被击打装甲板号
    public UInt16 hit_type                           ;//击打类型  1：弹丸 2：撞击

    // Fields after here: read by the robot adapter (004), which uses a newer protocol; their order and widths are chosen.
    public int ring;
    public int light_effect;
    public int y;
    /// <summary>
    /// The three int fields follow the 16-bit hit type in declaration order, and UnPack reads them
    /// back in the same order.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(row);
        buffer.WriteByte(armor_id);
        buffer.WriteUShort(hit_type);
        buffer.WriteInt(ring);
        buffer.WriteInt(light_effect);
        buffer.WriteInt(y);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        row = buffer.ReadByte();
        armor_id = buffer.ReadByte();
        hit_type = buffer.ReadUShort();

        ring = buffer.ReadInt();
        light_effect = buffer.ReadInt();
        y = buffer.ReadInt();
        return this;
    }

    public override int GetSize()
    {
        // 4 bytes for row, armor_id and hit_type, plus 12 for ring, light_effect and y.
        return 4 + 12;
    }
}
