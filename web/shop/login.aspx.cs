/*
 * Signs in a site user by checking the trimmed name and password with ROY.BLL.users.Exists. On a
 * match it stores the name in Session["username"], calls hand.update_car and redirects; otherwise
 * it shows a failure message.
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

public partial class login : System.Web.UI.Page 
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btnLogin_ServerClick(object sender, EventArgs e)
    {

        ROY.BLL.users sys = new ROY.BLL.users();
        bool r = sys.Exists(txtUsername.Value.Trim(), txtPassword.Value.Trim());
        if (r == true)
        {
            Session["username"] = txtUsername.Value.Trim();
            hand.update_car();
            // show_car.aspx sets Session["prlce"]. When that value is present, the user returns to
            // show_car.aspx with the user_id from hand.see_Session; otherwise the user goes to
            // index.html.
            if (Session["prlce"] == null)
            {
                MessageBox.ShowAndRedirect(this, "登陆成功！", "index.html");
            }
            else
            {
                MessageBox.ShowAndRedirect(this, "登陆成功！", "show_car.aspx?user_id=" + hand.see_Session());
            }
        }
        else
        {
            MessageBox.Show(this, "登陆失败！");
        }
    }
}
