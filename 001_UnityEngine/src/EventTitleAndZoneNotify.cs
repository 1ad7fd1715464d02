using System.Runtime.InteropServices;

// 事件标题 V1.6.0 
// 文档ID = 0x0321        比赛->客户端(alwaysOnline) 事件标题和分区名交互
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct EventTitleAndZoneNotify{
    public byte isLocalData;      // 是否是加载网络数据标志:  0:否 | 1:是
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] eventTitle;     // 事件标题:  V1.7.2修改为128
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] zoneName;       // 分区名:
};
