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
        var tables = site.Query("select name from sqlite_master where type='table'").Select(r => (string)r[0]).ToList();
        Assert.Contains("CalmeLor_news", tables);
        Assert.Contains("order_form", tables);
        string config = File.ReadAllText(Path.Combine(site.RunDir, "site", "web.config"));
        Assert.Contains("Initial Catalog=" + Site.Catalog, config);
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
            Assert.Contains("配置成功", site.Install(client, client.Get("Install/step1.aspx"), Site.SqlPassword));
        }
    }
}
