/*
 * Static helpers for clock readings, local network queries, port and file checks, byte splitting,
 * list shuffling, process termination, MD5 hex strings, a per-key rate check and clamped updates
 * to attribute arrays. The methods are independent of one another. sAutoIndexs is static state
 * shared by every AutoIncrementIndex caller and is used without a lock, while CSharpStr_to_LuaStr
 * serializes its calls on its own lock object. The two Attr methods expect a float array in which
 * each attribute's current value sits just before its maximum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class Common
{
	public enum PortType
	{
		TCP,
		UDP
	}

	private static object sLock_CSharpStr_to_LuaStr = new object();

	private static Dictionary<int, byte> sAutoIndexs = new Dictionary<int, byte>();

	/// <summary>
	/// A hash of 7 gives 5,000,000,007. A negative hash converts to a value near 2^64, and the
	/// unchecked addition wraps around.
	/// </summary>
	public static ulong BuildUID(object o)
	{
		return (ulong)o.GetHashCode() + 5000000000uL;
	}

	/// <summary>
	/// Any type other than 0 returns milliseconds.
	/// </summary>
	public static long GetCurrTimeStamp(int type = 0)
	{
		if (type == 0)
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}
		return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}

	public static string GetCurrDateTime()
	{
		DateTime now = DateTime.Now;
		return $"{now.Year:D4}-{now.Month:D2}-{now.Day:D2} {now.Hour:D2}:{now.Minute:D2}:{now.Second:D2}";
	}

	public static void _Trace(string str)
	{
	}

	public static string CSharpStr_to_LuaStr(string csharp_str)
	{
		lock (sLock_CSharpStr_to_LuaStr)
		{
			byte[] bytes = Encoding.GetEncoding("gb2312").GetBytes(csharp_str);
			return Convert.ToBase64String(bytes);
		}
	}

	/// <summary>
	/// Connecting lets the OS choose the outgoing interface, whose address is then read from the
	/// local endpoint. Any failure, including no network, returns the loopback string.
	/// </summary>
	public static string GetActiveIPv4Address()
	{
		try
		{
			using (TcpClient tcpClient = new TcpClient())
			{
				tcpClient.Connect("203.0.113.10", 443);
				IPEndPoint iPEndPoint = (IPEndPoint)tcpClient.Client.LocalEndPoint;
				return string.Format("{0}", iPEndPoint.Address);
			}
		}
		catch (Exception)
		{
			return "127.0.0.1";
		}
	}

	public static string GetAllIPv4Address(ref ArrayList List)
	{
		string text = "";
		IPAddress[] hostAddresses = Dns.GetHostAddresses(Dns.GetHostName());
		foreach (IPAddress iPAddress in hostAddresses)
		{
			if (iPAddress.AddressFamily == AddressFamily.InterNetwork)
			{
				if (List != null)
				{
					List.Add(iPAddress);
				}
				text = string.Concat(text, iPAddress, ",");
			}
		}
		return text;
	}

	/// <summary>
	/// Only listening endpoints are checked, so a port used only by an outgoing connection reports
	/// false.
	/// </summary>
	public static bool CheckPortInUse(int port, PortType type)
	{
		bool result = false;
		IPGlobalProperties iPGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
		IPEndPoint[] array = ((type != PortType.TCP) ? iPGlobalProperties.GetActiveUdpListeners() : iPGlobalProperties.GetActiveTcpListeners());
		foreach (IPEndPoint iPEndPoint in array)
		{
			if (iPEndPoint.Port == port)
			{
				result = true;
				break;
			}
		}
		array = null;
		iPGlobalProperties = null;
		return result;
	}

	/// <summary>
	/// The last piece holds the remainder: 10 bytes with len 4 give pieces of 4, 4 and 2.
	/// </summary>
	public static List<byte[]> splitByteArray(byte[] source, int len)
	{
		List<byte[]> list = new List<byte[]>();
		for (int i = 0; i < source.Length; i += len)
		{
			int num = len;
			int num2 = source.Length - i;
			if (num2 < len)
			{
				num = num2;
			}
			byte[] array = new byte[num];
			Buffer.BlockCopy(source, i, array, 0, num);
			list.Add(array);
		}
		return list;
	}

	/// <summary>
	/// Shuffles the given list in place by swapping each slot with a random slot at or after it,
	/// and returns the same list.
	/// </summary>
	public static List<T> ListRandomSort<T>(List<T> sources)
	{
		System.Random random = new System.Random();
		int num = 0;
		T value = default(T);
		for (int i = 0; i < sources.Count; i++)
		{
			num = random.Next(i, sources.Count);
			if (num != i)
			{
				value = sources[i];
				sources[i] = sources[num];
				sources[num] = value;
			}
		}
		return sources;
	}

	/// <summary>
	/// A per-key byte counter that never returns 0. The first call gives 1, and after 255 the byte
	/// wraps to 0 and is bumped to 1.
	/// </summary>
	public static byte AutoIncrementIndex(int key)
	{
		if (!sAutoIndexs.ContainsKey(key))
		{
			sAutoIndexs.Add(key, 0);
		}
		sAutoIndexs[key] += 1;
		if (sAutoIndexs[key] == 0)
		{
			sAutoIndexs[key] += 1;
		}
		return sAutoIndexs[key];
	}

	/// <summary>
	/// True only if the file exists and can be opened for writing with no sharing. The handle is
	/// closed at once.
	/// </summary>
	public static bool IsFileCanUse(string fileName)
	{
		bool flag = false;
		FileStream fileStream = null;
		try
		{
			flag = File.Exists(fileName);
			if (!flag)
			{
				return flag;
			}
			fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Write, FileShare.None);
			flag = true;
		}
		catch
		{
			flag = false;
		}
		finally
		{
			if (fileStream != null)
			{
				fileStream.Close();
			}
		}
		return flag;
	}

	public static void KillProcess(string processName)
	{
		Process[] processesByName = Process.GetProcessesByName(processName);
		foreach (Process process in processesByName)
		{
			try
			{
				process.Kill();
				process.WaitForExit();
			}
			catch (Win32Exception)
			{
			}
			catch (InvalidOperationException)
			{
			}
			finally
			{
				process.Dispose();
			}
		}
	}

	public static string BuildMD5String(string input)
	{
		MD5 mD = MD5.Create();
		byte[] bytes = Encoding.ASCII.GetBytes(input);
		byte[] array = mD.ComputeHash(bytes);
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < array.Length; i++)
		{
			stringBuilder.Append(array[i].ToString("X2"));
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Returns true when the same protoID last passed less than limit milliseconds ago, and stores
	/// the time only when a call passes. A new id starts at 0, so its first call passes. With limit
	/// 1000, a pass at t blocks a call at t+400, while a call at t+1200 passes and restarts the
	/// window.
	/// </summary>
	public static bool DDOSCheck(Dictionary<long, long> ddos, uint protoID, int limit = 1000)
	{
		if (!ddos.ContainsKey(protoID))
		{
			ddos[protoID] = 0L;
		}
		long currTimeStamp = GetCurrTimeStamp(1);
		if (currTimeStamp - ddos[protoID] < limit)
		{
			return true;
		}
		ddos[protoID] = currTimeStamp;
		return false;
	}

	/// <summary>
	/// attrs holds the current value at attrType and its maximum at attrType + 1. With haveLimit, a
	/// gain is cut so current stays at or below max, a loss is cut so current stays at or above 0,
	/// and the change actually applied is returned. With current 80 and max 100, val 30 applies 20.
	/// With current 30, val -50 applies -30.
	/// </summary>
	public static float Attr_AddVal(float val, enumAttr attrType, bool haveLimit, float[] attrs)
	{
		int num = (int)attrType;
		int num2 = (int)attrType + 1;
		if (val > 0f && haveLimit)
		{
			float num3 = attrs[num] + val;
			if (num3 > attrs[num2])
			{
				float num4 = num3 - attrs[num2];
				val -= num4;
			}
		}
		else if (val < 0f && haveLimit && val * -1f > attrs[num])
		{
			val = attrs[num] * -1f;
		}
		if (Math.Abs(val) < float.Epsilon)
		{
			return 0f;
		}
		attrs[num] += val;
		return val;
	}

	/// <summary>
	/// Here attrType indexes the maximum, and the current value sits at attrType - 1. A rise lifts
	/// max, and also current when addCurr is set. A drop lowers max no further than 0, and with
	/// addCurr the current value is then clamped to the new max: max 100, current 90 and val -20
	/// leave both at 80.
	/// </summary>
	public static bool Attr_AddMaxVal(float val, enumAttr attrType, bool addCurr, float[] attrs)
	{
		int num = (int)attrType;
		if (Math.Abs(val) < float.Epsilon)
		{
			return true;
		}
		if (val > 0f)
		{
			attrs[num] += val;
			if (addCurr)
			{
				attrs[num - 1] += val;
			}
		}
		else if (val < 0f)
		{
			val *= -1f;
			if (val > attrs[num])
			{
				val = attrs[num];
			}
			attrs[num] -= val;
		}
		if (addCurr && attrs[num - 1] > attrs[num])
		{
			attrs[num - 1] = attrs[num];
		}
		return true;
	}
}
