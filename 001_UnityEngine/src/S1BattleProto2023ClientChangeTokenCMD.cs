/// <summary>
/// Serializes a token change as a 2-byte len followed by newToken in a fixed 256-byte string field,
/// so GetSize always reports 258; len is sent as stored, not derived from the string.
/// </summary>
public class S1BattleProto2023ClientChangeTokenCMD : S1ProtoBase
{
public ushort len;
[Length("S1Common.Buff_Len_256")]
public string newToken;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteUShort(this.len);
buffer.WriteString(this.newToken,256);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.len = buffer.ReadUShort();
this.newToken = buffer.ReadString(256);
return this;
}
public override int GetSize()
{
int size = 258;
return size;
}

}
