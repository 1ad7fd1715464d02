/*
 * Packed 144-byte block of twelve fixed 12-byte name buffers. Each of three environment devices
 * and three extension modules gets an English buffer and a Chinese one.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
public struct RobotDynamicUIStr
{
    /// <summary>
    /// These are raw byte arrays, not strings, so marshalling does no text decoding and does not
    /// look for a terminator. Every buffer must hold exactly 12 bytes when marshalled.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] envDeviceX_EnName;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] envDeviceX_ZhName;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] envDeviceY_EnName;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] envDeviceY_ZhName;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] envDeviceZ_EnName;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] envDeviceZ_ZhName;
    /// <summary>
    /// The extension module names begin at offset 72, after the six environment device buffers.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] extModuleA_EnName;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] extModuleA_ZhName;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] extModuleB_EnName;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] extModuleB_ZhName;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] extModuleC_EnName;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
    public byte[] extModuleC_ZhName;
}
