using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ClientVersion
{ //主版本号（1 字节）.次版本号（ 1 字节）.修订号（ 1
  //字节）. 编译版本号（ 1 字节）
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    public byte[] version;
}
