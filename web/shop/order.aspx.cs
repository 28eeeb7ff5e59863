/*
 * Takes an order at checkout. First load uses Session["username"] when it is set and otherwise
 * Session["tem_username"], shows the matching panel and button, and stores hand.get_prlce_cont for
 * that name in Session["prlce"]. Button1 registers the typed user, places the order under that
 * name and logs them in. Button2 orders under the current username.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class OrderPage : System.Web.UI.Page 
{
    /// <summary>
    /// Set only on first load and empty on postback, so the handlers read the session instead.
    /// </summary>
    public string name = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            if (Session["username"] == null)
            {
                name = Session["tem_username"].ToString();
                Panel1.Visible = true;
                Button1.Visible = true;
            }
            else
            {
                name = Session["username"].ToString();
                Panel2.Visible = true;
                Label1.Text = name;
                Button2.Visible = true;
            }
            // Computed once here and read back by both order paths through Convert.ToInt32.
            Session["prlce"] = hand.get_prlce_cont(name);
        }
    }
    private void bt1()
    {
        ROY.Model.users bb = new ROY.Model.users();
        ROY.BLL.users b = new ROY.BLL.users();
        bb.user_name = txtUsername.Value.Trim();
        bb.user_password = txtPassword.Value.Trim();
        // The order is placed only when Add returns something other than 1. A result of 1 shows
        // the name-exists message.
        if (b.Add(bb) != 1)
        {
            hand.add_order_form(Convert.ToInt32(Session["prlce"]), txtUsername.Value.Trim(), TextBox_p_name.Text.Trim(), TextBox_address.Text.Trim(), TextBox_tel.Text.Trim(), TextBox_contents.Text.Trim());
            // Storing the name makes the visitor count as logged in on later requests.
            Session["username"] = txtUsername.Value.Trim();
            hand.update_car();
        }
        else
        {
            CalmeLor.Common.MessageBox.Show(this, "用户名已存在！");
        }

    }

    private void bt2()
    {
        hand.add_order_form(Convert.ToInt32(Session["prlce"]), Session["username"].ToString(), TextBox_p_name.Text.Trim(), TextBox_address.Text.Trim(), TextBox_tel.Text.Trim(), TextBox_contents.Text.Trim());
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Validators guard only the registration path.
        if (!Page.IsValid) return;
        bt1();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        bt2();
    }
}
