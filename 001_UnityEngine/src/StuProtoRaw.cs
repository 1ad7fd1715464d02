/*
 * Defines byte-packed, sequential classes for low-level frames: a frame header, a heartbeat, a
 * command with a fixed payload, sender and receiver id records, and byte constants for link type
 * and side.
 */
using System.Runtime.InteropServices;
using UnityEngine;

// 注释后缀一定以“- 注释”的格式
// 数据结构大小的修改会影响到协议帧的大小，进而导致解析问题。关注下面类型的大小

// 无符号数，结构体，协议的底层用到的数据结构

#region 学生通过电控

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class FrameHeader
{
	/// <summary>
	/// With Pack = 1 the header is exactly 5 bytes (1 + 2 + 1 + 1); padding would shift every later
	/// field.
	/// </summary>
	public byte sof;
	public ushort datalen;
	public byte seq;
	public byte crc8;
};

#endregion

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class HeartbeatWithStudentPC
{
	//该对象数据长度为1个字节，心跳包为0x0103.
	public byte cmdid;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class CommunicationByteData
{
	public ushort cmd;
	/// <summary>
	/// Marshalled inline as a fixed 128 bytes, so the class spans 130 bytes.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
	public byte[] data;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class Communication
{
	public ushort dataid;
	public ushort senderid;
	public ushort receiverid;
};

/// <summary>通信测试数据- cmdID=0x0202</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class CommunicationTest
{
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class CommunicationReport
{
	public byte sender; // 发送方的ID
	public byte receiver; // 接收方的ID
};


public class CommunicationType
{	//通讯类型
	public const byte Robot = 1;
	public const byte Client = 2;
	public const byte StudentPC = 3;
	//通讯阵营
	public const byte Red =	 1;
	/// <summary>
	/// Side values reuse the same numbers as link types (Red = Robot = 1), so the field decides the
	/// meaning.
	/// </summary>
	public const byte Blue = 2;
}
