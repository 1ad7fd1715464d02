/// <summary>
/// Encodes a sync snapshot: an 8-byte uid, four 4-byte integers for client and robot connection
/// state, battery and signal quality, then a one-byte battle_mode, for 25 bytes. Its layout matches
/// the sync request message field for field.
/// </summary>
public class S1BattleProtoClientSyncNotify : S1ProtoBase
{
public ulong uid;
public int conn_client_state;
public int conn_robot_state;
public int battery;
public int signal_quality;
public byte battle_mode;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteULong(this.uid);
buffer.WriteInt(this.conn_client_state);
buffer.WriteInt(this.conn_robot_state);
buffer.WriteInt(this.battery);
buffer.WriteInt(this.signal_quality);
buffer.WriteByte(this.battle_mode);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.uid = buffer.ReadULong();
this.conn_client_state = buffer.ReadInt();
this.conn_robot_state = buffer.ReadInt();
this.battery = buffer.ReadInt();
this.signal_quality = buffer.ReadInt();
this.battle_mode = buffer.ReadByte();
return this;
}
public override int GetSize()
{
int size = 25;
return size;
}

}
