/*
 * Builds the shop front page by binding five repeaters, for shops, cp, streets, cp types and shop
 * types. Each list comes from its ROY.BLL class through GetList(""). Binding happens only on the
 * first request, so postbacks rely on view state instead of querying again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ROY.Model;
public partial class _Default : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ROY.BLL.shop bll = new ROY.BLL.shop();
            // The five fetches are independent, so their order does not matter.
            shop_list_Repeater.DataSource = bll.GetList("");
            shop_list_Repeater.DataBind();

            ROY.BLL.cp bll2 = new ROY.BLL.cp();
            cp_list_Repeater.DataSource = bll2.GetList("");
            cp_list_Repeater.DataBind();

            ROY.BLL.street bll3 = new ROY.BLL.street();
            street_Repeater.DataSource = bll3.GetList("");
            street_Repeater.DataBind();

            ROY.BLL.cp_type bll4 = new ROY.BLL.cp_type();
            cp_type_Repeater.DataSource = bll4.GetList("");
            cp_type_Repeater.DataBind();

            ROY.BLL.shop_type bll5 = new ROY.BLL.shop_type();
            shop_type_Repeater.DataSource = bll5.GetList("");
            shop_type_Repeater.DataBind();
        }

    }
}
