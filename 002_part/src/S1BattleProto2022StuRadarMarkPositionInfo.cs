/*
 * Serializes radar-marked map coordinates as twenty-four two-byte values. There is an X and Y pair
 * for each of six robots (hero, engineer, infantry 3, infantry 4, aerial 6, sentry), then the same
 * six again under Friend-prefixed names. Unlike the other messages here, the body starts directly
 * with coordinates and has no command-id field of its own, so the first four bytes are HeroPosX
 * and HeroPosY. Pack and UnPack must keep the X-before-Y, robot-by-robot order.
 */
using System.ComponentModel;

[DescriptionAttribute("雷达站标点信息-S1BattleProto2022StuRadarMarkPositionInfo")]
public class S1BattleProto2022StuRadarMarkPositionInfo : S1ProtoBase
{
    /// <summary>
    /// Each axis is a ushort from 0 to 65535, copied to and from the buffer without scaling. Byte
    /// offsets by pair: hero 0–3, engineer 4–7, infantry 3 at 8–11, infantry 4 at 12–15, aerial
    /// 16–19, sentry 20–23.
    /// </summary>
    [DescriptionAttribute("英雄X坐标")]
    public ushort HeroPosX;

    [DescriptionAttribute("英雄Y坐标")]
    public ushort HeroPosY;

    [DescriptionAttribute("工程X坐标")]
    public ushort EngineerPosX;

    [DescriptionAttribute("工程Y坐标")]
    public ushort EngineerPosY;

    [DescriptionAttribute("3号步兵X坐标")]
    public ushort Infan3PosX;

    [DescriptionAttribute("3号步兵y坐标")]
    public ushort Infan3PosY;

    [DescriptionAttribute("4号步兵X坐标")]
    public ushort Infan4PosX;

    [DescriptionAttribute("4号步兵Y坐标")]
    public ushort Infan4PosY;

    [DescriptionAttribute("6号空中机器人X坐标")]
    public ushort UavPosX;

    [DescriptionAttribute("6号空中机器人y坐标")]
    public ushort UavPosY;

    [DescriptionAttribute("哨兵X坐标")]
    public ushort SentryPosX;

    [DescriptionAttribute("哨兵Y坐标")]
    public ushort SentryPosY;

    /// <summary>
    /// The twelve Friend-prefixed fields start at byte 24 in the same robot order; their
    /// descriptions repeat those of the first block, so only the prefix tells the two blocks apart.
    /// </summary>
    [DescriptionAttribute("英雄X坐标")]
    public ushort FriendHeroPosX;

    [DescriptionAttribute("英雄Y坐标")]
    public ushort FriendHeroPosY;

    [DescriptionAttribute("工程X坐标")]
    public ushort FriendEngineerPosX;

    [DescriptionAttribute("工程Y坐标")]
    public ushort FriendEngineerPosY;

    [DescriptionAttribute("3号步兵X坐标")]
    public ushort FriendInfan3PosX;

    [DescriptionAttribute("3号步兵y坐标")]
    public ushort FriendInfan3PosY;

    [DescriptionAttribute("4号步兵X坐标")]
    public ushort FriendInfan4PosX;

    [DescriptionAttribute("4号步兵Y坐标")]
    public ushort FriendInfan4PosY;

    [DescriptionAttribute("6号空中机器人X坐标")]
    public ushort FriendUavPosX;

    [DescriptionAttribute("6号空中机器人y坐标")]
    public ushort FriendUavPosY;

    [DescriptionAttribute("哨兵X坐标")]
    public ushort FriendSentryPosX;

    [DescriptionAttribute("哨兵Y坐标")]
    public ushort FriendSentryPosY;

    /// <summary>
    /// Writes the twelve unprefixed coordinates first and the twelve Friend ones after, each as X
    /// then Y.
    /// </summary>
    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteUShort(this.HeroPosX);
        buffer.WriteUShort(this.HeroPosY);
        buffer.WriteUShort(this.EngineerPosX);
        buffer.WriteUShort(this.EngineerPosY);
        buffer.WriteUShort(this.Infan3PosX);
        buffer.WriteUShort(this.Infan3PosY);
        buffer.WriteUShort(this.Infan4PosX);
        buffer.WriteUShort(this.Infan4PosY);
        buffer.WriteUShort(this.UavPosX);
        buffer.WriteUShort(this.UavPosY);
        buffer.WriteUShort(this.SentryPosX);
        buffer.WriteUShort(this.SentryPosY);
        buffer.WriteUShort(this.FriendHeroPosX);
        buffer.WriteUShort(this.FriendHeroPosY);
        buffer.WriteUShort(this.FriendEngineerPosX);
        buffer.WriteUShort(this.FriendEngineerPosY);
        buffer.WriteUShort(this.FriendInfan3PosX);
        buffer.WriteUShort(this.FriendInfan3PosY);
        buffer.WriteUShort(this.FriendInfan4PosX);
        buffer.WriteUShort(this.FriendInfan4PosY);
        buffer.WriteUShort(this.FriendUavPosX);
        buffer.WriteUShort(this.FriendUavPosY);
        buffer.WriteUShort(this.FriendSentryPosX);
        buffer.WriteUShort(this.FriendSentryPosY);
    }

    /// <summary>
    /// Reads the pairs back in the same order and returns this instance; the header is not used.
    /// </summary>
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
        this.HeroPosX = buffer.ReadUShort();
        this.HeroPosY = buffer.ReadUShort();
        this.EngineerPosX = buffer.ReadUShort();
        this.EngineerPosY = buffer.ReadUShort();
        this.Infan3PosX = buffer.ReadUShort();
        this.Infan3PosY = buffer.ReadUShort();
        this.Infan4PosX = buffer.ReadUShort();
        this.Infan4PosY = buffer.ReadUShort();
        this.UavPosX = buffer.ReadUShort();
        this.UavPosY = buffer.ReadUShort();
        this.SentryPosX = buffer.ReadUShort();
        this.SentryPosY = buffer.ReadUShort();
        this.FriendHeroPosX = buffer.ReadUShort();
        this.FriendHeroPosY = buffer.ReadUShort();
        this.FriendEngineerPosX = buffer.ReadUShort();
        this.FriendEngineerPosY = buffer.ReadUShort();
        this.FriendInfan3PosX = buffer.ReadUShort();
        this.FriendInfan3PosY = buffer.ReadUShort();
        this.FriendInfan4PosX = buffer.ReadUShort();
        this.FriendInfan4PosY = buffer.ReadUShort();
        this.FriendUavPosX = buffer.ReadUShort();
        this.FriendUavPosY = buffer.ReadUShort();
        this.FriendSentryPosX = buffer.ReadUShort();
        this.FriendSentryPosY = buffer.ReadUShort();
        return this;

    }

    /// <summary>
    /// 24 ushort fields × 2 bytes = 48; there is no cmd word to add.
    /// </summary>
    public override int GetSize()
    {
        return 48;
    }
    
}
