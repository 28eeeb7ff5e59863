// A stand-in for SQL Server used by the site's start and tests: TDS 7.4 on 127.0.0.1, each statement run on SQLite.
using System.Net;
using System.Net.Sockets;
using System.Text;

static class Program
{
    public static string User = "sa", Password = "", DataDir = "data";

    static int Main(string[] args)
    {
        int port = 14330;
        for (int i = 0; i < args.Length; i += 2)
        {
            string? v = i + 1 < args.Length ? args[i + 1] : null;
            switch (v == null ? "" : args[i])
            {
                case "--port": port = int.Parse(v!); break;
                case "--user": User = v!; break;
                case "--password": Password = v!; break;
                case "--data": DataDir = v!; break;
                default:
                    Console.Error.WriteLine("usage: SqlServer --port N --user NAME --password PW --data DIR");
                    return 2;
            }
        }
        Directory.CreateDirectory(DataDir);
        // The listener binds only the loopback address, so other machines cannot connect, unlike a
        // SQL Server that listens on the network.
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"listening on 127.0.0.1:{port}");
        int spid = 50;
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            var session = new Session(client, Interlocked.Increment(ref spid));
            new Thread(session.Run) { IsBackground = true }.Start();
        }
    }
}

/// One client connection: reads TDS messages, answers PRELOGIN, LOGIN7, SQL batch, RPC and attention.
sealed class Session(TcpClient tcp, int spid)
{
    readonly NetworkStream ns = tcp.GetStream();
    int packetSize = 4096;
    Db? db;

    public void Run()
    {
        try
        {
            using (tcp)
                while (ReadMessage() is (int type, byte[] payload) && Handle(type, payload)) { }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
    }

    /// Returns false when the connection is to be closed.
    bool Handle(int type, byte[] p)
    {
        var o = new TdsOut();
        switch (type)
        {
            case 0x12: Send(PreloginResponse()); return true;
            case 0x10: return Login(p);
            case 0x06: o.Done(0x20, 0, 0); break; // attention: we are never mid-batch here
            case 0x01 when db != null:
                int skip = BitConverter.ToInt32(p, 0); // ALL_HEADERS total length
                db.Execute(Encoding.Unicode.GetString(p, skip, p.Length - skip), new(), o);
                break;
            case 0x03 when db != null:
                Dictionary<string, object?> prms;
                string sql;
                try { (sql, prms) = Rpc.Parse(p); }
                catch (Exception e) { o.Error(50000, 16, e.Message); o.Done(0x02, 0, 0); break; }
                db.Execute(sql, prms, o);
                break;
            default:
                if (db == null) return false;
                // Requests such as transaction manager messages, which client libraries send for
                // transactions, get this error instead of the answer SQL Server would give.
                o.Error(50000, 16, $"TDS message type 0x{type:X2} is not supported by this stand-in.");
                o.Done(0x02, 0, 0);
                break;
        }
        Send(o.ToArray());
        return true;
    }

    static byte[] PreloginResponse()
    {
        // option table: token, offset (BE), length (BE); then 0xFF; then the data
        byte[][] data = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 /* ENCRYPT_NOT_SUP */ },
                          new byte[] { 0 }, new byte[4], new byte[] { 0 /* MARS off */ } };
        var o = new TdsOut();
        int offset = data.Length * 5 + 1;
        for (int i = 0; i < data.Length; i++)
        {
            o.B(i); o.B(offset >> 8); o.B(offset); o.B(0); o.B(data[i].Length);
            offset += data[i].Length;
        }
        o.B(0xFF);
        foreach (var d in data) o.Bytes(d);
        return o.ToArray();
    }

    bool Login(byte[] p)
    {
        int Word(int at) => p[at] | p[at + 1] << 8;
        string Str(int at) => Encoding.Unicode.GetString(p, Word(at), Word(at + 2) * 2);
        string user = Str(40), catalog = Str(68);
        var pw = new byte[Word(46) * 2];
        for (int i = 0; i < pw.Length; i++)
        {
            int b = p[Word(44) + i] ^ 0xA5;
            pw[i] = (byte)((b << 4 | b >> 4) & 0xFF);
        }
        var o = new TdsOut();
        if (catalog == "") catalog = "master";
        // Only the single user and password given on the command line are accepted; there are no
        // other logins or roles.
        if (user != Program.User || Encoding.Unicode.GetString(pw) != Program.Password)
            o.Error(18456, 14, $"Login failed for user '{user}'.");
        else if (catalog.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || catalog.StartsWith('.'))
            o.Error(4060, 11, $"Cannot open database \"{catalog}\" requested by the login. The login failed.");
        else
        {
            // Opening the SQLite file creates it when missing, so a login to an unknown database
            // gets a new empty one, unlike SQL Server, which fails with error 4060.
            try { db = Db.Open(Path.Combine(Program.DataDir, catalog + ".db")); }
            catch (Exception e) { o.Error(4060, 11, e.Message); }
        }
        if (db == null)
        {
            o.Done(0x02, 0, 0);
            Send(o.ToArray());
            return false;
        }
        int asked = BitConverter.ToInt32(p, 8);
        int size = asked >= 512 && asked <= 32767 ? asked : 4096;
        o.EnvChange(1, catalog, "master");
        o.B(0xE3); o.U16(8); o.B(7); o.B(5); o.Bytes(TdsOut.Collation); o.B(0); // collation
        var ack = new TdsOut();
        ack.B(1); ack.Bytes(new byte[] { 0x74, 0, 0, 4 }); ack.BVarChar("Microsoft SQL Server");
        ack.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        o.B(0xAD); o.U16(ack.Length); o.Bytes(ack.ToArray());
        o.EnvChange(4, size.ToString(), "4096");
        o.Done(0, 0, 0);
        Send(o.ToArray());
        packetSize = size;
        return true;
    }

    (int, byte[])? ReadMessage()
    {
        var msg = new MemoryStream();
        var h = new byte[8];
        while (true)
        {
            if (!ReadExact(h)) return null;
            var body = new byte[(h[2] << 8 | h[3]) - 8];
            if (!ReadExact(body)) return null;
            msg.Write(body);
            // status bits 0x08/0x10 (reset connection) need nothing here; 0x01 ends the message
            if ((h[1] & 1) != 0) return (h[0], msg.ToArray());
        }
    }

    bool ReadExact(byte[] buf)
    {
        for (int got = 0, n; got < buf.Length; got += n)
            if ((n = ns.Read(buf, got, buf.Length - got)) == 0) return false;
        return true;
    }

    /// Sends a tabular-result message (type 4), split into packets of the negotiated size.
    void Send(byte[] data)
    {
        int max = packetSize - 8, off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            var pk = new byte[n + 8];
            pk[0] = 4;
            pk[1] = (byte)(off + n >= data.Length ? 1 : 0);
            pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8);
            pk[4] = (byte)(spid >> 8); pk[5] = (byte)spid; pk[6] = id++;
            Buffer.BlockCopy(data, off, pk, 8, n);
            ns.Write(pk);
            off += n;
        } while (off < data.Length);
    }
}

