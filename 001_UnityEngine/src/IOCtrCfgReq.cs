using System.Runtime.InteropServices;

/// <summary>
///  0x0105 
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct IOCtrCfgReq
{
    /// 无意义，默认为 0 
    public byte res;
}
