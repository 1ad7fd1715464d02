// Bit fields packed in protocol bytes: value = `length` bits of `data` from bit `start` (bit 0 = lowest), as the protocol classes read and write them.
public static class ProtoManager
{
    public static byte GetBitValue(byte data, int start, int length) => (byte)GetBitValueFromUInt32(data, start, length);

    public static void SetBitValue(ref byte data, byte value, int start, int length)
    {
        uint d = data;
        SetBitValueFromUInt32(ref d, value, start, length);
        data = (byte)d;
    }

    public static ushort GetBitValueFromUInt16(ushort data, int start, int length) => (ushort)GetBitValueFromUInt32(data, start, length);

    public static void SetBitValueFromUInt16(ref ushort data, ushort value, int start, int length)
    {
        uint d = data;
        SetBitValueFromUInt32(ref d, value, start, length);
        data = (ushort)d;
    }

    public static uint GetBitValueFromUInt32(uint data, int start, int length) => (data >> start) & Mask(length);

    public static void SetBitValueFromUInt32(ref uint data, uint value, int start, int length)
    {
        uint mask = Mask(length) << start;
        data = (data & ~mask) | ((value << start) & mask);
    }

    static uint Mask(int length) => length >= 32 ? uint.MaxValue : (1u << length) - 1;
}
