/*
 * Encodes a count byte and a capacity byte, then one client version record per capacity slot.
 */
using System.Collections.Generic;

public class S1BattleProto2025ClientRCVersions : S1ProtoBase
{
public byte moduleNumMax=20;
public List<S1BattleProto2025ClientRCVersion> ModuleVersion = new List<S1BattleProto2025ClientRCVersion>();
public byte moduleNum;
public override void Pack(ByteBuffer buffer)
{
int i = 0;
buffer.WriteByte(this.moduleNum);
buffer.WriteByte(this.moduleNumMax);
// ModuleVersion must hold at least moduleNumMax entries (20 by default), or indexing throws.
for (i = 0; i < this.moduleNumMax; i++)
{
this.ModuleVersion[i].Pack(buffer);
}
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
int i = 0;
this.moduleNum = buffer.ReadByte();
this.moduleNumMax= buffer.ReadByte();
// The capacity read from the wire drives the loop; decoded records are added to the existing list.
for (i = 0; i < this.moduleNumMax ; i++)
{
S1BattleProto2025ClientRCVersion item = new S1BattleProto2025ClientRCVersion();
this.ModuleVersion.Add((S1BattleProto2025ClientRCVersion)item.UnPack(header, buffer));
}
return this;
}
public override int GetSize()
{
// 1402 = 2 header bytes + 20 records x 70 bytes, matching the default capacity.
int size = 1402;
return size;
}

}
