/*
 * Drives the shop's customer and shop-owner pages over HTTP and checks the results directly in the
 * database through site.Query. Each test creates its own uniquely named products and users, so
 * tests can share one database without clashing. Product seeds rows directly, while carts,
 * registrations, orders and uploads go only through the pages. The helpers fetch a form page first
 * and post back against that page. Cart totals are read from the element with id "total" and
 * compared as strings.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests;

/// <summary>Shop accounts, cart, orders and product upload (web/shop).</summary>
[Collection("site")]
public class ShopAccountTests(Site site)
{
    /// <summary>
    /// Appends the first eight hex digits of a new GUID. Names stay distinct across tests and runs
    /// that share the database, and Product and the queries find rows by these names.
    /// </summary>
    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// Inserts a product and reads its id back by name, so the name must be unique or the first
    /// matching row is returned. The id is cast to long because the SQLite reader returns integer
    /// columns as Int64.
    /// </summary>
    long Product(string name, int price)
    {
        site.Query($"insert into cp(cp_name,cp_price,shop_name) values ('{name}','{price}','1')");
        return (long)site.Query($"select id from cp where cp_name='{name}'")[0][0];
    }

    List<object[]> Rows(string sql) => site.Query(sql);

    /// <summary>
    /// Delivery fields shared by every order post. Callers add either the register fields with
    /// Button1, or only Button2 for a logged-in member.
    /// </summary>
    static Dictionary<string, string> Order(string receiver) =>
        new() { ["TextBox_p_name"] = receiver, ["TextBox_address"] = "路1号", ["TextBox_tel"] = "123", ["TextBox_contents"] = "备注" };

    /// <summary>
    /// Returns the digits inside the element with id "total", or an empty string when the page has
    /// none. A missing total therefore fails the comparison instead of throwing.
    /// </summary>
    static string Total(string page) => Regex.Match(page, @"id=""total"">(\d+)<").Groups[1].Value;

    /// <summary>
    /// Fetches the registration form first, posts the account back against that page and returns
    /// the reply.
    /// </summary>
    string Register(Client client, string user, string password)
    {
        string page = client.Get("shop/add_user.aspx");
        return client.Post("shop/add_user.aspx", page, new() { ["txtUsername"] = user, ["txtPassword"] = password, ["txtPassword2"] = password, ["btnLogin"] = "注册" });
    }

    /// <summary>
    /// Same pattern as Register for the member login form; the reply is returned so callers can
    /// check for failure text or the cart link.
    /// </summary>
    string Login(Client client, string user, string password) =>
        client.Post("shop/login.aspx", client.Get("shop/login.aspx"), new() { ["txtUsername"] = user, ["txtPassword"] = password, ["btnLogin"] = "登录" });

    [Fact]
    public void GuestCartListsRowsAndTotalAndChangesAndDeletesThem()
    {
        string apple = Unique("苹果"), pear = Unique("梨");
        long a = Product(apple, 5), p = Product(pear, 7);
        var guest = new Client(site);
        guest.Get("shop/show_car.aspx?id=" + a);
        // The pear is added twice, and the cart keeps it as one row with quantity 2, so the total
        // is 5 + 2 × 7 = 19.
        guest.Get("shop/show_car.aspx?id=" + p);
        string page = guest.Get("shop/show_car.aspx?id=" + p);
        Assert.Contains(apple, page);
        Assert.Contains(pear, page);
        Assert.Equal("19", Total(page));

        // "Edit$0" is the GridView command argument that puts row 0, the apple, into edit mode.
        page = guest.Post("shop/show_car.aspx", page, new() { ["__EVENTARGUMENT"] = "Edit$0" }, "GridView1");
        // Takes the first input named under GridView1 in the edit-mode page, which the test treats
        // as the quantity box of the edited row.
        string box = Regex.Match(page, @"name=""(GridView1\$[^""]+)""").Groups[1].Value;
        page = guest.Post("shop/show_car.aspx", page, new() { [box] = "4", ["__EVENTARGUMENT"] = "Update$0" }, "GridView1");
        // Apple quantity 4 gives 4 × 5 + 2 × 7 = 34.
        Assert.Equal("34", Total(page));

        page = guest.Post("shop/show_car.aspx", page, new() { ["__EVENTARGUMENT"] = "Delete$1" }, "GridView1");
        Assert.DoesNotContain(pear, page);
        // With the pear row deleted, only 4 × 5 = 20 remains.
        Assert.Equal("20", Total(page));
        // Checks that the delete reached the car table, not just the grid.
        Assert.Single(Rows($"select * from car where cp_id in ({a},{p})"));
    }

    [Fact]
    public void GuestOrdersFromTheCartRegisteringAndTheCartFollows()
    {
        long a = Product(Unique("桃"), 6);
        var guest = new Client(site);
        string page = guest.Get("shop/show_car.aspx?id=" + a);
        string user = Unique("guest");
        var fields = Order("张三");
        // One post with Button1 both registers the guest and places the order.
        fields["txtUsername"] = user; fields["txtPassword"] = fields["txtPassword2"] = "pw1"; fields["Button1"] = "注册并下单";
        guest.Post("shop/show_car.aspx", page, fields);
        // prlce stores the cart total, which is 6 for the single peach.
        Assert.Equal(new object[] { 6L, "张三", "路1号" }, Rows($"select prlce,p_name,address from order_form where user_name='{user}'").Single());
        Assert.Single(Rows($"select * from users where user_name='{user}' and user_password='pw1'"));
        // The guest's cart row is reassigned to the new user name.
        Assert.Single(Rows($"select * from car where user_name='{user}' and cp_id={a}"));

        var other = new Client(site);                          // a taken name: no order under it
        page = other.Get("shop/show_car.aspx?id=" + a);
        fields["txtPassword"] = fields["txtPassword2"] = "pw2"; fields["TextBox_p_name"] = "李四";
        Assert.Contains("用户名已存在", other.Post("shop/show_car.aspx", page, fields));
        // The refused post adds neither an order nor a second cart row under the taken name.
        Assert.Single(Rows($"select * from order_form where user_name='{user}'"));
        Assert.Single(Rows($"select * from car where user_name='{user}'"));
    }

    [Fact]
    public void MemberRegistersLogsInWithTheGuestCartAndOrders()
    {
        string user = Unique("bob");
        var visitor = new Client(site);
        Assert.Contains("注册成功", Register(visitor, user, "b1"));
        // A second registration of the same name, with any password, is refused and leaves one
        // users row.
        Assert.DoesNotContain("注册成功", Register(new Client(site), user, "other"));
        Assert.Single(Rows($"select * from users where user_name='{user}'"));

        long a = Product(Unique("橙"), 3);
        var guest = new Client(site);
        guest.Get("shop/show_car.aspx?id=" + a);
        // A failed login must not move the guest cart to the user.
        Assert.Contains("登陆失败", Login(guest, user, "wrong"));
        Assert.Empty(Rows($"select * from car where user_name='{user}'"));
        // A good login replies with a link to the member's cart and moves the guest's cart row to
        // the user.
        Assert.Contains("show_car.aspx?user_id=" + user, Login(guest, user, "b1"));
        Assert.Single(Rows($"select * from car where user_name='{user}' and cp_id={a}"));

        string page = guest.Get("shop/show_car.aspx");
        Assert.Contains(user, page);
        // The member's cart shows the moved orange, so the total is 3.
        Assert.Equal("3", Total(page));
        // Button2 is the order button for a logged-in member, so no register fields are sent.
        var fields = Order("鲍"); fields["Button2"] = "下单";
        guest.Post("shop/show_car.aspx", page, fields);
        Assert.Equal(new object[] { 3L, "鲍" }, Rows($"select prlce,p_name from order_form where user_name='{user}'").Single());
    }

    [Fact]
    public void OrderPageShowsAndStoresTheCartTotalAndAGuestOrderLogsTheNewMemberInWithTheCart()
    {
        // 9 + 5 gives the 14 that the order page must show.
        long a = Product(Unique("李"), 9), b = Product(Unique("杏"), 5);
        string user = Unique("ord");
        var guest = new Client(site);
        guest.Get("shop/show_car.aspx?id=" + a);
        guest.Get("shop/show_car.aspx?id=" + b);
        string page = guest.Get("shop/order.aspx");
        Assert.Contains("金额:14 元", page);
        var fields = Order("欧"); fields["txtUsername"] = user; fields["txtPassword"] = fields["txtPassword2"] = "o"; fields["Button1"] = "注册并下单";
        guest.Post("shop/order.aspx", page, fields);
        // Registering from order.aspx moves both cart rows to the new member.
        Assert.Equal(2, Rows($"select * from car where user_name='{user}' and cp_id in ({a},{b})").Count);

        page = guest.Get("shop/order.aspx");
        // After that post, the same client is logged in as the member.
        Assert.Contains("会员:<span id=\"Label1\">" + user, page);
        fields = Order("欧2"); fields["Button2"] = "下单";
        guest.Post("shop/order.aspx", page, fields);
        // Both orders carry 14, so the cart still held both products when the second order was
        // placed.
        Assert.Equal(new[] { new object[] { 14L, "欧" }, new object[] { 14L, "欧2" } }, Rows($"select prlce,p_name from order_form where user_name='{user}' order by id"));
    }

    [Fact]
    public void ShopRegistersLogsInUploadsAPictureAndAddsAProduct()
    {
        string owner = Unique("shop");
        site.Query("insert into street(street_name) values ('街')");
        site.Query("insert into shop_type(type_name) values ('杂货')");
        // max(id) picks the rows just inserted, since the "site" collection runs these tests one
        // at a time.
        long street = (long)Rows("select max(id) from street")[0][0], kind = (long)Rows("select max(id) from shop_type")[0][0];
        var client = new Client(site);
        string page = client.Get("shop/add_shop.aspx");
        var shopForm = new Dictionary<string, string>
        {
            ["txtUsername"] = owner, ["txtPassword"] = "s1", ["txtPassword2"] = "s1", ["Text1"] = "一号店", ["Text7"] = "3", ["btnLogin"] = "注册",
            ["street_DropDownList"] = "", ["shop_type_DropDownList"] = kind.ToString(),
        };
        // With no street chosen, the form is refused and no shop row is written.
        Assert.Contains("请选择所在街道", client.Post("shop/add_shop.aspx", page, shopForm));
        Assert.Empty(Rows($"select * from shop where user_name='{owner}'"));
        shopForm["street_DropDownList"] = street.ToString();
        client.Post("shop/add_shop.aspx", page, shopForm);
        // street_no comes from Text7 and shop_mark from the shop type list.
        Assert.Equal(new object[] { street, 3L, kind }, Rows($"select street_id,street_no,shop_mark from shop where user_name='{owner}'").Single());
        long shopId = (long)Rows($"select shop_id from shop where user_name='{owner}'").Single()[0];
        page = client.Post("shop/login_shop.aspx", client.Get("shop/login_shop.aspx"), new() { ["txtUsername"] = owner, ["txtPassword"] = "s1", ["btnLogin"] = "登录" });
        // The shop login reply links to the upload page.
        Assert.Contains("user/ImgUpload.aspx", page);

        site.Query("insert into cp_type(cptype_name) values ('水果')");
        string type = Rows("select max(id) from cp_type")[0][0].ToString();
        page = client.Get("shop/user/ImgUpload.aspx");
        var click = new Dictionary<string, string> { ["__EVENTTARGET"] = "Button1", ["__EVENTARGUMENT"] = "" };
        // A plain text file is refused by its type.
        Assert.Contains("文件类型不符", client.Upload("shop/user/ImgUpload.aspx", page, click, "FileUpload1", "a.txt", "hi"u8.ToArray(), "text/plain"));
        byte[] jpg = File.ReadAllBytes(Path.Combine(site.Repo, "tests", "Site.Tests", "shop.jpg"));
        string name = Unique("p") + ".jpg";
        page = client.Upload("shop/user/ImgUpload.aspx", page, click, "FileUpload1", name, jpg, "image/jpeg");
        // The saved name is read from the TextBox_url input. It ends with the uploaded name, so
        // anything the server adds comes before it.
        string saved = Regex.Match(page, @"value=""([^""]*)"" name=""TextBox_url""").Groups[1].Value;
        Assert.EndsWith(name, saved);
        string dir = Path.Combine(site.RunDir, "site", "shop", "ImgUpload");
        // The upload keeps a W_ copy and an S_ copy under site/shop/ImgUpload, and no file under
        // the bare saved name.
        Assert.True(File.Exists(Path.Combine(dir, "W_" + saved)) && File.Exists(Path.Combine(dir, "S_" + saved)));
        Assert.False(File.Exists(Path.Combine(dir, saved)));
        Assert.Contains("S_" + saved, page);

        string product = Unique("香蕉");
        var form = new Dictionary<string, string> { ["cp_name"] = product, ["cp_price"] = "9", ["DropDownList_type"] = "", ["cp_content"] = "甜" };
        // An empty DropDownList_type is refused before anything is stored.
        Assert.Contains("请选择分类", client.Post("shop/user/ImgUpload.aspx", page, form, "btnLogin"));
        var stranger = new Client(site);
        form["DropDownList_type"] = type;
        // A client that never logged in as a shop is sent to login_shop.aspx, and nothing is
        // stored.
        stranger.Post("shop/user/ImgUpload.aspx", stranger.Get("shop/user/ImgUpload.aspx"), form, "btnLogin");
        Assert.EndsWith("shop/login_shop.aspx", stranger.Url);
        Assert.Empty(Rows($"select * from cp where cp_name='{product}'"));
        // Posted against the page returned by the upload, which holds the saved picture name in
        // TextBox_url; the stored cp_url must match that name.
        page = client.Post("shop/user/ImgUpload.aspx", page, new() { ["cp_name"] = product, ["cp_price"] = "9", ["DropDownList_type"] = type, ["cp_content"] = "甜" }, "btnLogin");
        Assert.Contains("产品发布成功", page);
        // shop_name holds the shop's id as text, cp_url holds the saved picture name, and the
        // price is stored as text.
        Assert.Equal(new object[] { shopId.ToString(), saved, "9" }, Rows($"select shop_name,cp_url,cp_price from cp where cp_name='{product}'").Single());
    }
}
