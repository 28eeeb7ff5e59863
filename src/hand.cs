/*
 * Keeps one shopping cart per session in the car table. It is keyed by the member's
 * Session["username"] once logged in, and otherwise by a random Session["tem_username"].
 * new_session must run before see_Session or update_car can read the temporary name. update_car
 * moves a visitor's rows to the member after login. The other helpers look up shops and products,
 * add to the cart, total it, and write one order row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using CalmeLor.DB;

/// <summary>
/// 商城的公用操作:访客与会员的购物车、订单
/// </summary>
public partial class hand
{
    /// <summary>
    /// 新访客:给一个临时的购物车用户名
    /// </summary>
    public static void new_session()
    {
        // The "N" format gives 32 hex digits without dashes, so the name is "tem_" followed by 32
        // characters.
        HttpContext.Current.Session["tem_username"] = "tem_" + Guid.NewGuid().ToString("N");
    }

    /// <summary>
    /// 登录或注册后,访客购物车中的商品转到会员名下
    /// </summary>
    public static void update_car()
    {
        object user_name = HttpContext.Current.Session["username"];
        if (user_name == null)
        {
            return;
        }
        // Session["tem_username"] must already be set, since ToString on a missing entry throws.
        SqlHelper.ExecuteNonQuery(SqlHelper.Conn, CommandType.Text, "update car set user_name=@user_name where user_name=@tem_username",
            new SqlParameter("@user_name", user_name.ToString()),
            new SqlParameter("@tem_username", HttpContext.Current.Session["tem_username"].ToString()));
    }

    /// <summary>
    /// 当前购物车的用户名:会员名,未登录时为临时用户名
    /// </summary>
    public static string see_Session()
    {
        // The member name wins when both are set; when neither is set, ToString throws.
        object user_name = HttpContext.Current.Session["username"] ?? HttpContext.Current.Session["tem_username"];
        return user_name.ToString();
    }

    public static int get_shop_id(string user_name)
    {
        return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.Conn, CommandType.Text, "select shop_id from shop where user_name=@user_name",
            new SqlParameter("@user_name", user_name)));
    }

    public static string get_cp_name(int id)
    {
        return Convert.ToString(SqlHelper.ExecuteScalar(SqlHelper.Conn, CommandType.Text, "select cp_name from cp where id=@id",
            new SqlParameter("@id", id)));
    }

    /// <summary>
    /// 没有该产品或未定价时返回 null
    /// </summary>
    public static object get_cp_price(int id)
    {
        object price = SqlHelper.ExecuteScalar(SqlHelper.Conn, CommandType.Text, "select cp_price from cp where id=@id",
            new SqlParameter("@id", id));
        // DBNull from the query is turned into null, so callers test a single value.
        return price == DBNull.Value ? null : price;
    }

    /// <summary>
    /// 放入购物车:已有该产品时数量加一
    /// </summary>
    public static void add_car(string user_name, int id, string p_name, int price)
    {
        // n is the number of rows updated. When it is 0 the product is not yet in this cart, and
        // one row with cp_num 1 is inserted. A second add then finds that row and raises cp_num to
        // 2.
        int n = SqlHelper.ExecuteNonQuery(SqlHelper.Conn, CommandType.Text, "update car set cp_num=cp_num+1 where user_name=@user_name and cp_id=@cp_id",
            new SqlParameter("@user_name", user_name), new SqlParameter("@cp_id", id));
        if (n == 0)
        {
            SqlHelper.ExecuteNonQuery(SqlHelper.Conn, CommandType.Text,
                "insert into car(user_name,cp_id,cp_name,cp_price,cp_num) values (@user_name,@cp_id,@cp_name,@cp_price,1)",
                new SqlParameter("@user_name", user_name), new SqlParameter("@cp_id", id),
                new SqlParameter("@cp_name", p_name), new SqlParameter("@cp_price", price));
        }
    }

    /// <summary>
    /// 购物车的总价
    /// </summary>
    public static int get_prlce_cont(string user_name)
    {
        // coalesce makes an empty cart total 0 instead of NULL. For example, rows priced 5 with
        // cp_num 2 and 3 with cp_num 1 give 13.
        return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.Conn, CommandType.Text,
            "select coalesce(sum(cp_price*cp_num),0) from car where user_name=@user_name", new SqlParameter("@user_name", user_name)));
    }

    public static void add_order_form(int prlce, string user_name, string p_name, string address, string tel, string contents)
    {
        // Writes one order row holding the total and the product names as text; the cart rows are
        // not touched here.
        SqlHelper.ExecuteNonQuery(SqlHelper.Conn, CommandType.Text,
            "insert into order_form(prlce,user_name,p_name,address,tel,contents) values (@prlce,@user_name,@p_name,@address,@tel,@contents)",
            new SqlParameter("@prlce", prlce), new SqlParameter("@user_name", user_name), new SqlParameter("@p_name", p_name),
            new SqlParameter("@address", address), new SqlParameter("@tel", tel), new SqlParameter("@contents", contents));
    }
}
