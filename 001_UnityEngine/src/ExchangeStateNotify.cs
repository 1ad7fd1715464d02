/*
 * Six-byte packed record: an int team ID, then a fixed two-byte ID array.
 */
using System.Runtime.InteropServices;
using UnityEngine;

//0x0316 新版兑换站状态推送   30066
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ExchangeStateNotify
{
    public int teamID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public byte[] IDs;
}