/// Builds a stream of TDS tokens (little-endian).
sealed class TdsOut
{
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General_CI_AS
    readonly MemoryStream s = new();
    int lastDone = -1;

    public int Length => (int)s.Length;
    public byte[] ToArray() => s.ToArray();
    public void B(int v) => s.WriteByte((byte)v);
    public void U16(int v) { B(v); B(v >> 8); }
    public void I32(int v) { U16(v); U16(v >> 16); }
    public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
    public void Bytes(byte[] b) => s.Write(b);
    public void BVarChar(string v) { B(v.Length); Bytes(Encoding.Unicode.GetBytes(v)); }
    public void UsVarChar(string v) { U16(v.Length); Bytes(Encoding.Unicode.GetBytes(v)); }

    /// DONE: status 0x01 more, 0x02 error, 0x10 count, 0x20 attention.
    public void Done(int status, int curCmd, long count)
    {
        lastDone = Length;
        B(0xFD); U16(status); U16(curCmd); I64(count);
    }

    /// Clears the MORE bit of the last DONE written, or writes a final DONE if there was none.
    public void FinishDone()
    {
        if (lastDone < 0) Done(0, 0, 0);
        else s.GetBuffer()[lastDone + 1] &= 0xFE;
    }

    public void Error(int number, int cls, string message)
    {
        var t = new TdsOut();
        t.I32(number); t.B(1); t.B(cls); t.UsVarChar(message);
        t.BVarChar("localhost"); t.BVarChar(""); t.I32(1);
        B(0xAA); U16(t.Length); Bytes(t.ToArray());
    }

    public void EnvChange(int type, string newValue, string oldValue)
    {
        B(0xE3); U16(3 + 2 * (newValue.Length + oldValue.Length));
        B(type); BVarChar(newValue); BVarChar(oldValue);
    }
}
