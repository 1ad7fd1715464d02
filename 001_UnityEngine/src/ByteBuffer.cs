/*
 * Wraps one MemoryStream with a BinaryReader and a BinaryWriter, so reads and writes move the same
 * position. After writing, call resetPosition before reading back, and use ToBytes to get the
 * whole content whatever the position. Multi-byte values use the little-endian layout of
 * BinaryReader and BinaryWriter. Encryption and Decrypt rewrite the entire content in place and
 * leave the position at 0.
 */
using System;
using System.IO;
using System.Text;

public class ByteBuffer
{
	public ByteBuffer()
	{
		this.stream = new MemoryStream();
		this.reader = new BinaryReader(this.stream);
		this.writer = new BinaryWriter(this.stream);
	}

	/// <summary>
	/// A MemoryStream over a given array cannot grow, so writing past the array's length throws
	/// NotSupportedException, and a write before any read overwrites the supplied bytes.
	/// </summary>
	public ByteBuffer(byte[] data)
	{
		this.stream = new MemoryStream(data);
		this.reader = new BinaryReader(this.stream);
		this.writer = new BinaryWriter(this.stream);
	}

	public void resetPosition()
	{
		this.stream.Seek(0L, SeekOrigin.Begin);
	}

	/// <summary>
	/// Copies the content out, truncates, writes it back and rewinds, so the bytes stay the same
	/// and only the position returns to 0.
	/// </summary>
	public void reset()
	{
		byte[] bytes = this.ToBytes();
		this.stream.SetLength(0L);
		this.writer.Write(bytes);
		this.resetPosition();
	}

	/// <summary>
	/// The fields are nulled afterwards, so any later call on this buffer throws
	/// NullReferenceException.
	/// </summary>
	public void Close()
	{
		if (this.writer != null)
		{
			this.writer.Close();
		}
		if (this.reader != null)
		{
			this.reader.Close();
		}
		if (this.stream != null)
		{
			this.stream.Close();
		}
		this.writer = null;
		this.reader = null;
		this.stream = null;
	}

	public long GetLength()
	{
		return this.stream.Length;
	}

	public long GetPos()
	{
		return this.stream.Position;
	}

	#region 写操作

	public void WriteSByte(sbyte v)
	{
		this.writer.Write(v);
	}

	public void WriteByte(byte v)
	{
		this.writer.Write(v);
	}

	public void WriteShort(short v)
	{
		this.writer.Write(v);
	}

	public void WriteUShort(ushort v)
	{
		this.writer.Write(v);
	}

	public void WriteInt(int v)
	{
		this.writer.Write(v);
	}

	public void WriteUInt(uint v)
	{
		this.writer.Write(v);
	}

	public void WriteLong(long v)
	{
		this.writer.Write(v);
	}

	public void WriteULong(ulong v)
	{
		this.writer.Write(v);
	}

	public void WriteFloat(float v)
	{
		this.writer.Write(v);
	}

	public void WriteDouble(double v)
	{
		this.writer.Write(v);
	}

	/// <summary>
	/// Writes a fixed-width field of exactly byteLen bytes, cutting off or zero-padding the UTF-8
	/// bytes: "ab" with byteLen 4 writes 61 62 00 00.
	/// </summary>
	public void WriteString(string v, int byteLen)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(v);
		byte[] buffer = new byte[byteLen];
		Array.Copy(bytes, 0, buffer, 0, Math.Min(bytes.Length, byteLen));
		this.writer.Write(buffer);
	}

	public void WriteBytes(byte[] v)
	{
		this.writer.Write(v);
	}

	#endregion

	#region 读操作
	public sbyte ReadSByte()
	{
		return this.reader.ReadSByte();
	}

	public byte ReadByte()
	{
		return this.reader.ReadByte();
	}

	public short ReadShort()
	{
		return this.reader.ReadInt16();
	}

	public ushort ReadUShort()
	{
		return this.reader.ReadUInt16();
	}

	public int ReadInt()
	{
		return this.reader.ReadInt32();
	}

	public uint ReadUInt()
	{
		return this.reader.ReadUInt32();
	}

	public ulong ReadULong()
	{
		return this.reader.ReadUInt64();
	}

	public long ReadLong()
	{
		return this.reader.ReadInt64();
	}

	public float ReadFloat()
	{
		return this.reader.ReadSingle();
	}

	public double ReadDouble()
	{
		return this.reader.ReadDouble();
	}

	/// <summary>
	/// Counterpart of WriteString that trims only trailing '\0' characters, so 61 62 00 00 reads
	/// back as "ab". Near the end of the stream, fewer than len bytes may be read.
	/// </summary>
	public string ReadString(int len)
	{
		byte[] array = new byte[len];
		array = this.reader.ReadBytes(len);
		return Encoding.UTF8.GetString(array).TrimEnd(new char[1]);
	}

	public byte[] ReadBytes(int len)
	{
		return this.reader.ReadBytes(len);
	}

	public byte[] ToBytes()
	{
		this.writer.Flush();
		return this.stream.ToArray();
	}
	#endregion

	public void Flush()
	{
		this.writer.Flush();
	}

	/// <summary>
	/// Each byte is XORed with the cycling key byte and then has that byte added modulo 256, and
	/// Decrypt undoes the two steps in reverse order. With data 0x10 and key byte 0x01, encrypting
	/// gives 0x10 ^ 0x01 = 0x11, then + 0x01 = 0x12. Decrypting gives 0x12 - 0x01 = 0x11, then ^
	/// 0x01 = 0x10.
	/// </summary>
	public void Encryption(string key)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(key);
		byte[] array = this.ToBytes();
		uint num = 0U;
		for (uint num2 = 0U; num2 < (uint)array.Length; num2 += 1U)
		{
			array[(int)num2] ^= bytes[(int)num];
			array[(int)num2] += bytes[(int)num];
			num += 1U;
			if (num >= (uint)bytes.Length)
			{
				num = 0U;
			}
		}
		this.stream.SetLength(0L);
		this.writer.Write(array);
		this.stream.Seek(0L, SeekOrigin.Begin);
	}

	public void Decrypt(string key)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(key);
		byte[] array = this.ToBytes();
		uint num = 0U;
		for (uint num2 = 0U; num2 < (uint)array.Length; num2 += 1U)
		{
			array[(int)num2] -= bytes[(int)num];
			array[(int)num2] ^= bytes[(int)num];
			num += 1U;
			if (num >= (uint)bytes.Length)
			{
				num = 0U;
			}
		}
		this.stream.SetLength(0L);
		this.writer.Write(array);
		this.stream.Seek(0L, SeekOrigin.Begin);
	}

	private MemoryStream stream;

	private BinaryWriter writer;

	private BinaryReader reader;
}
