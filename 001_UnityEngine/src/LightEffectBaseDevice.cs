/*
 * Five packed light-effect records: three pair one device byte with a ushort game progress and a
 * uint pass time, seven bytes each; one holds a single ID byte; Device_LightEffect_Commond carries
 * device settings and two RGB values.
 */
using System;
using System.Runtime.InteropServices;
// 0x0083 
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct LightEffectBaseDevice
{
    public byte baseDevice;
    public UInt16 gameProgress;
    public UInt32 passtime;
}

// 0x0083 
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct LightEffectBlockHouse
{
    public byte blockHouseOnBridge;
    public UInt16 gameProgress;
    public UInt32 passtime;
}

// 0x0083 
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct LightEffectHeartBeat
{
    public byte id;
}

// 0x0083 
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct LightEffectRecoverPoint
{
    public byte recoverPoint;
    public UInt16 gameProgress;
    public UInt32 passtime;
}

/// <summary>
/// Device_LightEffect_Commond is 15 bytes: three single bytes and three uints, with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Device_LightEffect_Commond
{
    public byte device_id;
    public UInt32 device_color;
    public byte device_mode;
    public byte device_both;
    public UInt32 RedRgb;
    public UInt32 BlueRgb;
}
