/*
 * Encodes a uid, a product_type and a count, then that many 8-byte connected device ids.
 */
using System.Collections.Generic;

public class S1BattleProtoDeviceModuleReq : S1ProtoBase
{
public ulong uid;
public ushort product_type;
public ushort connected_device_count;
public List<ulong> connected_device = new List<ulong>();
public override void Pack(ByteBuffer buffer)
{
int i = 0;
buffer.WriteULong(this.uid);
buffer.WriteUShort(this.product_type);
buffer.WriteUShort(this.connected_device_count);
// connected_device must hold at least connected_device_count ids, or indexing throws.
for (i = 0; i < this.connected_device_count; i++)
{
buffer.WriteULong(this.connected_device[i]);
}
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
int i = 0;
this.uid = buffer.ReadULong();
this.product_type = buffer.ReadUShort();
this.connected_device_count = buffer.ReadUShort();
// The 16-bit count is used as read, and ids are appended to the existing list.
for (i = 0; i < this.connected_device_count ; i++)
{
this.connected_device.Add(buffer.ReadULong());
}
return this;
}
public override int GetSize()
{
int size = 12;
// 12 fixed bytes (8+2+2) plus 8 per device id.
size = size + 8 * this.connected_device_count;
return size;
}

}
