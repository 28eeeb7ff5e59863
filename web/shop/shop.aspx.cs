/*
 * Shows one shop's profile on a first request with an id: the shop business class loads the
 * record, and its name, address, content, phone, street position, user name and mark fill seven
 * labels.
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
public partial class ShopPage : System.Web.UI.Page
{
    /// <summary>
    /// 设置 店铺编号
    /// </summary>
    public int shop_id = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request["id"] != null)
        {
            ROY.BLL.shop bll = new ROY.BLL.shop();
            ROY.Model.shop model = bll.GetModel(Convert.ToInt32(Request.Params["id"]));
            // shop_id leaves its default of 1 only here; postbacks and requests without an id keep
            // 1.
            shop_id = model.shop_id;

            this.Page.Title = model.shop_name + "-南阳网店";
            Label1.Text = model.shop_name;
            Label2.Text = model.shop_address;
            Label3.Text = model.shop_content;
            Label4.Text = model.shop_tel;
            // Joins street_id and street_no with no separator before 号, so street 3 and number 12
            // give 312号.
            Label5.Text = model.street_id.ToString() + model.street_no.ToString() + "号";
            Label6.Text = model.user_name;
            Label7.Text = model.shop_mark.ToString();

        }
    }
}
