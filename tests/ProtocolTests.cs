/*
 * Round-trip checks of the binary protocol: a header and a body are packed into one buffer and
 * then unpacked in the same order, and a raw byte array is converted into a struct.
 */
using Xunit;

public class ProtocolTests
{
	[Fact]
	public void GunFireRequestReadsBackAsWritten()
	{
		var body = new S1BattleProtoGunFireReq { attackerUid = 0x0102030405060708UL, gun_type = 3, gun_speed = 25.5f };
		var header = new S1ProtoHeader { protoID = 7, dataLen = (uint)body.GetSize() };
		var outBuf = new ByteBuffer();
		header.Pack(outBuf);
		body.Pack(outBuf);
		byte[] bytes = outBuf.ToBytes();
		Assert.Equal(header.GetSize() + body.GetSize(), bytes.Length);

		var inBuf = new ByteBuffer(bytes);
		var readHeader = new S1ProtoHeader();
		// The header is unpacked first with no enclosing header, which leaves the buffer
		// positioned at the body.
		readHeader.UnPack(null, inBuf);
		var msg = (S1BattleProtoGunFireReq)new S1BattleProtoGunFireReq().UnPack(readHeader, inBuf);
		Assert.Equal(7, readHeader.protoID);
		// dataLen was set from body.GetSize() before packing, so it carries the body's size, here
		// 13 bytes.
		Assert.Equal(13u, readHeader.dataLen);
		Assert.Equal(body.attackerUid, msg.attackerUid);
		Assert.Equal(3, msg.gun_type);
		Assert.Equal(25.5f, msg.gun_speed);
	}

	[Fact]
	public void ClientVersionReadsItsFourOneByteFields()
	{
		// Only the struct's four bytes are read from offset 0, so 1,2,3,4 become the version and
		// the trailing 9 is left unread.
		var v = (ClientVersion)ProtoManager.BytesToStruct(new byte[] { 1, 2, 3, 4, 9 }, 0, typeof(ClientVersion));
		Assert.Equal("1,2,3,4", string.Join(",", v.version));
	}
}
