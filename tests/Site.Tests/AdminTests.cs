/*
 * Exercises the admin area of a running site shared through the "site" collection: logging in,
 * registering a member and editing the site settings. Each test starts from site.Admin(), a
 * logged-in Client, reads a page and posts it back through Client.Post, so the page's Web Forms
 * state travels with the changed fields. Results are checked in the returned HTML, in the database
 * through site.Query, and in the web.config file under site.RunDir.
 */
using Xunit;

namespace Site.Tests;

[Collection("site")]
public class AdminTests(Site site)
{
    /// <summary>
    /// Finds the first input tag whose name attribute is exactly the given name and reports whether
    /// its markup contains "checked"; when no such tag exists the match is empty, so the result is
    /// false.
    /// </summary>
    static bool Checked(string page, string name) =>
        System.Text.RegularExpressions.Regex.Match(page, "<input[^>]*name=\"" + name + "\"[^>]*>").Value.Contains("checked");
    /// <summary>
    /// An image button posts its click point as name.x and name.y rather than its own name, so
    /// these two keys are what make the server raise that button's click; the coordinate values do
    /// not matter.
    /// </summary>
    static Dictionary<string, string> Click(string imageButton) => new() { [imageButton + ".x"] = "1", [imageButton + ".y"] = "1" };

    [Fact]
    public void LoginWithTheInstallPasswordReachesTheIndexAndAWrongOneGetsNoSession()
    {
        var admin = site.Admin();
        Assert.EndsWith("administrator/admin_index.aspx", admin.Url);
        Assert.Contains("news/admin.aspx", admin.Get("administrator/admin_index.aspx"));

        var guest = new Client(site);
        string page = guest.Get("administrator/login.aspx");
        // The password has one extra character compared with the installed one, so the login must
        // be refused.
        var wrong = new Dictionary<string, string>(Click("ImageButton1")) { ["username"] = "admin", ["password"] = Site.AdminPassword + "x" };
        Assert.Contains("alert('错误！')", guest.Post("administrator/login.aspx", page, wrong));
        // A guest without a session asks for the admin index; Client follows the redirect, so Url
        // shows the login page.
        guest.Get("administrator/admin_index.aspx");
        Assert.EndsWith("administrator/login.aspx", guest.Url);
    }

    [Fact]
    public void RegAddsAMemberWithTheAdvancedFields()
    {
        var admin = site.Admin();
        string page = admin.Get("administrator/reg.aspx");
        // The txtqq box is only rendered after the LinkButton1 postback switches on advanced mode,
        // so it cannot be filled before that postback.
        Assert.DoesNotContain("txtqq", page);
        page = admin.Post("administrator/reg.aspx", page, new(), "LinkButton1");
        Assert.Contains("隐藏高级模式", page);
        var fields = new Dictionary<string, string>(Click("ImageButton_but"))
        {
            ["txtname"] = "reg_zhang", ["txtpassword"] = "pw1", ["txtqq"] = "12345", ["txtemail"] = "z@example.com",
            ["txtage"] = "30", ["DropDownList_sex"] = "女", ["txtpic"] = "z.gif",
        };
        admin.Post("administrator/reg.aspx", page, fields);
        // A successful registration redirects to the login page.
        Assert.EndsWith("administrator/login.aspx", admin.Url);
        var row = Assert.Single(site.Query("select password,qq,email,age,sex,pic,money,quanxian,username from CalmeLor_user where name='reg_zhang'"));
        // Age and money come back from SQLite as long; money starts at 0 and quanxian holds "uaer"
        // for the new member.
        Assert.Equal(new object[] { "pw1", "12345", "z@example.com", 30L, "女", "z.gif", 0L, "uaer", "reg_zhang" }, row);
    }

    [Fact]
    public void ConfigShowsTheStoredValuesAndASavedChangeIsWrittenAndShownAgain()
    {
        var admin = site.Admin();
        string page = admin.Get("administrator/config/config.aspx");
        Assert.Contains("value=\"测试站点\"", page);
        Assert.Contains("admin_index.aspx", page); // the top_help bar
        // The box starts unchecked in the installed configuration.
        Assert.False(Checked(page, "CheckBox2"));

        string reply = admin.Post("administrator/config/config.aspx", page, new()
        {
            ["TextBox_web_forge"] = "版权所有 2024", ["TextBox_web_host"] = "http://example.test/", ["CheckBox2"] = "on", ["Button_update"] = "保存",
        });
        Assert.Contains("配置文件修改成功", reply);
        Assert.Contains("操作成功", reply);
        string config = File.ReadAllText(Path.Combine(site.RunDir, "site", "web.config"));
        Assert.Contains("<add key=\"web_forge\" value=\"版权所有 2024\" />", config);
        // Ticking CheckBox2 is stored as the HTML_zip key.
        Assert.Contains("<add key=\"HTML_zip\" value=\"true\" />", config);

        page = admin.Get("administrator/config/config.aspx"); // the same session: no app restart
        Assert.EndsWith("config/config.aspx", admin.Url);
        Assert.Contains("value=\"版权所有 2024\"", page);
        Assert.Contains("value=\"http://example.test/\"", page);
        Assert.True(Checked(page, "CheckBox2"));

        // Unchecking writes "false" over the earlier "true".
        admin.Post("administrator/config/config.aspx", page, new() { ["CheckBox2"] = null, ["Button_update"] = "保存" });
        // The null value made Client leave CheckBox2 out, as a browser does for an unchecked box,
        // so HTML_zip now reads false and the reloaded form shows the box cleared.
        Assert.Contains("<add key=\"HTML_zip\" value=\"false\" />", File.ReadAllText(Path.Combine(site.RunDir, "site", "web.config")));
        Assert.False(Checked(admin.Get("administrator/config/config.aspx"), "CheckBox2"));
    }
}
