/*
 * Checks the article front pages and the template tag system: custom tags, the tag builder's
 * preview, and loop tags with their options. Categories, articles and templates are inserted
 * directly, and each helper returns the new row's key through max(). Pages are then fetched as a
 * guest or as the admin. Titles and Part cut the rendered HTML down to article link texts between
 * marker pairs, so one template can test several tags at once.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests;

[Collection("site")]
public class TemplateTests(Site site)
{
    /// <summary>
    /// The highest key is taken as the row just inserted, which holds because the collection runs
    /// tests one at a time.
    /// </summary>
    long Last(string table, string key) => (long)site.Query($"select max({key}) from {table}")[0][0];

    long Category(string name)
    {
        // The name fills ClassId, ClassName and ClassList alike.
        site.Query($"insert into CalmeLor_Class (ClassId, ClassName, ClassList, ClassPre, ClassTj, ClassOrder, ClassKind) values ('{name}', '{name}', '{name}', '0', 1, 1, 0)");
        return Last("CalmeLor_Class", "Id");
    }

    long Article(string title, long category, int ding = 0, string k = "YES")
    {
        // Every article gets the same fixed time. ding 1 marks an article for hot and topic lists,
        // and K "NO" keeps it off the front pages.
        site.Query($"insert into CalmeLor_news (title, contents, author, bigclassname, ding, K, hits, time) values ('{title}', '<p>正文{title}</p>', '作者', {category}, {ding}, '{k}', 0, '2024-05-06 07:08:09.000')");
        return Last("CalmeLor_news", "bh");
    }

    /// <summary>A template file under templet/ with its row (class "list"); list.aspx?templet= shows it.</summary>
    long Template(string file, string text)
    {
        // The file goes into the run copy's site/templet folder, and the row names it.
        File.WriteAllText(Path.Combine(site.RunDir, "site", "templet", file), text);
        site.Query($"insert into CalmeLor_template (name, class_name, file_name) values ('{file}', 'list', '{file}')");
        return Last("CalmeLor_template", "bh");
    }

    /// <summary>
    /// Returns the link texts of all anchors to /Articls/show.aspx, in page order.
    /// </summary>
    static List<string> Titles(string html) => Regex.Matches(html, @"<a href=""/Articls/show\.aspx[^""]*"">([^<]*)</a>").Select(m => m.Groups[1].Value).ToList();
    /// <summary>
    /// Returns the text between "M[" and "]M" for the given mark, across lines and up to the first
    /// closing mark. For "X[&lt;b&gt;hello&lt;/b&gt;]X" it gives "&lt;b&gt;hello&lt;/b&gt;", and it
    /// gives "" if the markers are missing.
    /// </summary>
    static string Part(string html, string mark) => Regex.Match(html, mark + @"\[(.*?)\]" + mark, RegexOptions.Singleline).Groups[1].Value;

    [Fact]
    public void CustomTagIsAddedEditedAndDeletedAndItsContentShowsWhereATemplateHoldsIt()
    {
        // The template holds only the tag, between X markers.
        long t = Template("t_custom.html", "<p>X[{greet_t}]X</p>");
        var admin = site.Admin();
        string page = admin.Get("administrator/tag/tag_Custom.aspx");
        page = admin.Post("administrator/tag/tag_Custom.aspx", page, new() { ["TextBox_TagName"] = "问候", ["TextBox_tag"] = "{greet_t}", ["TextBox_tag_content"] = "<b>hello</b>", ["Button_addTag"] = "添加标签" });
        long id = Last("CalmeLor_CustomTag", "id");
        Assert.Contains($"edit_tag_Custom.aspx?id={id}", page);
        // A fresh guest client sees the tag's content in place of {greet_t}.
        Assert.Equal("<b>hello</b>", Part(new Client(site).Get($"Articls/list.aspx?templet={t}"), "X"));

        string edit = admin.Get($"administrator/tag/edit_tag_Custom.aspx?id={id}");
        Assert.Contains("{greet_t}", edit);
        admin.Post($"administrator/tag/edit_tag_Custom.aspx?id={id}", edit, new() { ["TextBox_tag_content"] = "<i>bye</i>", ["Button_addTag"] = "保存" });
        Assert.Equal("<i>bye</i>", Part(new Client(site).Get($"Articls/list.aspx?templet={t}"), "X"));

        Assert.DoesNotContain($"edit_tag_Custom.aspx?id={id}", admin.Get($"administrator/tag/tag_Custom.aspx?del=del&id={id}"));
        // Once the tag is deleted, its text is left in the page as written.
        Assert.Equal("{greet_t}", Part(new Client(site).Get($"Articls/list.aspx?templet={t}"), "X"));
    }

    [Fact]
    public void BuilderTagForACategoryPreviewsThatCategorysArticles()
    {
        long cat = Category("生成栏目"), other = Category("别的栏目");
        long b1 = Article("生成一", cat), b2 = Article("生成二", cat);
        Article("别的文章", other);
        var admin = site.Admin();
        string page = admin.Get("administrator/tag/tag_new.aspx");
        // The option value of the content-template entry in the builder's list; it later appears
        // as templet= in the preview links.
        string show = Regex.Match(page, @"<option value=""(\d+)"">内容模板</option>").Groups[1].Value;
        // LinkButton_stup builds the tag into TextBox_HTML. The textarea content is HTML-encoded,
        // hence the decode.
        page = admin.Post("administrator/tag/tag_new.aspx", page, new() { ["DdlMenu"] = cat.ToString(), ["DropDownList_list"] = show, ["TextBox_top"] = "5" }, "LinkButton_stup");
        string tag = WebUtility.HtmlDecode(Regex.Match(page, @"id=""TextBox_HTML"">\s*(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value);
        Assert.Contains($"type=\"{cat}\"", tag);
        // LinkButton_star posts back for the preview, with no fields added to the page.
        page = admin.Post("administrator/tag/tag_new.aspx", page, new(), "LinkButton_star");
        string preview = Regex.Match(page, @"<span id=""Label_inter_HTML"">(.*?)</span>", RegexOptions.Singleline).Groups[1].Value;
        // Only the chosen category's articles appear, newest first.
        Assert.Equal(new[] { "生成二", "生成一" }, Titles(preview));
        // Preview links start at the site root, so the leading slash is dropped for Client.
        string link = WebUtility.HtmlDecode(Regex.Match(preview, @"href=""/([^""]*)""").Groups[1].Value); // from the site's root
        Assert.Equal($"Articls/show.aspx?id={b2}&templet={show}", link);
        Assert.Contains("<h1>生成二</h1>", admin.Get(link));
    }

    [Fact]
    public void FrontPagesListPageAndShowTheVerifiedArticles()
    {
        long cat = Category("前台栏目");
        // Creates eleven articles, 前台01 to 前台11, with only 前台03 marked ding 1; bh[i-1] belongs to
        // 前台{i}.
        var bh = Enumerable.Range(1, 11).Select(i => Article($"前台{i:00}", cat, i == 3 ? 1 : 0)).ToList();
        long hidden = Article("未审核", cat, 1, "NO");
        var guest = new Client(site);

        string home = guest.Get("Articls/default.aspx");
        Assert.Contains("前台11", home);
        Assert.DoesNotContain("未审核", home);
        Assert.Contains("<div class=\"head\">", home);

        string first = guest.Get("Articls/list.aspx");
        // Newest first, with the unverified article skipped.
        Assert.Equal("前台11", Titles(first)[0]);
        Assert.Contains("<b>1</b>", first);
        string next = WebUtility.HtmlDecode(Regex.Match(first, @"<a href=""([^""]*)"">2</a>").Groups[1].Value);
        Assert.Equal("list.aspx?page=2", next);
        string second = guest.Get("Articls/" + next);
        // Page 2 starting at 前台01 means page 1 held the ten rows 前台11 down to 前台02.
        Assert.Equal("前台01", Titles(second)[0]);
        Assert.Contains("<b>2</b>", second);

        // bh[4] is 前台05.
        string show = guest.Get($"Articls/show.aspx?id={bh[4]}");
        Assert.Contains("<h1>前台05</h1>", show);
        Assert.Contains("<p>正文前台05</p>", show);
        Assert.Contains("栏目:前台栏目", show);
        Assert.Contains("时间:2024-05-06 07:08", show);
        Assert.Contains("文章不存在", guest.Get($"Articls/show.aspx?id={hidden}"));
        // A hidden article and a missing id both give the not-found text.
        Assert.Contains("文章不存在", guest.Get("Articls/show.aspx"));

        string topic = guest.Get("Articls/Dissertation.aspx");
        Assert.Contains("专题推荐", topic);
        // 前台03, the ding article, appears before the latest-articles heading.
        Assert.Contains("前台03", topic.Split("<h2>最新文章</h2>")[0]);
        Assert.DoesNotContain("未审核", topic);
        // An unknown template id falls back to the plain list.
        Assert.Contains("<h2>文章列表</h2>", guest.Get("Articls/list.aspx?templet=9999"));
    }

    [Fact]
    public void LoopTagOptionsSelectRecommendedShortenTitlesAndRunOwnSql()
    {
        long cat = Category("选项栏目");
        // Q1 and Q3 are ding 1, Q2 is not, and Q5 is unverified.
        long q1 = Article("Q1-甲", cat, 1), q2 = Article("Q2-乙", cat), q3 = Article("Q3-丙", cat, 1);
        long q5 = Article("Q5-未审", cat, 0, "NO");
        // Doubled braces in the interpolated string give literal { and } in the template.
        long t = Template("t_options.html",
            $"B[{{loop type=\"{cat}\" hot=\"1\"}}]B C[{{loop type=\"{cat}\" title=\"2\"}}]C " +
            $"E[{{loop sql=\"select bh,title from CalmeLor_news where bh in ({q5},{q1}) order by bh desc\"}}]E");
        string html = new Client(site).Get($"Articls/list.aspx?templet={t}");
        // hot="1" keeps only the ding articles, newest first.
        Assert.Equal(new[] { "Q3-丙", "Q1-甲" }, Titles(Part(html, "B")));
        // title="2" cuts each title to two characters, and Q5 stays out.
        Assert.Equal(new[] { "Q3", "Q2", "Q1" }, Titles(Part(html, "C")));
        // An own sql loop runs as written, so the unverified Q5 shows and the order is the
        // query's.
        Assert.Equal(new[] { "Q5-未审", "Q1-甲" }, Titles(Part(html, "E")));
    }
}
