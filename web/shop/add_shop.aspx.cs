/*
 * Shop registration page. The first load fills the street and business-type dropdowns from ROY.BLL
 * lookups. The submit handler copies the trimmed form fields into a ROY.Model.shop and saves it
 * through ROY.BLL.shop.Add. It then shows a message and redirects to login_shop.aspx.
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

public partial class add_shop : System.Web.UI.Page 
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ROY.BLL.street sys1 = new ROY.BLL.street();

            street_DropDownList.DataSource = sys1.GetAllList();
            street_DropDownList.DataTextField = "street_name";
            street_DropDownList.DataValueField = "id";
            street_DropDownList.DataBind();
            // The placeholder item, whose value is empty, is inserted after DataBind because
            // binding clears the Items list; it stays the default selection.
            this.street_DropDownList.Items.Insert(0, new ListItem("选择店铺所在街道", ""));
            ROY.BLL.shop_type sys2 = new ROY.BLL.shop_type();

            shop_type_DropDownList.DataSource = sys2.GetAllList();
            shop_type_DropDownList.DataTextField = "type_name";
            shop_type_DropDownList.DataValueField = "id";
            shop_type_DropDownList.DataBind();
            this.shop_type_DropDownList.Items.Insert(0, new ListItem("选择店铺经营范围", ""));
        }
    }
    protected void btnLogin_ServerClick(object sender, EventArgs e)
    {
        // Stops here if any validator on the page failed.
        if (!Page.IsValid) return;
        ROY.Model.shop m = new ROY.Model.shop();
        ROY.BLL.shop sys = new ROY.BLL.shop();
        m.user_name = txtUsername.Value.Trim();
        m.user_password = txtPassword.Value.Trim();
        m.shop_name = Text1.Value.Trim();
        m.shop_address = Text2.Value.Trim();
        m.shop_content=TextBox_content.Text.Trim();
        m.shop_tel = Text4.Value.Trim();
        // The three integer fields go through Convert.ToInt32, so an empty placeholder selection
        // or a non-numeric street number throws FormatException.
        m.street_id = Convert.ToInt32(street_DropDownList.SelectedValue);
        m.street_no = Convert.ToInt32(Text7.Value.Trim());
        m.shop_mark = Convert.ToInt32(shop_type_DropDownList.SelectedValue);

        sys.Add(m);

        MessageBox.ShowAndRedirect(this, "注册成功！跳转到登陆页面！", "login_shop.aspx");

    }
}
