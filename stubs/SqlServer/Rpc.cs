// A stand-in for SQL Server used by the site's start and tests: decodes RPC requests (sp_executesql) and their parameters.
using System.Text;

static class Rpc
{
    static readonly DateTime Epoch1900 = new(1900, 1, 1);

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

    /// Reads a TYPE_INFO and the value that follows it: the site sends only int, DateTime and string values.
    static object? Value(Reader r)
    {
        int type = r.U8();
        if (type is 0x26 or 0x6F) // INTN DATETIMN
        {
            r.U8(); // max length
            int len = r.U8();
            if (len == 0) return null;
            if (type == 0x6F) return Epoch1900.AddDays(r.I32()).AddTicks((long)Math.Round((uint)r.I32() * 10_000_000.0 / 300 / 10_000) * 10_000);
            return len == 4 ? r.I32() : r.I64();
        }
        if (type == 0xE7) // NVARCHAR
        {
            int max = r.U16();
            r.Bytes(5); // collation
            byte[]? data = max == 0xFFFF ? r.Plp() : r.U16() is var n && n == 0xFFFF ? null : r.Bytes(n);
            return data == null ? null : Encoding.Unicode.GetString(data);
        }
        throw new Exception($"Parameter type 0x{type:X2} is not supported by this stand-in.");
    }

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
