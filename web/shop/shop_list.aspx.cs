/*
 * Lists all shops and all streets on first load, binding each business-class GetList result to its
 * repeater with an empty filter string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ROY.BLL;
using ROY.Model;
public partial class shop_list : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request binds; a postback leaves both repeaters unbound by this code.
        if (!IsPostBack)
        {
            ROY.BLL.shop bll = new ROY.BLL.shop();
            shop_list_Repeater.DataSource = bll.GetList("");
            shop_list_Repeater.DataBind();

            ROY.BLL.street bll2 = new ROY.BLL.street();
            street_Repeater.DataSource = bll2.GetList("");
            street_Repeater.DataBind();
        }
    }
}
