using System.Runtime.InteropServices;
/// <summary>
/// 异常类型
/// </summary>
public enum ExceptionType
{
    Server = 0,
    EnvDevice = 1,
    Mechanism = 2,
    Robot = 3
}

//提供异常ID给UI评估优先级排序
//提供异常等级给卡片（UIResolve里面也有）
//--------------异常数据----------//
/// <summary>
/// 异常信息
/// 
/// （1）把机器人异常、服务器异常、环境设备异常、机制设备异常统一进行ID排序
///（2）AI挑战赛不推送异常数据，机器人超过标准内容替换成敬请期待
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ExceptionCapData//-----------------------0x05F1  异常推送：30049
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
    public byte[] robotcapex;//V1.8.0修改为22
};
