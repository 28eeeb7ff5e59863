/*
 * On first load, binds the cp_type, shop and users lists to three repeaters, each fetched from its
 * ROY.BLL class with GetList and an empty argument.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class right : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request means postbacks do not query the three lists again.
        if (!IsPostBack)
        {
            ROY.BLL.cp_type a1 = new ROY.BLL.cp_type();
            cp_type_Repeater.DataSource = a1.GetList("");
            cp_type_Repeater.DataBind();

            ROY.BLL.shop a = new ROY.BLL.shop();
            shop_list_Repeater1.DataSource = a.GetList("");
            shop_list_Repeater1.DataBind();

            ROY.BLL.users c = new ROY.BLL.users();
            users_list_Repeater1.DataSource = c.GetList("");
            users_list_Repeater1.DataBind();

        }
    }
}
