using System.Runtime.InteropServices;

/// <summary>
/// 赛事模式推送结构体
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct GameModeSync
{
    //赛事模式
    public int GameMode;
}
