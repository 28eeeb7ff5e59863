// A stand-in for SQL Server used by the site's start and tests: decodes RPC requests (sp_executesql) and their parameters.
using System.Numerics;
using System.Text;

static class Rpc
{
    static readonly DateTime Epoch1900 = new(1900, 1, 1), Epoch1 = new(1, 1, 1);

    /// Returns the statement text and the named parameters of an sp_executesql call.
    public static (string, Dictionary<string, object?>) Parse(byte[] p)
    {
        var r = new Reader(p) { Pos = BitConverter.ToInt32(p, 0) }; // skip ALL_HEADERS
        int nameLen = r.U16();
        string proc = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "#proc") : r.Str(nameLen);
        r.U16(); // option flags
        if (!proc.Replace("[", "").Replace("]", "").Split('.')[^1].Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            throw new Exception($"Could not find stored procedure '{proc}'.");
        var values = new List<(string name, object? value)>();
        while (r.Pos < p.Length && p[r.Pos] is not (0x80 or 0xFE or 0xFF)) // stop at a following batched RPC
        {
            string name = r.Str(r.U8());
            r.U8(); // status flags
            values.Add((name, Value(r)));
        }
        if (values.Count == 0 || values[0].value is not string sql) throw new Exception("sp_executesql expects parameter '@statement'.");
        var prms = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
        foreach (var (name, value) in values.Skip(2)) prms[name.StartsWith('@') ? name : "@" + name] = value;
        return (sql, prms);
    }

    /// Reads a TYPE_INFO and the value that follows it.
    static object? Value(Reader r)
    {
        int type = r.U8();
        switch (type)
        {
            case 0x1F: return null;                                     // NULLTYPE
            case 0x30: return (long)r.U8();                             // INT1
            case 0x34: return (long)(short)r.U16();                     // INT2
            case 0x38: return (long)r.I32();                            // INT4
            case 0x7F: return r.I64();                                  // INT8
            case 0x32: return r.U8() != 0;                              // BIT
            case 0x3B: return (double)BitConverter.Int32BitsToSingle(r.I32()); // FLT4
            case 0x3E: return BitConverter.Int64BitsToDouble(r.I64());  // FLT8
            case 0x3D: return DateTime1900(r.I32(), r.I32());           // DATETIME
            case 0x3C: return Money(r, 8);                              // MONEY
            case 0x7A: return Money(r, 4);                              // SMALLMONEY
        }
        if (type is 0x26 or 0x68 or 0x6D or 0x6F or 0x6E or 0x24) // INTN BITN FLTN DATETIMN MONEYN GUID
        {
            r.U8(); // max length
            int len = r.U8();
            if (len == 0) return null;
            return type switch
            {
                0x26 => len switch { 1 => (long)r.U8(), 2 => (long)(short)r.U16(), 4 => (long)r.I32(), _ => r.I64() },
                0x68 => r.U8() != 0,
                0x6D => len == 4 ? (double)BitConverter.Int32BitsToSingle(r.I32()) : BitConverter.Int64BitsToDouble(r.I64()),
                0x6F => len == 4 ? Epoch1900.AddDays(r.U16()).AddMinutes(r.U16()) : DateTime1900(r.I32(), r.I32()),
                0x6E => Money(r, len),
                _ => new Guid(r.Bytes(16)).ToString(),
            };
        }
        if (type is 0x6A or 0x6C) // DECIMALN NUMERICN: stored as double
        {
            r.U8(); r.U8(); // max length, precision
            int scale = r.U8(), len = r.U8();
            if (len == 0) return null;
            int sign = r.U8();
            double v = (double)new BigInteger(r.Bytes(len - 1), isUnsigned: true) / Math.Pow(10, scale);
            return sign == 1 ? v : -v;
        }
        if (type is 0x28 or 0x29 or 0x2A) // DATEN TIMEN DATETIME2N
        {
            int scale = type == 0x28 ? 0 : r.U8();
            int len = r.U8();
            if (len == 0) return null;
            int timeLen = type == 0x28 ? 0 : type == 0x29 ? len : len - 3;
            long time = 0;
            for (int i = 0; i < timeLen; i++) time |= (long)r.U8() << (8 * i);
            var ticks = TimeSpan.FromTicks(time * (long)Math.Pow(10, 7 - scale));
            if (type == 0x29) return ticks.ToString();
            return Epoch1.AddDays(r.U8() | r.U8() << 8 | r.U8() << 16).Add(ticks);
        }
        if (type is 0xE7 or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD) // NVARCHAR NCHAR VARCHAR CHAR VARBINARY BINARY
        {
            int max = r.U16();
            if (type is not (0xA5 or 0xAD)) r.Bytes(5); // collation
            byte[]? data = max == 0xFFFF ? r.Plp() : r.U16() is var n && n == 0xFFFF ? null : r.Bytes(n);
            return Decode(type, data);
        }
        if (type is 0x63 or 0x23 or 0x22) // NTEXT TEXT IMAGE
        {
            r.I32(); // max length
            if (type != 0x22) r.Bytes(5);
            int len = r.I32();
            return Decode(type, len == -1 ? null : r.Bytes(len));
        }
        throw new Exception($"Parameter type 0x{type:X2} is not supported by this stand-in.");
    }

    static object? Decode(int type, byte[]? data) => data == null ? null : type switch
    {
        0xE7 or 0xEF or 0x63 => Encoding.Unicode.GetString(data),
        0xA7 or 0xAF or 0x23 => Encoding.Latin1.GetString(data),
        _ => data,
    };

    static DateTime DateTime1900(int days, int ticks300) =>
        Epoch1900.AddDays(days).AddTicks((long)Math.Round((uint)ticks300 * 10_000_000.0 / 300 / 10_000) * 10_000);

    static decimal Money(Reader r, int len) =>
        (len == 4 ? r.I32() : (long)r.I32() << 32 | (uint)r.I32()) / 10000m;

    sealed class Reader(byte[] b)
    {
        public int Pos;
        public int U8() => b[Pos++];
        public int U16() => U8() | U8() << 8;
        public int I32() => U16() | U16() << 16;
        public long I64() => (uint)I32() | (long)I32() << 32;
        public byte[] Bytes(int n) { var a = b.AsSpan(Pos, n).ToArray(); Pos += n; return a; }
        public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));

        /// PLP: total length (all ones = null), then chunks of (length, data) ended by a zero length.
        public byte[]? Plp()
        {
            if (I64() == -1) return null;
            var ms = new MemoryStream();
            for (int n; (n = I32()) != 0;) ms.Write(Bytes(n));
            return ms.ToArray();
        }
    }
}
