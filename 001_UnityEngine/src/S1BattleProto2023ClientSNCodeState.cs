/*
 * Encodes a robot id, a module count and a capacity byte, then one SN code record per capacity
 * slot, so the loop follows moduleNumMax rather than moduleNum.
 */
using System.Collections.Generic;

public class S1BattleProto2023ClientSNCodeState : S1ProtoBase
{
public byte robotID;
public byte moduleNum;
/// <summary>
/// Default capacity of 24; Pack writes exactly this many records.
/// </summary>
public byte moduleNumMax = 24;
public List<S1BattleProto2023ClientSNCodeData> SNCode = new List<S1BattleProto2023ClientSNCodeData>();
public override void Pack(ByteBuffer buffer)
{
int i = 0;
buffer.WriteByte(this.robotID);
buffer.WriteByte(this.moduleNum);
buffer.WriteByte(this.moduleNumMax);
// SNCode must hold at least moduleNumMax entries, or indexing the list throws.
for (i = 0; i < this.moduleNumMax; i++)
{
this.SNCode[i].Pack(buffer);
}
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
int i = 0;
this.robotID = buffer.ReadByte();
this.moduleNum = buffer.ReadByte();
this.moduleNumMax = buffer.ReadByte();
// The capacity read from the wire drives the loop, and decoded records are added to whatever
// SNCode already holds.
for (i = 0; i < this.moduleNumMax ; i++)
{
S1BattleProto2023ClientSNCodeData item = new S1BattleProto2023ClientSNCodeData();
this.SNCode.Add((S1BattleProto2023ClientSNCodeData)item.UnPack(header, buffer));
}
return this;
}
public override int GetSize()
{
int size = 99;
return size;
}

}
