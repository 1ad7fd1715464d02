/// <summary>
/// 血量变化类型
/// </summary>
public enum HPCHANGE_REASON
{
    //攻击基地/前哨站伤害值
    ATTACK,

    //超速警告
    OVERSPEED,

    //超热量警告
    OVERCLOCK,

    //超底盘功率警告
    POWEROVERFLOW,

    //模块离线
    MODULEOFFLINE,

    //高速占据物资区
    DEC_AREA,

    //兑换站裁判判罚
    PUNISH,

    //子弹射出超出预估
    UVA_ILLEGAL,

    //RFID加血
    RFID_ADD_BLOOD,

    //裁判加血
    TEST,

    //符文
    RUNE,

    //加盟
    RECOVER,

    //后台服务器重置
    SERVERRESET,

    //一键处决
    SERVERKILL
}
