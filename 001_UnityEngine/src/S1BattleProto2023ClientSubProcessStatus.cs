/// <summary>
/// Carries ten single-byte fields for a client: an id, a daemon value, four restart counters and
/// four status values. Pack and UnPack handle them in the same fixed order, one byte each, with no
/// length checks, so GetSize is a constant 10. Adding, removing or reordering a field means
/// changing both methods and the size together, or reader and writer fall out of step.
/// </summary>
public class S1BattleProto2023ClientSubProcessStatus : S1ProtoBase
{
public byte clientid;
public byte daemon;
public byte RCRestartCount;
public byte RYRestartCount;
public byte VideoRestartCount;
public byte MarkerRestartCount;
public byte RCStatus;
public byte YCStatus;
public byte VideoStatus;
public byte MarkerStatus;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteByte(this.clientid);
buffer.WriteByte(this.daemon);
buffer.WriteByte(this.RCRestartCount);
buffer.WriteByte(this.RYRestartCount);
buffer.WriteByte(this.VideoRestartCount);
buffer.WriteByte(this.MarkerRestartCount);
buffer.WriteByte(this.RCStatus);
buffer.WriteByte(this.YCStatus);
buffer.WriteByte(this.VideoStatus);
buffer.WriteByte(this.MarkerStatus);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.clientid = buffer.ReadByte();
this.daemon = buffer.ReadByte();
this.RCRestartCount = buffer.ReadByte();
this.RYRestartCount = buffer.ReadByte();
this.VideoRestartCount = buffer.ReadByte();
this.MarkerRestartCount = buffer.ReadByte();
this.RCStatus = buffer.ReadByte();
this.YCStatus = buffer.ReadByte();
this.VideoStatus = buffer.ReadByte();
this.MarkerStatus = buffer.ReadByte();
return this;
}
public override int GetSize()
{
int size = 10;
return size;
}

}
