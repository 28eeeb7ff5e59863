/*
 * Registers a user from the trimmed name and password and, on success, stores the name in
 * Session["username"], calls hand.update_car and redirects to index.html.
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

public partial class add_user : System.Web.UI.Page 
{

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btnLogin_ServerClick(object sender, EventArgs e)
    {
        ROY.Model.users m = new ROY.Model.users();
        ROY.BLL.users sys = new ROY.BLL.users();
        m.user_name = txtUsername.Value.Trim();
        m.user_password = txtPassword.Value.Trim();
        // Any Add result other than 1 counts as success; a result of 1 ends without a message.
        if (sys.Add(m) != 1)
        {

            Session["username"] = txtUsername.Value.Trim();
            hand.update_car();
            MessageBox.ShowAndRedirect(this, "注册成功！跳转到主页页面！", "index.html");
        }

    }
}
