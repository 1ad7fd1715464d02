// The log window's messages to and from the server, laid out as the game's own
// (001_UnityEngine/src/Protocal.cs, KejiNetwork_Message.cs, ids from S0ProtoDef.cs).
using System;
using System.Runtime.InteropServices;

namespace RMServerLog
{
    public static class ProtoDef
    {
        public const int MAX_PROTOID = 600;

        private static Type[] typeArr;

        public static Type GetType(int id)
        {
            if (id >= 0 && id < MAX_PROTOID)
                return typeArr[id];
            return null;
        }

        private static int DefType(int id, Type type)
        {
            if (typeArr == null)
                typeArr = new Type[MAX_PROTOID];
            typeArr[id] = type;
            return id;
        }

        public static int LoginClientReq = DefType(101, typeof(ClientLoginReq));
        public static int LoginClientAck = DefType(102, typeof(ClientLoginAck));
        public static int ClientHeartBeat = DefType(119, typeof(ClientHeartBeatData));
        public static int ClientHeartBeatAck = DefType(120, typeof(ClientHeartBeatDataAck));
        public static int GameFinish = DefType(132, typeof(GameFinish));
        public static int ServerLogNotify = DefType(152, typeof(ServerLogNotify));
        public static int SchoolNameToLog = DefType(159, typeof(SchoolNameTolog));
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ProtoClientHeader
    {
        public byte prefix;
        public byte receiver_id;
        public byte sender_id;
        public UInt16 protoid;
        public UInt16 datalen;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ClientLoginReq
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] client_name;
        public uint client_version;
        public byte teamid;
        public byte user_id;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ClientLoginAck
    {
        public uint result;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ClientHeartBeatData
    {
        public byte clientid;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ClientHeartBeatDataAck
    {
        public byte clientid;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class GameFinish
    {
    }

    // The game's ServerLogNotify with the sending time (Unix milliseconds) the window shows, after the fields they share.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ServerLogNotify
    {
        public byte colorID;
        public const int size = 256;
        public float time;
        public int logType;
        public int subTypeId;
        public int logmode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = size)]
        public byte[] log;
        public long timestamp;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class SchoolNameTolog
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] schNameRed;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] schNameBlue;
    }

    public static class ProtoManager
    {
        public static int GetPCHeaderLen()
        {
            return Marshal.SizeOf(typeof(ProtoClientHeader));
        }

        public static byte[] StructToBytes(object obj)
        {
            int size = Marshal.SizeOf(obj);
            byte[] bytes = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(obj, ptr, false);
                Marshal.Copy(ptr, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return bytes;
        }

        // Reads a message of the given type from bytes[offset..]; a short body is padded with zeros.
        public static object BytesToStruct(byte[] bytes, int offset, int len, Type type)
        {
            int size = Marshal.SizeOf(type);
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(new byte[size], 0, ptr, size);
                Marshal.Copy(bytes, offset, ptr, Math.Min(size, len));
                return Marshal.PtrToStructure(ptr, type);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
    }
}
