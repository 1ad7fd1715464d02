/*
 * Encodes a uid, a product_type and a device count, then per device an 8-byte id, a connection
 * byte and a priority byte, kept in three parallel lists indexed together.
 */
using System.Collections.Generic;

public class S1BattleProtoDeviceModuleNotify : S1ProtoBase
{
public ulong uid;
public ushort product_type;
public ushort all_device_count;
public List<ulong> all_device = new List<ulong>();
public List<byte> all_device_connection = new List<byte>();
public List<byte> all_device_prority = new List<byte>();
public override void Pack(ByteBuffer buffer)
{
int i = 0;
buffer.WriteULong(this.uid);
buffer.WriteUShort(this.product_type);
buffer.WriteUShort(this.all_device_count);
// All three lists must hold at least all_device_count entries, or indexing throws.
for (i = 0; i < this.all_device_count; i++)
{
buffer.WriteULong(this.all_device[i]);
buffer.WriteByte(this.all_device_connection[i]);
buffer.WriteByte(this.all_device_prority[i]);
}
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
int i = 0;
this.uid = buffer.ReadULong();
this.product_type = buffer.ReadUShort();
// UnPack uses the 16-bit count as read, so up to 65535 ten-byte rows are consumed, and rows are
// added to existing lists.
this.all_device_count = buffer.ReadUShort();
for (i = 0; i < this.all_device_count ; i++)
{
this.all_device.Add(buffer.ReadULong());
this.all_device_connection.Add(buffer.ReadByte());
this.all_device_prority.Add(buffer.ReadByte());
}
return this;
}
public override int GetSize()
{
int size = 12;
// 12 = 8-byte uid + two 2-byte fields; each device adds 8+1+1 = 10 bytes.
size = size + 10 * this.all_device_count;
return size;
}

}
