// A stand-in for SQL Server used by the site's start and tests: runs T-SQL batches on one SQLite file per catalog.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

sealed class Db
{
    static readonly Dictionary<string, Db> open = new();
    readonly SqliteConnection conn;
    readonly sqlite3 h;

    Db(string path)
    {
        conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
        conn.Open();
        // getdate returns formatted text here, unlike SQL Server, where it returns a datetime
        // value.
        conn.CreateFunction("getdate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
        using (var cmd = conn.CreateCommand())
        {
            cmd.CommandText = "PRAGMA journal_mode=WAL; PRAGMA synchronous=NORMAL;";
            cmd.ExecuteNonQuery();
        }
        h = conn.Handle!;
    }

    public static Db Open(string path)
    {
        lock (open)
        {
            path = Path.GetFullPath(path);
            if (!open.TryGetValue(path, out var db)) open[path] = db = new Db(path);
            return db;
        }
    }

    sealed class SqlError(string message) : Exception(message);

    /// Runs every statement of the batch, writing result sets, DONE tokens and any error to o.
    public void Execute(string batch, Dictionary<string, object?> prms, TdsOut o)
    {
        // Batches from every session on the same catalog share this one object and run one at a
        // time under this lock, unlike SQL Server, which runs sessions concurrently.
        lock (this)
        {
            try
            {
                foreach (var stmt in Split(batch))
                    for (string rest = Translate(stmt); !string.IsNullOrWhiteSpace(rest);)
                    {
                        if (raw.sqlite3_prepare_v2(h, rest, out var st, out rest) != raw.SQLITE_OK)
                            throw new SqlError(raw.sqlite3_errmsg(h).utf8_to_string());
                        using (st)
                            if (!st.IsInvalid) Run(st, prms, o);
                    }
                o.FinishDone();
            }
            catch (Exception e)
            {
                // Every failure is reported as error 50000, class 16, with only the message text,
                // unlike SQL Server, which sends the specific error number and severity.
                o.Error(50000, 16, e.Message);
                o.Done(0x02, 0, 0);
            }
        }
    }

    void Run(sqlite3_stmt st, Dictionary<string, object?> prms, TdsOut o)
    {
        for (int i = 1; i <= raw.sqlite3_bind_parameter_count(st); i++)
        {
            string name = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string() ?? "?";
            if (!prms.TryGetValue(name, out var v)) throw new SqlError($"Must declare the scalar variable \"{name}\".");
            int rc = v switch
            {
                null => raw.sqlite3_bind_null(st, i),
                long l => raw.sqlite3_bind_int64(st, i, l),
                DateTime t => raw.sqlite3_bind_text(st, i, t.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)),
                _ => raw.sqlite3_bind_text(st, i, (string)v),
            };
            if (rc != raw.SQLITE_OK) throw new SqlError(raw.sqlite3_errmsg(h).utf8_to_string());
        }
        int n = raw.sqlite3_column_count(st);
        var rows = new List<object?[]>();
        int step;
        while ((step = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
        {
            var row = new object?[n];
            for (int i = 0; i < n; i++)
                row[i] = raw.sqlite3_column_type(st, i) switch
                {
                    raw.SQLITE_NULL => null,
                    raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, i),
                    raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, i),
                    _ => raw.sqlite3_column_text(st, i).utf8_to_string(),
                };
            rows.Add(row);
        }
        if (step != raw.SQLITE_DONE) throw new SqlError(raw.sqlite3_errmsg(h).utf8_to_string());
        if (n > 0)
        {
            var cols = Enumerable.Range(0, n).Select(i => Column.Of(raw.sqlite3_column_name(st, i).utf8_to_string(),
                raw.sqlite3_column_decltype(st, i).utf8_to_string(), rows.Select(r => r[i]))).ToArray();
            o.B(0x81); o.U16(n);
            foreach (var c in cols) c.WriteMeta(o);
            foreach (var row in rows)
            {
                o.B(0xD1);
                for (int i = 0; i < n; i++) cols[i].WriteValue(o, row[i]);
            }
            o.Done(0x11, 0xC1, rows.Count);
        }
        else if (Regex.IsMatch(raw.sqlite3_sql(st).utf8_to_string(), @"^(\s|--[^\n]*|/\*.*?\*/)*(insert|update|delete|replace)\b",
                     RegexOptions.IgnoreCase | RegexOptions.Singleline))
            o.Done(0x11, 0xC3, raw.sqlite3_changes(h));
    }

