// The two classes of 001's Protocal.cs the server uses, with the members it sets; Game does not build Protocal.cs yet: drop this file when it does.
public class ProtoClientHeader { public byte prefix, receiver_id, sender_id; public ushort protoid, datalen; }

public class ServerLogNotify { public byte colorID; public float time; public int logType, subTypeId, logmode; public byte[] log; }
