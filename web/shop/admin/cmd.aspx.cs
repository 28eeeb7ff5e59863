/*
 * Admin tool page whose button handlers each act on one form field. Three of them trim a text
 * input, set it as the only field of a new model object, pass that object to the matching BLL Add,
 * then show a fixed confirmation. Two others hand trimmed TextBox1 text to hand.sql_cmd, or have
 * hand.CreateHtml write ../index.html from ~/shop/Default.aspx. Handlers share no state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class admin_cmd : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void Button1_ServerClick(object sender, EventArgs e)
    {
        ROY.Model.street model = new ROY.Model.street();
        ROY.BLL.street bll = new ROY.BLL.street();

        model.street_name = street_text.Value.Trim();
        bll.Add(model);

        // Reached only after Add returns; an exception from Add skips this message.
        CalmeLor.Common.MessageBox.Show(this, "成功！");
    }
    protected void Button2_ServerClick(object sender, EventArgs e)
    {
        ROY.Model.cp_type model = new ROY.Model.cp_type();
        ROY.BLL.cp_type bll = new ROY.BLL.cp_type();

        model.cptype_name = cp_type_text.Value.Trim();
        bll.Add(model);

        CalmeLor.Common.MessageBox.Show(this, "成功！");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        ROY.Model.shop_type model = new ROY.Model.shop_type();
        ROY.BLL.shop_type bll = new ROY.BLL.shop_type();

        model.type_name = shop_type_text.Value.Trim();
        bll.Add(model);

        CalmeLor.Common.MessageBox.Show(this, "成功！");
    }

    protected void Button4_Click(object sender, EventArgs e)
    {
        // Only outer whitespace is trimmed; the text is otherwise passed on unchanged.
        hand.sql_cmd(TextBox1.Text.Trim());
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
         hand.CreateHtml("~/shop/Default.aspx", "../index.html");
    }
}
