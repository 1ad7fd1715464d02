using UnityEngine;

public class TechCoreCommand
{
    public static int StartExchange = 1; //开始兑换
    public static int QuitExchange = 2; //退出兑换
    public static int ConfirmExchange = 3; //确认矿石数量兑换
    public static int ClearPoint = 4; //清理出料口
    public static int EmergencyStop = 5; //暂停机关
    public static int StopRecover = 6; //解除机关暂停状态
    public static int Reset = 7; //回收已有矿石
    public static int PushOre = 8; //送矿机构
}
