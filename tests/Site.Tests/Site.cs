/*
 * Starts the site stack once for the "site" test collection, waits until the installer form
 * answers, runs the install, and stops the stack when the collection ends. Tests use Query for
 * direct database checks and seeding, and Client and Admin for page traffic. Ports and the run
 * directory come from TEST_* environment variables with fixed fallbacks, so runs on different
 * ports stay apart.
 */
using System.Diagnostics;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Site.Tests;

/// <summary>
/// Starts the whole stack (start.sh on its own ports, fresh run copy), installs the site through
/// Install/step1.aspx and step2.aspx, and stops the stack at the end.
/// </summary>
public sealed class Site : IDisposable
{
    /// <summary>
    /// These credentials and the catalog are used both in the install post and in Query's database
    /// file name.
    /// </summary>
    public const string SqlUser = "sa", SqlPassword = "Test_pw1", AdminPassword = "admin888", Catalog = "calmelor";
    /// <summary>
    /// Uses the "host,port" form; the port part is split out again for SQL_PORT.
    /// </summary>
    public static readonly string SqlServer = "127.0.0.1," + Env("TEST_SQL_PORT", "14340");
    public readonly string Root = "http://127.0.0.1:" + Env("TEST_PORT", "18080") + "/";
    public readonly string Repo, RunDir;
    public readonly string Step1Reply, Step2Reply;
    private readonly Process stack;

    static string Env(string name, string fallback) => Environment.GetEnvironmentVariable(name) ?? fallback;

    public Site()
    {
        // Climbs from the test binaries' folder until start.sh is found. At the filesystem root,
        // GetDirectoryName returns null and Path.Combine throws.
        Repo = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(Repo, "start.sh"))) Repo = Path.GetDirectoryName(Repo);
        // One run directory per test port.
        RunDir = Path.Combine(Repo, "run", "test-" + Env("TEST_PORT", "18080"));
        var psi = new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = Repo, RedirectStandardOutput = true };
        psi.Environment["PORT"] = Env("TEST_PORT", "18080");
        psi.Environment["FCGI_PORT"] = Env("TEST_FCGI_PORT", "19000");
        psi.Environment["SQL_PORT"] = SqlServer.Split(',')[1];
        psi.Environment["SQL_USER"] = SqlUser;
        psi.Environment["SQL_PASSWORD"] = SqlPassword;
        psi.Environment["RUN_DIR"] = RunDir;
        psi.Environment["FRESH"] = "1";
        stack = Process.Start(psi);
        string line;
        // Reads start.sh output until a line starting with "site:", which the code takes as the
        // sign that the site is being served.
        while ((line = stack.StandardOutput.ReadLine()) != null && !line.StartsWith("site:")) { }
        if (line == null) throw new Exception("start.sh ended before serving the site");
        var client = new Client(this);
        string step1 = null;
        // Makes up to 120 tries 500 ms apart, about a minute in all. A reply containing
        // __VIEWSTATE means the step1 form rendered; connection failures only cause another try.
        for (int i = 0; i < 120 && step1?.Contains("__VIEWSTATE") != true; i++)
        {
            try { step1 = client.Get("Install/step1.aspx"); } catch (HttpRequestException) { }
            Thread.Sleep(500);
        }
        // Both replies are kept for tests of the install; step2 is fetched only after step1 has
        // been posted.
        Step1Reply = Install(client, step1, SqlPassword);
        Step2Reply = client.Get("Install/step2.aspx");
    }

    /// <summary>Posts install step 1 with the stand-in's address, the given database password and catalog, and the encryption box.</summary>
    public string Install(Client client, string step1Page, string sqlPassword, string catalog = Catalog, bool encrypt = false) =>
        client.Post("Install/step1.aspx", step1Page, new()
        {
            ["TextBox1"] = "测试站点", ["TextBox3"] = AdminPassword, ["TextBox6"] = SqlServer, ["TextBox7"] = catalog,
            ["TextBox8"] = SqlUser, ["TextBox9"] = sqlPassword, ["CheckBox1"] = encrypt ? "on" : null, ["Button1"] = "下一步",
        });

    /// <summary>A query on the stand-in's database file, run directly.</summary>
    public List<object[]> Query(string sql)
    {
        // Opens a new connection per call on the run directory's data/<Catalog>.db file, and
        // disposes it when the call returns.
        using var conn = new SqliteConnection("Data Source=" + Path.Combine(RunDir, "data", Catalog + ".db"));
        conn.Open();
        conn.CreateFunction("getdate", () => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")); // the tables' defaults call it
        using var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        // Inserts and other statements also go through the reader and give an empty list.
        using var reader = cmd.ExecuteReader();
        var rows = new List<object[]>();
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            // Integer columns come back as Int64 and NULL as DBNull, so callers cast to long; a
            // max() on an empty table would fail that cast.
            reader.GetValues(row);
            rows.Add(row);
        }
        return rows;
    }

    /// <summary>A client logged in to the administrator area.</summary>
    public Client Admin()
    {
        var client = new Client(this);
        string page = client.Get("administrator/login.aspx");
        // ImageButton1.x and .y are the click coordinates a browser sends for an image button,
        // which is how that button's click is posted.
        client.Post("administrator/login.aspx", page, new() { ["username"] = "admin", ["password"] = AdminPassword, ["ImageButton1.x"] = "1", ["ImageButton1.y"] = "1" });
        return client;
    }

    public void Dispose()
    {
        // Kills the whole process tree started by start.sh, then waits for it to end.
        stack.Kill(true);
        stack.WaitForExit();
    }
}

/// <summary>
/// xUnit creates one Site for every class marked [Collection("site")], runs those classes one after
/// another, and disposes the Site after the last one.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }
