/*
 * Tests news administration: adding and editing articles, toggling the ding and K flags singly and
 * in batches, paging the admin list, and deleting. Some tests insert rows straight into
 * CalmeLor_news through site.Query, then act through the admin pages and read the columns back.
 * Rows are identified by their bh key, and a row's check box is found by the bh shown next to it.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests;

[Collection("site")]
public class NewsTests(Site site)
{
    const string Admin = "administrator/news/admin.aspx";

    /// <summary>
    /// Titles go into the SQL as is, so they must hold no quote; max(bh) picks the newest row if a
    /// title is repeated.
    /// </summary>
    long Insert(string title)
    {
        site.Query($"insert into CalmeLor_news(title,bigclassname,ding,dig,hits,K,time) values('{title}',0,0,0,0,'NO','2024-01-02 03:04:05')");
        return (long)site.Query($"select max(bh) from CalmeLor_news where title='{title}'").Single()[0];
    }

    /// <summary>
    /// Gives null once the row has been deleted.
    /// </summary>
    object[] Row(long bh) => site.Query($"select title,ding,K,hits,bigclassname,contents from CalmeLor_news where bh={bh}").SingleOrDefault();

    /// <summary>
    /// Returns the inner text of the span with that id, across lines, or an empty string when there
    /// is no such span.
    /// </summary>
    static string Label(string page, string id) => Regex.Match(page, $@"id=""{id}""[^>]*>(.*?)</span>", RegexOptions.Singleline).Groups[1].Value;

    /// <summary>
    /// Finds the name of the ID_list box in the repeater row whose next cell shows the given bh.
    /// </summary>
    static string Box(string page, long bh) =>
        Regex.Match(page, $@"name=""(Repeater_admin\$ctl\d+\$ID_list)""[^>]*/>\s*</td>\s*<td><span[^>]*>{bh}</span>").Groups[1].Value;

    /// <summary>
    /// Each listed article is a link to all.aspx with its bh, read in page order.
    /// </summary>
    static List<long> Listed(string page) => Regex.Matches(page, @"href=""all\.aspx\?id=(\d+)""").Select(m => long.Parse(m.Groups[1].Value)).ToList();

    [Fact]
    public void AnArticleIsAddedUnderACategoryListedViewedAndEdited()
    {
        // The category row is inserted directly; its numeric Id is what the dropdown posts.
        site.Query("insert into CalmeLor_Class(ClassId,ClassName,ClassList,ClassPre,ClassTj,ClassKind) values('n1','文类','n1,','0',1,0)");
        string cat = site.Query("select Id from CalmeLor_Class where ClassId='n1'").Single()[0].ToString();
        var admin = site.Admin();
        string page = admin.Get("administrator/news/add.aspx");
        var noCategory = new Dictionary<string, string> { ["txttitle"] = "无类", ["ImageButton_add.x"] = "1", ["ImageButton_add.y"] = "1" };
        // Without DdlMenu the add is refused and no row is written.
        Assert.Contains("请选择所属分类", admin.Post("administrator/news/add.aspx", page, noCategory));
        Assert.Empty(site.Query("select * from CalmeLor_news where title='无类'"));
        string reply = admin.Post("administrator/news/add.aspx", page, new()
        {
            ["txttitle"] = "文章一", ["DdlMenu"] = cat, ["txtpic"] = "a.jpg", ["FCKeditor1"] = "<p>正文</p>", ["txtinfor"] = "来源甲",
            ["txturl"] = "http://example.test/", ["txtding"] = "on", ["ImageButton_add.x"] = "1", ["ImageButton_add.y"] = "1",
        });
        Assert.Contains("录入新闻--<b>[文章一]</b>--成功", reply);
        long bh = (long)site.Query("select bh from CalmeLor_news where title='文章一'").Single()[0];
        Assert.Contains(bh, Listed(admin.Get(Admin)));

        page = admin.Get("administrator/news/all.aspx?id=" + bh);
        var shown = new[] { "lbltitle", "lblpic", "lblzhaiyao", "lblbigclassname", "lblcontents", "lblinfor", "lblauthor", "lblurl", "lbltag", "lbladmin_user", "lblding", "lblhits", "lblK" }
            .Select(id => Label(page, id));
        // Fields left empty are filled by the page: the summary is the title plus a suffix, author
        // and admin user come from the login, and the tag is the title. The ticked ding box shows
        // "1", and K shows "YES".
        Assert.Equal(new[] { "文章一", "a.jpg", "文章一-[摘要]", cat, "<p>正文</p>", "来源甲", "admin", "http://example.test/", "文章一", "admin", "1", "0", "YES" }, shown);
        Assert.NotEmpty(Label(page, "lbltime"));

        page = admin.Get("administrator/news/edit.aspx?id=" + bh);
        Assert.Contains($"<option selected=\"selected\" value=\"{cat}\">", page);
        // A null txtK drops that box, so K becomes NO, while ding stays 1 because the page posts
        // its current value back.
        reply = admin.Post("administrator/news/edit.aspx?id=" + bh, page, new() { ["txttitle"] = "文章二", ["txtK"] = null, ["txthits"] = "7", ["ImageButton_add"] = "保存" });
        Assert.Contains("编辑新闻--<b>[文章二]</b>--成功", reply);
        Assert.Equal(new object[] { "文章二", 1L, "NO", 7L, long.Parse(cat), "<p>正文</p>" }, Row(bh));

        // An unknown id redirects to Message.aspx with z=no.
        admin.Get("administrator/news/all.aspx?id=99999");
        Assert.Contains("Message.aspx", admin.Url);
        Assert.EndsWith("z=no", admin.Url);
    }

    [Fact]
    public void RecommendAndVerifyToggleOneByOneAndInBatches()
    {
        long a = Insert("切甲"), b = Insert("切乙"), c = Insert("切丙");
        var admin = site.Admin();
        string page = admin.Get(Admin);
        // Each row's toggle link carries the current value; following it flips the stored value,
        // and the new link then carries the new value.
        Assert.Contains($"admin.aspx?t=ding&amp;id={a}&amp;ding=0", page);
        page = admin.Get($"{Admin}?t=ding&id={a}&ding=0");
        Assert.Equal(1L, Row(a)[1]);
        Assert.Contains($"admin.aspx?t=ding&amp;id={a}&amp;ding=1", page);
        admin.Get($"{Admin}?t=ding&id={a}&ding=1");
        Assert.Equal(0L, Row(a)[1]);

        page = admin.Get($"{Admin}?t=K&id={a}&K=NO");
        Assert.Equal("YES", Row(a)[2]);
        Assert.Contains($"admin.aspx?t=K&amp;id={a}&amp;K=YES", page);
        admin.Get($"{Admin}?t=K&id={a}&K=YES");
        Assert.Equal("NO", Row(a)[2]);

        page = admin.Get(Admin);
        // The batch recommend ticks a and b, and the reply counts 2.
        string reply = admin.Post(Admin, page, new() { [Box(page, a)] = "on", [Box(page, b)] = "on", ["ImageButton_ding.x"] = "1", ["ImageButton_ding.y"] = "1" });
        Assert.Contains("批量推荐<b>2</b>", reply);
        page = admin.Get(Admin);
        admin.Post(Admin, page, new() { [Box(page, b)] = "on", [Box(page, c)] = "on", ["ImageButton_K.x"] = "1", ["ImageButton_K.y"] = "1" });
        // Ding reads 1, 1, 0 and K reads NO, YES, YES for a, b, c: a was not in the K batch, so it
        // keeps the NO set above.
        Assert.Equal(new object[] { 1L, 1L, 0L, "NO", "YES", "YES" }, new[] { a, b, c }.Select(x => Row(x)[1]).Concat(new[] { a, b, c }.Select(x => Row(x)[2])));
    }

    [Fact]
    public void TheListIsPagedBy18NewestFirstAndRowsAreDeletedByLinkAndInBatch()
    {
        // Twenty new rows guarantee a second page even when no other test has left rows behind.
        var ids = Enumerable.Range(1, 20).Select(i => Insert("页" + i)).ToList();
        // The total includes rows left by other tests, so the page count is derived from it. With
        // 20 rows, (20 + 17) / 18 = 2 page links.
        long count = (long)site.Query("select count(*) from CalmeLor_news").Single()[0];
        var all = site.Query("select bh from CalmeLor_news order by bh desc").Select(r => (long)r[0]).ToList();
        var admin = site.Admin();
        string page = admin.Get(Admin);
        // The first page lists the 18 highest bh values, newest first.
        Assert.Equal(all.Take(18), Listed(page));
        Assert.Equal(Enumerable.Range(1, (int)((count + 17) / 18)).Select(i => $"admin.aspx?page={i}"),
            Regex.Matches(page, @"href=""(admin\.aspx\?page=\d+)""").Select(m => m.Groups[1].Value));
        Assert.Equal(all.Skip(18).Take(18), Listed(admin.Get(Admin + "?page=2")));

        // Deleting by link removes the row and returns the list without it.
        page = admin.Get($"{Admin}?t=del&id={ids[19]}");
        Assert.Null(Row(ids[19]));
        Assert.DoesNotContain(ids[19], Listed(page));
        // The batch delete removes the two ticked rows only, and the neighbouring row remains.
        string reply = admin.Post(Admin, page, new() { [Box(page, ids[18])] = "on", [Box(page, ids[17])] = "on", ["ImageButton_all_del.x"] = "1", ["ImageButton_all_del.y"] = "1" });
        Assert.Contains("批量删除<b>2</b>", reply);
        Assert.Null(Row(ids[18]));
        Assert.Null(Row(ids[17]));
        Assert.NotNull(Row(ids[16]));
    }
}
