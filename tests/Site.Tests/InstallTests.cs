/*
 * Tests the two-step installer: step1 writes the connection and mail settings into web.config, and
 * step2 creates the tables and reports the result. The shared Site fixture has already run both
 * steps and keeps their replies in Step1Reply and Step2Reply. Tests that rerun step1 restore the
 * working settings afterwards, so the other test classes keep a usable site.
 */
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Site.Tests;

[Collection("site")]
public class InstallTests(Site site)
{
    [Fact]
    public void Step1WritesTheSettingsAndStep2CreatesTheTables()
    {
        Assert.Contains("配置成功", site.Step1Reply);
        Assert.Contains("安装成功", site.Step2Reply);
        Assert.Contains("创建数据表成功", site.Step2Reply);
        // The database is SQLite, so the created tables are read from sqlite_master.
        var tables = site.Query("select name from sqlite_master where type='table'").Select(r => (string)r[0]).ToList();
        Assert.Contains("CalmeLor_news", tables);
        Assert.Contains("order_form", tables);
        string config = File.ReadAllText(Path.Combine(site.RunDir, "site", "web.config"));
        Assert.Contains("Initial Catalog=" + Site.Catalog, config);
        // The admin password must not appear in the config text.
        Assert.DoesNotContain(Site.AdminPassword, config);
    }

    [Fact]
    public void Step1WithAWrongDatabasePasswordSaysTheConnectionFailed()
    {
        var client = new Client(site);
        try
        {
            Assert.Contains("连接数据库出错", site.Install(client, client.Get("Install/step1.aspx"), "wrong"));
        }
        finally
        {
            // The finally block reruns step1 with the right password, so even a failed assertion
            // leaves the site configured.
            Assert.Contains("配置成功", site.Install(client, client.Get("Install/step1.aspx"), Site.SqlPassword));
        }
    }

    /// <summary>Answers one SMTP session on localhost:25 with success codes; returns what the client sent.</summary>
    static async Task<string> MailServer(TcpListener listener)
    {
        using var conn = await listener.AcceptTcpClientAsync();
        using var reader = new StreamReader(conn.GetStream());
        using var writer = new StreamWriter(conn.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
        var got = new System.Text.StringBuilder();
        await writer.WriteLineAsync("220 localhost");
        for (string line; (line = await reader.ReadLineAsync()) != null;)
        {
            got.AppendLine(line);
            // The verb is the command's first word; any verb other than DATA or QUIT is answered
            // with 250.
            string verb = line.Split(' ')[0].ToUpperInvariant();
            if (verb == "DATA")
            {
                // After 354, message lines are collected until a lone dot or the end of the
                // connection.
                await writer.WriteLineAsync("354 go on");
                while ((line = await reader.ReadLineAsync()) is not (null or ".")) got.AppendLine(line);
            }
            await writer.WriteLineAsync(verb switch { "DATA" => "250 queued", "QUIT" => "221 bye", _ => "250 ok" });
            // Stopping after QUIT ends the session and returns everything recorded.
            if (verb == "QUIT") break;
        }
        return got.ToString();
    }

    [Fact]
    public async Task InstallWithTheTestMailSentSucceedsAndAPlainRerunOfStep1AfterAnEncryptedOneKeepsTheSiteWorking()
    {
        var client = new Client(site);
        // The listener starts before step1 so the installer finds a server on port 25; the test
        // needs that port to be free.
        var listener = new TcpListener(IPAddress.Loopback, 25);
        listener.Start();
        try
        {
            // Not awaited yet, so the listener accepts the connection while step1 and step2 run.
            var mail = MailServer(listener);
            Assert.Contains("配置成功", site.Install(client, client.Get("Install/step1.aspx"), Site.SqlPassword, "mailed", encrypt: true));
            Assert.Contains("ConStringEncrypt\" value=\"true\"", File.ReadAllText(Path.Combine(site.RunDir, "site", "web.config")));
            string step2 = client.Get("Install/step2.aspx");
            Assert.Contains("发送邮件成功", step2);
            Assert.Contains("安装成功", step2);
            // The recipient seen in the session shows that step2 really sent the test mail.
            Assert.Contains("RCPT TO:<webmaster@localhost>", await mail);
        }
        finally
        {
            listener.Stop();
            // A plain rerun writes an unencrypted config again; after that a public page must
            // still render.
            Assert.Contains("配置成功", site.Install(client, client.Get("Install/step1.aspx"), Site.SqlPassword));
        }
        Assert.Contains("<div class=\"head\">", client.Get("Articls/default.aspx"));
    }
}
