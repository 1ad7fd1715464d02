/*
 * Broadcasts version query results for up to 24 clients or servers. Each entry holds an ID, two
 * version strings sent at a fixed width of 32 and a result byte. The outer message always sends
 * every slot, with dataNum given as the count of meaningful ones, and its constructor pre-creates
 * the slots so UnPack can fill them in place instead of appending.
 */
using System.Collections.Generic;
using System.ComponentModel;

[Description("赛事引擎版本查询子结构：单个客户端/服务器版本信息")]
public class S1BattleProto2024EngineVersionData : S1ProtoBase
{
    [Description("客户端/服务器ID，服务器固定为80")]
    public byte clientID;
    
    [Description("当前版本号")]
    public string curVersion = "";
    
    [Description("网上最新版本号")]
    public string latestVersion = "";
    
   [Description("查询结果: 0查询无果 1已是最新 2低于最新 3高于最新 4服务器解析出错")]
    public byte versionState;

    #region 实现

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(clientID);
        buffer.WriteString(curVersion, 32);
        buffer.WriteString(latestVersion, 32);
        buffer.WriteByte(versionState);
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        clientID = buffer.ReadByte();
        curVersion = buffer.ReadString(32);
        latestVersion = buffer.ReadString(32);
        versionState = buffer.ReadByte();

        return this;
    }

    public override int GetSize()
    {
        // 1 + 32 + 32 + 1 = 66.
        return 66;
    }

    #endregion
}

[Description("赛事引擎整体版本查询结果广播协议")]
public class S1BattleProto2024EngineVersionState : S1ProtoBase
{
    [Description("实际有效数据条数")]
    public byte dataNum;
    [Description("最大数据条数，固定为24")]
    public byte dataNumMax = 24; 
    
    [Description("版本数据列表")]
    public List<S1BattleProto2024EngineVersionData> VersionData = new List<S1BattleProto2024EngineVersionData>();

    public S1BattleProto2024EngineVersionState()
    {
        // Creates all 24 slots up front, so Pack can index them without the caller adding entries.
        for (int i = 0; i < dataNumMax; ++i)
        {
            VersionData.Add(new S1BattleProto2024EngineVersionData());
        }
    }
    #region 实现

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteByte(dataNum);
        buffer.WriteByte(dataNumMax);
        // Loops over dataNumMax rather than dataNum, so unused slots go out too and the size stays
        // fixed.
        for (int i = 0; i < dataNumMax; ++i)
        {
            VersionData[i].Pack(buffer);
        }
    }

    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        dataNum = buffer.ReadByte();
        // dataNumMax is taken from the wire, and the loop indexes the pre-built list. A value
        // above 24 runs past the list and throws.
        dataNumMax = buffer.ReadByte();
        for (int i = 0; i < dataNumMax; ++i)
        {
            // Fills the existing entry in place, so UnPack's return value is not needed here.
            VersionData[i].UnPack(header, buffer);
        }
        return this;
    }

    public override int GetSize()
    {
        // 2 + 24 × 66 = 1586.
        return 1586;
    }
    #endregion
    
}
