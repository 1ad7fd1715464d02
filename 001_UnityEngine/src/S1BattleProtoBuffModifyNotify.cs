/// <summary>
/// Serializes a buff-modify message with the same leading fields as the buff-added message plus an
/// update_progress byte before the 32-byte msg_params, 66 bytes in all. UnPack adds each field's
/// width to a running offset and reads the field only when header.dataLen reaches that offset, so
/// shorter payloads leave trailing fields unchanged. For example, dataLen 37 reads through
/// buff_left_time (8+8+4+4+1+4+4), while update_progress needs 38 and msg_params 70.
/// </summary>
public class S1BattleProtoBuffModifyNotify : S1ProtoBase
{
public ulong player_uid;
public ulong buff_uid;
public uint buff_tid;
public uint buff_level;
public byte buff_visible;
public float buff_max_time;
public float buff_left_time;
public byte update_progress;
public string msg_params;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteULong(this.player_uid);
buffer.WriteULong(this.buff_uid);
buffer.WriteUInt(this.buff_tid);
buffer.WriteUInt(this.buff_level);
buffer.WriteByte(this.buff_visible);
buffer.WriteFloat(this.buff_max_time);
buffer.WriteFloat(this.buff_left_time);
buffer.WriteByte(this.update_progress);
buffer.WriteString(this.msg_params,32);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
uint len = 0;
len = len +8;
if(header.dataLen >= len)this.player_uid = buffer.ReadULong();
len = len +8;
if(header.dataLen >= len)this.buff_uid = buffer.ReadULong();
len = len +4;
if(header.dataLen >= len)this.buff_tid = buffer.ReadUInt();
len = len +4;
if(header.dataLen >= len)this.buff_level = buffer.ReadUInt();
len = len +1;
if(header.dataLen >= len)this.buff_visible = buffer.ReadByte();
len = len +4;
if(header.dataLen >= len)this.buff_max_time = buffer.ReadFloat();
len = len +4;
if(header.dataLen >= len)this.buff_left_time = buffer.ReadFloat();
len = len +1;
if(header.dataLen >= len)this.update_progress = buffer.ReadByte();
len = len +32;
if(header.dataLen >= len)this.msg_params = buffer.ReadString(32);
return this;
}
public override int GetSize()
{
int size = 66;
return size;
}

}
