/*
 * Code-behind for admin_Validata; Page_Load is empty, so the page renders only its markup with no
 * server-side data loading.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ROY.BLL;
using System.Data.SqlClient;
using CalmeLor.Common;
using ROY.Model;

public partial class admin_Validata : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
      
    }
}
