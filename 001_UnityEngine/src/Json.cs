/*
 * Packed request layouts. The first is three single bytes; the second is a byte, two fixed
 * 32-character strings and a byte.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;



[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct C2S_经济系统_Req_兑换子弹 {
	
	public byte clientid;
	
	public byte 兑换类型;
	
	public byte 兑换数量;
	
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct C2S_性能体系_Req_设置性能类型 {
	
	public byte robotid;
	
	/// <summary>
	/// ByValTStr keeps at most 31 characters plus a terminator; longer strings are truncated.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	public String 目标类型;
	
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	public String 性能类型;
	
	public byte 是否设置副武器;
	
}
