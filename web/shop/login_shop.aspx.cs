/*
 * Signs in a shop owner with ROY.BLL.shop.Exists on the trimmed name and password. It keeps the
 * name and its shop id in session, then redirects to user/ImgUpload.aspx.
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

public partial class login_shop : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btnLogin_ServerClick(object sender, EventArgs e)
    {

        ROY.BLL.shop sys = new ROY.BLL.shop();
        bool r = sys.Exists(txtUsername.Value.Trim(), txtPassword.Value.Trim());
        if (r == true)
        {
            Session["shop_user"] = txtUsername.Value.Trim();
            // The shop id is looked up from the same name through hand.get_shop_id, so it is set
            // only after a successful check.
            Session["shop_id"] = hand.get_shop_id(txtUsername.Value.Trim());
            MessageBox.ShowAndRedirect(this, "登陆成功！", "user/ImgUpload.aspx");
        }

        else
        {
            MessageBox.Show(this, "登陆失败！");
        }
    }
}
