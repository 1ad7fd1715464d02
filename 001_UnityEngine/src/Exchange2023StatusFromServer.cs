/*
 * Integer state codes from the server for the exchange mechanism, from 0 to 10. Max is 11, one
 * past the last state.
 */
using UnityEngine;

public class Exchange2023StatusFromServer
{
    public static int Init = 0; //机关未初始化状态
    public static int ClearPoint = 1; //清理，推出矿石模式
    public static int GoClear = 2; //执行清理动作中
    public static int ExchangePoint = 3; //兑换，存储矿石模式
    public static int GoExchangePoint = 4; //执行存储动作中
    public static int ResetPoint = 5; //复位，保持原有动作状态
    public static int Resetting = 6; //复位中
    public static int Stop = 7; //暂停，保持原有动作状态
    public static int ResetedToOtherSide = 8; //己方空地，对方有矿石
    public static int ResetingToOtherSide = 9; //回收中，对方有矿石
    public static int Initing = 10; //	初始化中
    public static int Max = 11; //机关最大状态值，不要直接设置目标值为此状态
}