    enum Kind { Int, Date, Text }

    sealed record Column(string Name, Kind Kind, bool Wide)
    {
        static readonly DateTime Epoch1900 = new(1900, 1, 1);

        /// Chooses the TDS type from the declared type, falling back to the values when they do not fit it.
        public static Column Of(string name, string? decl, IEnumerable<object?> values)
        {
            string d = (decl ?? "").ToUpperInvariant();
            Kind? k = d.Contains("INT") ? Kind.Int : d.Contains("DATE") ? Kind.Date : d == "" ? null : Kind.Text;
            var vals = values.Where(v => v != null).ToList();
            bool fits = k switch
            {
                Kind.Int => vals.All(v => v is long),
                Kind.Date => vals.All(v => v is long or double || v is string s && ParseDate(s) != null),
                _ => true,
            };
            if (k == null || !fits)
                k = vals.All(v => v is long) ? Kind.Int : Kind.Text;
            bool wide = k == Kind.Int ? d.Contains("BIGINT") || vals.Any(v => (long)v! is > int.MaxValue or < int.MinValue)
                : k == Kind.Text && (d.Contains("MAX") || d.Contains("TEXT") || vals.Any(v => Convert.ToString(v, CultureInfo.InvariantCulture)!.Length > 4000));
            return new Column(name, k.Value, wide);
        }

        static DateTime? ParseDate(string s) =>
            DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var t) ? t : null;

        public void WriteMeta(TdsOut o)
        {
            o.I32(0); o.U16(1); // user type, flags: nullable
            switch (Kind)
            {
                case Kind.Int: o.B(0x26); o.B(Wide ? 8 : 4); break;
                case Kind.Date: o.B(0x6F); o.B(8); break;
                default: o.B(0xE7); o.U16(Wide ? 0xFFFF : 8000); o.Bytes(TdsOut.Collation); break;
            }
            o.BVarChar(Name);
        }

