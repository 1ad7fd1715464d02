/*
 * Packed two-int status record, eight bytes with no padding between fields.
 */
using System.Runtime.InteropServices;

// 上报状态 
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ClientStatusSync
{
    public int clientID;
    public int status;
}
