/*
 * Displays one help entry: on a first request with an id, the help business class loads the
 * record, and its title and content fill the two labels, which otherwise keep their markup text.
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
public partial class help : System.Web.UI.Page
{


    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request["id"] != null)
        {
            ROY.BLL.help bll = new ROY.BLL.help();
            ROY.Model.help model = bll.GetModel(Convert.ToInt32(Request.Params["id"]));
            Label1.Text = model.help_tiele;
            Label2.Text = model.help_content;
        }

    }
}
