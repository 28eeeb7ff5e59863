/*
 * Tests the category manager for ClassKind=0: adding categories, editing one and moving its
 * subtree, saving orders, and deleting. Each row keeps ClassList, the comma-terminated path of
 * ClassIds from the root down to itself; ClassPre, the parent's ClassId ("0" at the root); and
 * ClassTj, its depth. The tests check these columns through site.Query and also check the indented
 * tree the page renders. Repeater rows are addressed by their generated control prefix, which Ctl
 * finds.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests;

[Collection("site")]
public class ClassTests(Site site)
{
    /// <summary>
    /// The query string selects the category kind, and every test here uses kind 0.
    /// </summary>
    const string Index = "administrator/class/index.aspx?ClassKind=0";

    /// <summary>Adds a category through the page (parent "0" = root) and returns its ClassId.</summary>
    string Add(Client admin, ref string page, string name, string parent = "0")
    {
        // The returned page is kept through ref, so the next Add posts back fresh state whose
        // dropdown already lists the new category as a parent. Names go into the SQL as is, so
        // they must hold no quote, and they must be unique because Single is used.
        page = admin.Post(Index, page, new() { ["txtClassName"] = name, ["DdlMenu"] = parent, ["btnAdd"] = "添加栏目" });
        return (string)site.Query($"select ClassId from CalmeLor_Class where ClassName='{name}'").Single()[0];
    }

    /// <summary>
    /// Gives null once the row is gone, as it is after a delete.
    /// </summary>
    object[] Row(string classId) =>
        site.Query($"select ClassName,ClassList,ClassPre,ClassTj,ClassOrder from CalmeLor_Class where ClassId='{classId}'").SingleOrDefault();

    /// <summary>
    /// Maps a ClassId to the ctl segment of the repeater row whose hidden txtClassId holds it, such
    /// as "ctl02". That row's buttons and order box are named from this segment. The result is
    /// empty when no row matches.
    /// </summary>
    static string Ctl(string page, string classId) =>
        Regex.Match(page, @"name=""rptMenuList\$(ctl\d+)\$txtClassId"" value=""" + classId + @"""").Groups[1].Value;

    [Fact]
    public void CategoriesAreAddedAtRootAndUnderAParentAndShownIndented()
    {
        var admin = site.Admin();
        string page = admin.Get(Index);
        Assert.Contains("onclick=\"return ChkInput()", page);
        Assert.Contains("function ChkInput()", page);
        string a = Add(admin, ref page, "类甲"), c = Add(admin, ref page, "类甲子", a);

        // A root category: ClassList is its own id plus a comma, the parent is "0", the depth is 1
        // and the order is 0.
        Assert.Equal(new object[] { "类甲", a + ",", "0", 1L, 0L }, Row(a));
        // The child's list extends the parent's: for parent a and child c it is "a,c,", at depth
        // 2.
        Assert.Equal(new object[] { "类甲子", a + "," + c + ",", a, 2L, 0L }, Row(c));
        // The child is drawn with a 40px indent and the tree images, and the root is drawn in
        // bold.
        Assert.Matches(@"width:40px;[^>]*><img src=images/t.gif[^>]*><img src=images/file.gif[^>]*></span><span[^>]*>类甲子<", page);
        Assert.Matches(@"<span[^>]*font-weight:bold;[^>]*>类甲<", page);
        // The parent dropdown puts one full-width space per level before the branch mark.
        Assert.Contains($"<option value=\"{c}\">　├ 类甲子</option>", page);

        // The news dropdowns list the same tree by the numeric Id.
        long id = (long)site.Query($"select Id from CalmeLor_Class where ClassId='{c}'").Single()[0];
        // Here the option value is the numeric Id column, not the ClassId string.
        Assert.Contains($"<option value=\"{id}\">　├ 类甲子</option>", admin.Get("administrator/news/add.aspx"));
    }

    [Fact]
    public void EditingRenamesAndMovesTheWholeSubtreeUnderAnotherParent()
    {
        var admin = site.Admin();
        string page = admin.Get(Index);
        string p = Add(admin, ref page, "移P"), q = Add(admin, ref page, "移Q");
        string r = Add(admin, ref page, "移R", p), s = Add(admin, ref page, "移S", r);

        // Posting the row's btnedit as the event target loads that category into the form in edit
        // mode.
        page = admin.Post(Index, page, new(), $"rptMenuList${Ctl(page, p)}$btnedit");
        Assert.Contains("value=\"移P\" name=\"txtClassName\"", page);
        Assert.Contains($"name=\"HidClassId\" value=\"{p}\"", page);
        // The dropdown selects the root because p sits at the root, and btnAdd is hidden while
        // editing.
        Assert.Contains("<option selected=\"selected\" value=\"0\">", page);
        Assert.DoesNotContain("name=\"btnAdd\"", page);

        // Moving p from the root under q: every descendant's ClassList gains q as a prefix and its
        // depth rises by one. For example, s goes from "p,r,s," at depth 3 to "q,p,r,s," at depth
        // 4. The ClassPre values of r and s are unchanged.
        page = admin.Post(Index, page, new() { ["txtClassName"] = "移P2", ["DdlMenu"] = q, ["btnEdit"] = "保存修改" });
        Assert.Contains("alert('栏目保存成功！')", page);
        Assert.Equal(new object[] { "移P2", $"{q},{p},", q, 2L, 0L }, Row(p));
        Assert.Equal(new object[] { "移R", $"{q},{p},{r},", p, 3L, 0L }, Row(r));
        Assert.Equal(new object[] { "移S", $"{q},{p},{r},{s},", r, 4L, 0L }, Row(s));
        Assert.Contains($"<option value=\"{s}\">　　　├ 移S</option>", page);
        Assert.Contains("name=\"btnAdd\"", page);
    }

    [Fact]
    public void OrdersAreSavedRowByRowAndDeleteRemovesOnlyTheOneRow()
    {
        var admin = site.Admin();
        string page = admin.Get(Index);
        string x = Add(admin, ref page, "序X"), y = Add(admin, ref page, "序Y", x);

        // Only x's order box is changed; every other row posts back the value it already shows.
        page = admin.Post(Index, page, new() { [$"rptMenuList${Ctl(page, x)}$txtOrder"] = "3", ["BtnSave"] = "保存排序" });
        Assert.Contains("alert('所有设定的栏目顺序都已保存成功！')", page);
        Assert.Equal(3L, Row(x)[4]);

        // A non-numeric order fails for that one row and is counted in the reply, while x keeps
        // order 3.
        page = admin.Post(Index, page, new() { [$"rptMenuList${Ctl(page, y)}$txtOrder"] = "abc", ["BtnSave"] = "保存排序" });
        Assert.Contains("共有1条记录保存失败", page);
        Assert.Equal(3L, Row(x)[4]);

        // The row's btndelete is raised as the event target.
        page = admin.Post(Index, page, new(), $"rptMenuList${Ctl(page, x)}$btndelete");
        Assert.Contains("alert('所选栏目删除成功！')", page);
        Assert.Null(Row(x));
        Assert.Equal(x, Row(y)[2]); // the child stays, still naming the removed parent
        Assert.DoesNotContain(">序X<", page);
    }
}
