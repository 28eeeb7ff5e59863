using System;
using System.Web;
// SKELETON: to be written
public partial class hand
{
    /// <summary>
    /// 新访客:给一个临时的购物车用户名
    /// </summary>
    public static void new_session()
    {
        HttpContext.Current.Session["tem_username"] = "tem_" + Guid.NewGuid().ToString("N");
    }
    public static void update_car() { throw new NotImplementedException(); }
    public static string see_Session() { throw new NotImplementedException(); }
    public static int get_shop_id(string user_name) { throw new NotImplementedException(); }
    public static string get_cp_name(int id) { throw new NotImplementedException(); }
    public static object get_cp_price(int id) { throw new NotImplementedException(); }
    public static void add_car(string user_name, int id, string p_name, int price) { throw new NotImplementedException(); }
    public static int get_prlce_cont(string user_name) { throw new NotImplementedException(); }
    public static void add_order_form(int prlce, string user_name, string p_name, string address, string tel, string contents) { throw new NotImplementedException(); }
}
