/// <summary>
/// Encodes two floats, gun_heat_max then gun_heat, followed by player_uid; the floats come before
/// the uid here, and 4+4+8 gives 16 bytes.
/// </summary>
public class S1BattleProtoGunHeatNotify : S1ProtoBase
{
public float gun_heat_max;
public float gun_heat;
public ulong player_uid;
public override void Pack(ByteBuffer buffer)
{
buffer.WriteFloat(this.gun_heat_max);
buffer.WriteFloat(this.gun_heat);
buffer.WriteULong(this.player_uid);
}
public override S1ProtoBase UnPack(S1ProtoHeader header,ByteBuffer buffer)
{
this.gun_heat_max = buffer.ReadFloat();
this.gun_heat = buffer.ReadFloat();
this.player_uid = buffer.ReadULong();
return this;
}
public override int GetSize()
{
int size = 16;
return size;
}

}
