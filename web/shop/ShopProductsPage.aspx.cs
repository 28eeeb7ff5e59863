/*
 * On first load, binds ROY.BLL.cp rows whose shop_name column equals the shop_id request value to
 * cp_list_Repeater.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ShopProductsPage : System.Web.UI.Page 
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            int shopId;
            // A missing or non-integer shop_id skips binding, so the repeater stays empty.
            if (Request["shop_id"] != null && int.TryParse(Request["shop_id"], out shopId))
            {
                ROY.BLL.cp a = new ROY.BLL.cp();
                cp_list_Repeater.DataSource = a.GetList(" shop_name=" + shopId);
                cp_list_Repeater.DataBind();
            }
        }
    }
}
