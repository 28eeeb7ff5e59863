using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ZENDEDEX.BLL;
using ZENDEDEX.Model;
public partial class cp_list : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ZENDEDEX.BLL.ProductService bll = new ZENDEDEX.BLL.ProductService();
            cp_list_Repeater.DataSource = bll.GetList("");
            cp_list_Repeater.DataBind();

            ZENDEDEX.BLL.cp_type bll2 = new ZENDEDEX.BLL.cp_type();
            cp_type_Repeater.DataSource = bll2.GetList("");
            cp_type_Repeater.DataBind();
        }
    }
}
