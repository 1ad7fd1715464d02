/// <summary>
/// Serializes match-token info as a 2-byte tokenLen and curMatchToken in a fixed 256-byte string
/// field, giving a constant 258-byte size; tokenLen is written as stored, not computed.
/// </summary>
public class S1BattleProto2023ClientGameSystemInfoNotify : S1ProtoBase
{
public ushort tokenLen;
[Length("S1Common.Buff_Len_256")]
public string curMatchToken;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteUShort(this.tokenLen);
buffer.WriteString(this.curMatchToken,256);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.tokenLen = buffer.ReadUShort();
this.curMatchToken = buffer.ReadString(256);
return this;
}
public override int GetSize()
{
int size = 258;
return size;
}

}
