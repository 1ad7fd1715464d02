/*
 * Holds the module tag strings that callers pass to Debuger, which prints each one in brackets
 * before the message.
 */
using UnityEngine;

public class DebugLogEnum
{
    //模块枚举
    public DebugLogEnum() 
    {

    }
    public static string PLAYERSIDE = "PlayerSide";   //记分系统
    public static string JUDGE = "JUDGE";             //演示主体逻辑
    public static string OB = "OB";                   //解说
    public static string COMMON = "Common";           //通用
    public static string VIDEORECORD = "Record";      //视频录制
}
