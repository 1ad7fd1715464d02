using System.Runtime.InteropServices;
/// <summary>
/// 比赛进程结构体
/// 
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CurrentProgress
{
    //当前对应阶段
    public int curProgress;
    //是否暂停0No1Yes
    public byte isPaused;
}
