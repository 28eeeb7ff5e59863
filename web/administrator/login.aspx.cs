/*
 * Checks the administrator sign-in form. The name must be admin, and the password must equal the
 * password app setting after DESEncrypt.Decrypt with the CalmeLor key. On a match it stores the
 * name in Session administrator and redirects to admin_index.aspx.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CalmeLor.UI;
using CalmeLor.Common;
using CalmeLor.DB;

public partial class Administrator_login : ISP_administrator_page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
      
        // Both inputs are trimmed before comparing, so surrounding spaces never cause a mismatch.
        if (username.Text.Trim() == "admin" && password.Text.Trim() == DESEncrypt.Decrypt(System.Configuration.ConfigurationManager.AppSettings["password"], "CalmeLor"))
        {
            Session["administrator"] = username.Text.Trim();
            Response.Redirect("~/administrator/admin_index.aspx");
        }
        else
        {
            MessageBox.Show(this, "错误！");
        }
        
    }
}
