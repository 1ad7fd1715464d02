/// <summary>
/// Wraps a one-byte clientID followed by a nested module-version record; both methods handle the id
/// first, then hand the buffer to the record, which UnPack fills in place, and GetSize reports a
/// fixed 70 bytes.
/// </summary>
public class S1BattleProto2025ClientRCVersion : S1ProtoBase
{
public byte clientID;
public S1BattleProto2023ClientModuleVersionData version= new S1BattleProto2023ClientModuleVersionData();
public override void Pack(ByteBuffer buffer)
{
buffer.WriteByte(this.clientID);
this.version.Pack(buffer);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.clientID = buffer.ReadByte();
this.version.UnPack(header, buffer);
return this;
}
public override int GetSize()
{
int size = 70;
return size;
}

}
