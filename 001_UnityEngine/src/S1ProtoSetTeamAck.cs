/*
 * Reply to a team choice: an int result, then the assigned team and seat as signed bytes, 4+1+1 =
 * 6 bytes.
 */
using UnityEngine;

public class S1ProtoSetTeamAck : S1ProtoBase
{
	public int resultID = 0;
	public sbyte teamID = 0;
	public sbyte seatIndex = 0;

	// sizeof:  6

    public override void Pack(ByteBuffer buffer)
    {
        buffer.WriteInt(resultID);
        buffer.WriteSByte(teamID);
        buffer.WriteSByte(seatIndex);
    }
    public override S1ProtoBase UnPack(S1ProtoHeader header, ByteBuffer buffer)
    {
		resultID = buffer.ReadInt();
		teamID = buffer.ReadSByte();
		seatIndex = buffer.ReadSByte();
        return this;
    }

    public override int GetSize()
    {
        return 6;
    }
}
