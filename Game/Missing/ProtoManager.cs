// Bit fields packed in protocol bytes: value = `length` bits of `data` from bit `start` (bit 0 = lowest), as the protocol classes read and write them.
public static class ProtoManager
{
    /// <summary>
    /// The byte and ushort forms widen to uint and reuse the 32-bit code; e.g. GetBitValue(0xB4, 2,
    /// 3) = (180 &gt;&gt; 2) &amp; 7 = 45 &amp; 7 = 5.
    /// </summary>
    public static byte GetBitValue(byte data, int start, int length) => (byte)GetBitValueFromUInt32(data, start, length);

    public static void SetBitValue(ref byte data, byte value, int start, int length)
    {
        uint d = data;
        SetBitValueFromUInt32(ref d, value, start, length);
        // The cast back drops any bits written above bit 7, so a field reaching past the byte is
        // cut.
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
        // Masking value after the shift keeps extra high bits out of neighbouring fields; e.g.
        // data 0xFF, value 0, start 4, length 2: mask 0x30, data becomes 0xCF.
        data = (data & ~mask) | ((value << start) & mask);
    }

    public static ulong GetBitValueFromUInt64(ulong data, int start, int length) => (data >> start) & Mask64(length);

    public static void SetBitValueFromUInt64(ref ulong data, ulong value, int start, int length)
    {
        ulong mask = Mask64(length) << start;
        data = (data & ~mask) | ((value << start) & mask);
    }

    /// <summary>
    /// A full-width length returns all ones because C# masks the shift count, so 1ul &lt;&lt; 64
    /// would shift by 0 and give a mask of 0; length 0 gives mask 0.
    /// </summary>
    static ulong Mask64(int length) => length >= 64 ? ulong.MaxValue : (1ul << length) - 1;

    static uint Mask(int length) => length >= 32 ? uint.MaxValue : (1u << length) - 1;

    // Robot structs to and from their bytes, laid out as their StructLayout says.
    public static int GetPCHeaderLen() => System.Runtime.InteropServices.Marshal.SizeOf(typeof(ProtoClientHeader));

    public static byte[] StructToBytes(object structure)
    {
        // Marshal.SizeOf gives the packed size: energy_angle_report is 8 + 2 = 10 bytes,
        // energy_armor_life_ack 5 × (1 + 2 + 2) = 25.
        byte[] bytes = new byte[System.Runtime.InteropServices.Marshal.SizeOf(structure)];
        // The array is pinned so the collector cannot move it while StructureToPtr writes through
        // its address; finally unpins even if marshalling throws.
        System.Runtime.InteropServices.GCHandle h = System.Runtime.InteropServices.GCHandle.Alloc(bytes, System.Runtime.InteropServices.GCHandleType.Pinned);
        try { System.Runtime.InteropServices.Marshal.StructureToPtr(structure, h.AddrOfPinnedObject(), false); }
        finally { h.Free(); }
        return bytes;
    }

    public static object BytesToStruct(byte[] bytes, int offset, System.Type type)
    {
        byte[] buf = new byte[System.Runtime.InteropServices.Marshal.SizeOf(type)];
        // Only the bytes left after offset are copied; a shorter input leaves the rest zero, e.g.
        // 6 bytes for energy_angle_report leave rotateDeg 0.
        System.Array.Copy(bytes, offset, buf, 0, System.Math.Min(buf.Length, bytes.Length - offset));
        System.Runtime.InteropServices.GCHandle h = System.Runtime.InteropServices.GCHandle.Alloc(buf, System.Runtime.InteropServices.GCHandleType.Pinned);
        try { return System.Runtime.InteropServices.Marshal.PtrToStructure(h.AddrOfPinnedObject(), type); }
        finally { h.Free(); }
    }

    /// <summary>
    /// Always reads from offset 0 and unboxes to T.
    /// </summary>
    public static T ByteToStructure<T>(byte[] bytes) => (T)BytesToStruct(bytes, 0, typeof(T));
}
