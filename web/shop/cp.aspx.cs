/*
 * Shows one product on a first, non-postback request that carries an id: the cp business class
 * loads the record, and its fields fill the page title, four labels, the image and the enlargement
 * link.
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
public partial class ProductPage : System.Web.UI.Page
{
    /// <summary>
    /// Stays 0 on postbacks and on requests without an id, because only the load branch assigns it.
    /// </summary>
    public int id;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request["id"] != null)
        {
            ROY.BLL.cp bll = new ROY.BLL.cp();
            ROY.Model.cp Model = bll.GetModel(Convert.ToInt32(Request.Params["id"]));
            this.Page.Title = Model.cp_name + "-南阳网店";
            Label1.Text = Model.cp_name;
            Label2.Text = Model.cp_price;
            Label3.Text = Model.cp_content;
            Label4.Text = Model.cp_data;
            // Both paths use the same trimmed cp_url under ImgUpload and differ only by the S_ or
            // W_ file-name prefix.
            Image1.ImageUrl = "ImgUpload/S_" + Model.cp_url.Trim();
            big_img.HRef = "ImgUpload/W_" + Model.cp_url.Trim();
            id = Model.id;
            
        }
    }
}