        public void WriteValue(TdsOut o, object? v)
        {
            if (v == null)
            {
                if (Kind != Kind.Text) o.B(0);
                else if (Wide) o.I64(-1);
                else o.U16(0xFFFF);
                return;
            }
            switch (Kind)
            {
                case Kind.Int: o.B(Wide ? 8 : 4); if (Wide) o.I64((long)v); else o.I32((int)(long)v); break;
                case Kind.Date:
                    // numbers count days from 1900-01-01, as a cast to datetime does in SQL Server
                    var t = v is string s ? ParseDate(s)!.Value : Epoch1900.AddDays(Convert.ToDouble(v));
                    long ticks300 = (long)Math.Round(t.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    o.B(8); o.I32((t.Date - Epoch1900).Days); o.I32((int)ticks300);
                    break;
                default:
                    var b = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture)!);
                    if (!Wide) { o.U16(b.Length); o.Bytes(b); break; }
                    o.I64(b.Length);
                    if (b.Length > 0) { o.I32(b.Length); o.Bytes(b); }
                    o.I32(0);
                    break;
            }
        }
    }

    // ---- T-SQL to SQLite ----

    static readonly HashSet<string> Starters = new(StringComparer.OrdinalIgnoreCase)
        { "CREATE", "INSERT", "UPDATE", "DELETE", "DROP", "ALTER", "SELECT" };
    static readonly HashSet<string> NoSplitAfter = new(StringComparer.OrdinalIgnoreCase)
        { "UNION", "ALL", "EXCEPT", "INTERSECT", "AS", "ON", "OF", "AFTER", "BEFORE", "FOR", "(" };

    /// Splits a batch at ';' and where a statement keyword starts a line (or, but for SELECT, follows ')') outside parentheses,
    /// quotes and comments, since T-SQL does not need semicolons.
    static List<string> Split(string sql)
    {
        var list = new List<string>();
        var cur = new StringBuilder();
        int depth = 0;
        bool lineStart = true, sawValues = false;
        string prev = "";
        void Flush()
        {
            if (cur.ToString().Trim() != "") list.Add(cur.ToString());
            cur.Clear(); depth = 0; sawValues = false; prev = "";
        }
        for (int i = 0; i < sql.Length;)
        {
            char c = sql[i];
            int j = i + 1;
            if (c is '\'' or '"' or '[')
            {
                char close = c == '[' ? ']' : c;
                while (j < sql.Length && !(sql[j] == close && (j + 1 >= sql.Length || sql[j + 1] != close))) j += sql[j] == close ? 2 : 1;
                j = Math.Min(j + 1, sql.Length);
                prev = "'";
            }
            else if (c == '-' && j < sql.Length && sql[j] == '-') { while (j < sql.Length && sql[j] != '\n') j++; }
            else if (c == '/' && j < sql.Length && sql[j] == '*')
            {
                int end = sql.IndexOf("*/", j + 1, StringComparison.Ordinal);
                j = end < 0 ? sql.Length : end + 2;
            }
            else if (char.IsLetter(c) || c is '_' or '@' or '#')
            {
                while (j < sql.Length && (char.IsLetterOrDigit(sql[j]) || sql[j] is '_' or '@' or '#' or '$')) j++;
                string word = sql[i..j];
                string first = Regex.Match(cur.ToString(), @"^\s*(\w*)").Groups[1].Value.ToUpperInvariant();
                bool select = word.Equals("SELECT", StringComparison.OrdinalIgnoreCase);
                bool continues = NoSplitAfter.Contains(prev) || select && (!lineStart || first == "WITH" || first == "INSERT" && !sawValues);
                if (depth == 0 && (lineStart || prev == ")") && Starters.Contains(word) && !continues) Flush();
                if (depth == 0 && word.Equals("VALUES", StringComparison.OrdinalIgnoreCase)) sawValues = true;
                prev = word;
            }
            else if (c == ';' && depth == 0) { Flush(); i = j; lineStart = false; continue; }
            else if (!char.IsWhiteSpace(c))
            {
                depth += c == '(' ? 1 : c == ')' ? -1 : 0;
                prev = c.ToString();
            }
            lineStart = c == '\n' || (lineStart && char.IsWhiteSpace(c));
            cur.Append(sql, i, j - i);
            i = j;
        }
        Flush();
        return list;
    }

    const RegexOptions IC = RegexOptions.IgnoreCase;

    static string Translate(string s)
    {
        s = Regex.Replace(s, @"\bint\s+identity\s*\(\s*1\s*,\s*1\s*\)\s*(not\s+null\s+)?primary\s+key\b", "INTEGER PRIMARY KEY AUTOINCREMENT", IC);
        s = Regex.Replace(s, @"\b(n?varchar|varbinary)\s*\(\s*max\s*\)", "$1 max", IC); // SQLite takes "(max)" only as "max"
        s = Regex.Replace(s, @"@@identity\b|\bscope_identity\s*\(\s*\)", "last_insert_rowid()", IC);
        var m = Regex.Match(s, @"^(\s*select\s+)top\s*(\(\s*)?(\d+)\s*(?(2)\))\s", IC);
        if (m.Success) s = m.Groups[1].Value + s[m.Length..].TrimEnd() + " LIMIT " + m.Groups[3].Value;
        return s;
    }
}
