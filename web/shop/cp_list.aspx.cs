/*
 * Lists all products and all product types on first load, binding each business-class GetList
 * result to its own repeater and passing an empty filter string both times.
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
public partial class cp_list : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request binds; on a postback this code leaves both repeaters unbound.
        if (!IsPostBack)
        {
            ROY.BLL.cp bll = new ROY.BLL.cp();
            cp_list_Repeater.DataSource = bll.GetList("");
            cp_list_Repeater.DataBind();

            ROY.BLL.cp_type bll2 = new ROY.BLL.cp_type();
            cp_type_Repeater.DataSource = bll2.GetList("");
            cp_type_Repeater.DataBind();
        }
    }
}
