/*
 * Tests the template file manager, which lists the site's templet folder in a GridView and acts on
 * the rows ticked through their CheckBox1. A row is found by the link text that shows its name. An
 * action posts a button together with the boxes of the chosen rows, and opening a row posts its
 * LinkButton1. Results are checked both in the page and on disk under site.RunDir. Tests that need
 * a clean folder work in a new one made by InFolder, so they do not see each other's files.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests;

[Collection("site")]
public class FileManagerTests(Site site)
{
    const string Fm = "administrator/FileManager/Default.aspx";
    /// <summary>
    /// The manager's root folder on disk, which is compared with the current path the page shows
    /// after Disk has normalized it.
    /// </summary>
    string Templet => Path.Combine(site.RunDir, "site", "templet");

    /// <summary>The control-name prefix of the grid row showing the given name.</summary>
    static string Row(string page, string name)
    {
        // Singleline lets a row span several lines, and the lazy match keeps each match to one tr.
        // The name is HTML-encoded first because the grid renders it encoded, and it must end a
        // link's text after a > or a space.
        foreach (Match tr in Regex.Matches(page, @"<tr>.*?</tr>", RegexOptions.Singleline))
            if (Regex.IsMatch(tr.Value, @"[> ]" + Regex.Escape(WebUtility.HtmlEncode(name)) + @"\s*</a>"))
                return Regex.Match(tr.Value, @"GridView1\$ctl\d+\$").Value;
        // The exception carries the whole page, so a failure shows what was actually listed.
        throw new Exception("no row " + name + " in " + page);
    }

    /// <summary>
    /// Unlike Row, this does not HTML-encode the name, so it suits plain names such as the "Root"
    /// and "Superior" navigation rows.
    /// </summary>
    static bool Lists(string page, string name) => Regex.IsMatch(page, @"[> ]" + Regex.Escape(name) + @"\s*</a>");
    /// <summary>
    /// The label text is HTML-decoded, giving the folder on disk that the list shows.
    /// </summary>
    static string Current(string page) => WebUtility.HtmlDecode(Regex.Match(page, @"id=""lblCurrentPath"">([^<]*)<").Groups[1].Value);
    /// <summary>
    /// Turns backslashes in a shown path into forward slashes before it is compared with a path
    /// built by Path.Combine.
    /// </summary>
    static string Disk(string path) => path.Replace('\\', '/');

    /// <summary>
    /// Raising a row's LinkButton1 opens it: a folder becomes the current folder, and a file goes
    /// to the editor.
    /// </summary>
    string Open(Client c, string page, string name) => c.Post(Fm, page, new(), Row(page, name) + "LinkButton1");

    string Act(Client c, string page, string button, Dictionary<string, string> fields, params string[] chosen)
    {
        // Any non-null value works here, because posting the button's name is what selects the
        // action.
        fields[button] = "x";
        // Rows are looked up in the page before the post, so every chosen name must be listed in
        // the current folder.
        foreach (var n in chosen) fields[Row(page, n) + "CheckBox1"] = "on";
        return c.Post(Fm, page, fields);
    }

    /// <summary>An admin in a fresh folder of its own under the root.</summary>
    (Client, string) InFolder(string folder)
    {
        // The folder is created and then opened, so the returned page shows it as the current
        // folder.
        var c = site.Admin();
        var page = c.Get(Fm);
        page = Act(c, page, "btnCreateFolder", new() { ["TextBox2"] = folder });
        return (c, Open(c, page, folder));
    }

    [Fact]
    public void CreateUploadAndEditAFile()
    {
        var c = site.Admin();
        var page = c.Get(Fm);
        // Both navigation links are listed even at the root.
        Assert.True(Lists(page, "Root") && Lists(page, "Superior"));
        Assert.Equal(Templet, Disk(Current(page)));
        page = Act(c, page, "btnCreateFolder", new() { ["TextBox2"] = "j14" });
        Assert.True(Directory.Exists(Path.Combine(Templet, "j14")));
        page = Open(c, page, "j14");
        page = Act(c, page, "btnCreateFile", new() { ["TextBox4"] = "页面.html" });
        Assert.True(Lists(page, "页面.html"));
        // The file is stored in the current folder shown by the page being posted.
        page = c.Upload(Fm, page, new() { ["btnUpload"] = "x" }, "FileUpload1", "up.txt", Encoding.UTF8.GetBytes("uploaded"), "text/plain");
        Assert.True(Lists(page, "up.txt"));
        Assert.Equal("uploaded", File.ReadAllText(Path.Combine(Templet, "j14", "up.txt")));

        page = Open(c, page, "up.txt");
        // Opening a file moves to edit.aspx with the file given in the query.
        Assert.Contains("edit.aspx?page=", c.Url);
        Assert.Contains("uploaded", page);
        // The relative edit URL is reused, so the post goes back to the same file.
        string edit = c.Url.Substring(site.Root.Length);
        page = c.Post(edit, page, new() { ["TextBox_HTML"] = "<p>已改</p>", ["ImageButton1.x"] = "1", ["ImageButton1.y"] = "1" });
        Assert.Contains("模板更新成功", page);
        Assert.Equal("<p>已改</p>", File.ReadAllText(Path.Combine(Templet, "j14", "up.txt")));
    }

    [Fact]
    public void CopyCutPasteRenameDeleteAndGoBackUp()
    {
        var (c, page) = InFolder("j15");
        string dir = Path.Combine(Templet, "j15");
        page = Act(c, page, "btnCreateFolder", new() { ["TextBox2"] = "sub" });
        page = Act(c, page, "btnCreateFile", new() { ["TextBox4"] = "a.txt" });
        page = Act(c, page, "btnCreateFile", new() { ["TextBox4"] = "b.txt" });
        File.WriteAllText(Path.Combine(dir, "sub", "in.txt"), "in");

        // A file and a folder are marked together; pasting into the same folder adds a copy of
        // a.txt under a prefixed name.
        page = Act(c, page, "btnCopy", new(), "a.txt", "sub");
        page = Act(c, page, "btnPaste", new());
        Assert.True(Lists(page, "复件 a.txt"));
        page = Act(c, page, "btnCopy", new(), "sub");
        page = Open(c, page, "sub");
        page = Act(c, page, "btnPaste", new());            // a folder into itself: nothing copied
        // Only the file written there directly is left in sub.
        Assert.Equal(new[] { "in.txt" }, Directory.GetFileSystemEntries(Path.Combine(dir, "sub")).Select(Path.GetFileName));
        page = Open(c, page, "Superior");
        Assert.Equal(dir, Disk(Current(page)));

        // A cut file is moved on paste: it appears in sub and is gone from the parent folder.
        page = Act(c, page, "btnCut", new(), "b.txt");
        page = Open(c, page, "sub");
        page = Act(c, page, "btnPaste", new());
        Assert.True(Lists(page, "b.txt"));
        Assert.False(File.Exists(Path.Combine(dir, "b.txt")));
        // Rename takes the new name from TextBox3 and applies it to the ticked row.
        page = Act(c, page, "btnRename", new() { ["TextBox3"] = "c.txt" }, "b.txt");
        Assert.True(Lists(page, "c.txt") && !Lists(page, "b.txt"));
        Assert.True(File.Exists(Path.Combine(dir, "sub", "c.txt")));
        page = Act(c, page, "btnDelete", new(), "c.txt");
        Assert.False(File.Exists(Path.Combine(dir, "sub", "c.txt")));
        page = Open(c, page, "Superior");

        // Renaming a folder keeps its contents.
        page = Act(c, page, "btnRename", new() { ["TextBox3"] = "sub2" }, "sub");
        Assert.True(File.Exists(Path.Combine(dir, "sub2", "in.txt")));
        // One delete removes a folder with its contents and a file at the same time.
        page = Act(c, page, "btnDelete", new(), "sub2", "复件 a.txt");
        Assert.Equal(new[] { "a.txt" }, Directory.GetFileSystemEntries(dir).Select(Path.GetFileName));
        page = Open(c, page, "Superior");
        Assert.Equal(Templet, Disk(Current(page)));
    }

    [Fact]
    public void StaysInsideTheRootAndEditsOnlyTheListedTypes()
    {
        var (c, page) = InFolder("rules");
        page = Open(c, page, "Superior");
        page = Open(c, page, "Superior");                  // at the root already
        Assert.Equal(Templet, Disk(Current(page)));
        // Superior at the root leaves the root as the current folder.
        Assert.True(Lists(page, "rules"));

        page = Open(c, page, "rules");
        File.WriteAllText(Path.Combine(Templet, "rules", "keep.txt"), "kept");
        // Creating a file that already exists leaves its contents untouched.
        page = Act(c, page, "btnCreateFile", new() { ["TextBox4"] = "keep.txt" });
        Assert.Equal("kept", File.ReadAllText(Path.Combine(Templet, "rules", "keep.txt")));
        page = c.Upload(Fm, page, new() { ["btnUpload"] = "x" }, "FileUpload1", "data.bin", Encoding.UTF8.GetBytes("raw"), "application/octet-stream");
        page = Open(c, page, "data.bin");
        // A file of a type the editor does not handle opens by its plain URL instead of the editor
        // page.
        Assert.EndsWith("/templet/rules/data.bin", c.Url);
        Assert.DoesNotContain("TextBox_HTML", page);

        // A page inside the site but outside templet, addressed with ~/.
        string outside = Path.Combine(site.RunDir, "site", "outside.html"), edit = "administrator/FileManager/edit.aspx?page=~/outside.html";
        File.WriteAllText(outside, "site page");
        c.Post(edit, c.Get(edit), new() { ["TextBox_HTML"] = "x", ["ImageButton1.x"] = "1", ["ImageButton1.y"] = "1" });
        // Posting new text for that page must not change it on disk.
        Assert.Equal("site page", File.ReadAllText(outside));
        string secret = Path.Combine(site.RunDir, "secret.txt");      // outside the site, by its disk path
        File.WriteAllText(secret, "not the site's");
        // The editor must not show that page's contents either.
        Assert.DoesNotContain("site page", c.Get(edit));
        // A full disk path outside the site, escaped into the query, must not be shown either.
        Assert.DoesNotContain("not the site's", c.Get("administrator/FileManager/edit.aspx?page=" + Uri.EscapeDataString(secret)));
    }
}
