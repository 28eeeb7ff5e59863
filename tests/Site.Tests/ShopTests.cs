/*
 * Exercises the shop's public pages and the admin cmd.aspx page. cmd.aspx adds streets, types and
 * help rows, and writes a static home page. The tests then check the lists, product pages, shop
 * pages and static file that show these rows. Rows are either added through cmd.aspx or inserted
 * directly, then found again by their distinct names.
 */
using Xunit;

namespace Site.Tests;

[Collection("site")]
public class ShopTests(Site site)
{
    /// <summary>
    /// The admin command page that every Post call goes to.
    /// </summary>
    const string Cmd = "shop/admin/cmd.aspx";

    /// <summary>
    /// Fetches cmd.aspx again for each post, so every call posts against a newly rendered form.
    /// </summary>
    string Post(Client c, Dictionary<string, string> fields) => c.Post(Cmd, c.Get(Cmd), fields);

    /// <summary>
    /// Returns the first column of the first row as a long, and throws when the query returns no
    /// rows.
    /// </summary>
    long Id(string sql) => (long)site.Query(sql)[0][0];

    [Fact]
    public void StreetsAndTypesAddedOnCmdShowOnHomeAndInTheSidebar()
    {
        var c = new Client(site);
        // The street is sent with surrounding spaces. The later exact-match query on the bare name
        // shows the page trims it.
        Assert.Contains("成功", Post(c, new() { ["street_text"] = " 建设路甲 ", ["Button1"] = "添加街道" }));
        Assert.Contains("成功", Post(c, new() { ["cp_type_text"] = "服装类甲", ["Button2"] = "添加产品分类" }));
        Assert.Contains("成功", Post(c, new() { ["shop_type_text"] = "专卖店甲", ["Button3"] = "添加店铺分类" }));
        Assert.Single(site.Query("select id from street where street_name='建设路甲'"));
        string home = new Client(site).Get("shop/Default.aspx");
        Assert.Contains(">建设路甲<", home);
        Assert.Contains(">服装类甲<", home);
        Assert.Contains(">专卖店甲<", home);
        // The map page lists product types as well.
        Assert.Contains(">服装类甲<", new Client(site).Get("shop/map.aspx"));
    }

    [Fact]
    public void HelpRowInsertedThroughCmdSqlShowsOnHelpPage()
    {
        // TextBox1 with Button4 runs the given SQL text as it stands; here it inserts a help row.
        Post(new Client(site), new() { ["TextBox1"] = "insert into help (help_tiele, help_content) values ('如何购物乙', '先注册乙')", ["Button4"] = "执行" });
        string help = new Client(site).Get("shop/help.aspx?id=" + Id("select id from help where help_tiele='如何购物乙'"));
        Assert.Contains("如何购物乙", help);
        Assert.Contains("先注册乙", help);
    }

    [Fact]
    public void ShopAndItsProductsShowOnListsAndPages()
    {
        site.Query("insert into shop (user_name, user_password, shop_name, shop_address, shop_content, shop_tel, street_id, street_no, shop_mark) values ('owner丙', 'pw', '丙记小店', '新华路丙', '老字号丙', '0377-1234', 1, 18, 5)");
        long shop = Id("select shop_id from shop where shop_name='丙记小店'");
        site.Query($"insert into cp (cp_name, cp_type_id, cp_url, cp_content, shop_name, cp_price) values ('丙牌茶叶', 1, 'tea.jpg', '好茶丙', '{shop}', '88')");
        // A product under another shop id, which this shop's own product page must leave out.
        site.Query("insert into cp (cp_name, cp_type_id, cp_url, cp_content, shop_name, cp_price) values ('别家商品丙', 1, 'x.jpg', '', '99999', '1')");
        long cp = Id("select id from cp where cp_name='丙牌茶叶'");
        var c = new Client(site);
        string cpLink = $"cp.aspx?id={cp}\">丙牌茶叶", shopLink = $"shop.aspx?id={shop}\">丙记小店", products = $"ShopProductsPage.aspx?shop_id={shop}";

        string home = c.Get("shop/Default.aspx");
        Assert.Contains(cpLink, home);
        Assert.Contains(shopLink, home);
        Assert.Contains(cpLink, c.Get("shop/cp_list.aspx"));

        string product = c.Get($"shop/cp.aspx?id={cp}");
        Assert.Contains("丙牌茶叶-南阳网店", product);
        Assert.Contains("好茶丙", product);
        Assert.Contains(">88<", product);
        // The insert sets no date, so it comes from the table default, which calls the getdate
        // function Site.Query registers with local time; hence today's date is expected.
        Assert.Contains("上架日期:<span id=\"Label4\">" + DateTime.Now.ToString("yyyy-MM-dd"), product);
        // The S_ copy is the shown image and the W_ copy the link target, both under ImgUpload.
        Assert.Contains("src=\"ImgUpload/S_tea.jpg\"", product);
        Assert.Contains("href=\"ImgUpload/W_tea.jpg\"", product);
        Assert.Contains($"show_car.aspx?id={cp}\"", product);

        string list = c.Get("shop/shop_list.aspx");
        Assert.Contains(shopLink, list);
        Assert.Contains(products, list);

        string page = c.Get($"shop/shop.aspx?id={shop}");
        Assert.Contains("丙记小店-南阳网店", page);
        Assert.Contains("0377-1234", page);
        Assert.Contains("118号", page);
        Assert.Contains(products + "\"", page);

        string own = c.Get("shop/" + products);
        Assert.Contains(cpLink, own);
        Assert.DoesNotContain("别家商品丙", own);
        // A non-numeric shop_id lists none of the shop's products.
        Assert.DoesNotContain("丙牌茶叶", c.Get("shop/ShopProductsPage.aspx?shop_id=abc"));
    }

    [Fact]
    public void Button5WritesTheHomePageToShopIndexHtml()
    {
        site.Query("insert into street (street_name) values ('人民路丁')");
        string reply = Post(new Client(site), new() { ["Button5"] = "生成静态首页" });
        Assert.Contains("生成静态首页", reply);
        // The reply is the cmd page itself, not the home page.
        Assert.DoesNotContain("最新产品", reply);
        // index.html lands in site/shop under the run directory and holds the home page as
        // rendered with the new street.
        string file = File.ReadAllText(Path.Combine(site.RunDir, "site", "shop", "index.html"));
        Assert.Contains(">人民路丁<", file);
        Assert.DoesNotContain("生成静态首页", file);
        // The written file is also served by the site at shop/index.html.
        Assert.Contains(">人民路丁<", new Client(site).Get("shop/index.html"));
    }

    /// <summary>
    /// Each page is only checked to open and show its heading.
    /// </summary>
    [Fact]
    public void PagesWithNoServerLogicOpen()
    {
        var c = new Client(site);
        foreach (var (path, title) in new[] { ("admin/admin_cp", "产品管理"), ("admin/admin_user", "会员管理"), ("admin/help", "帮助管理"),
            ("admin/Validata", "验证"), ("user/edit-cp", "修改产品"), ("user/edit-user", "修改资料") })
            Assert.Contains($"<h2>{title}</h2>", c.Get($"shop/{path}.aspx"));
    }
}
