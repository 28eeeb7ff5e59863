/*
 * Lets a shop publish a product and upload its picture. The category list is filled once on first
 * load, with an empty-valued placeholder at index 0. The image handler saves the upload under a
 * timestamped name and writes a W_ watermarked copy and an S_ 130x130 thumbnail. It then shows the
 * thumbnail, puts the bare name into TextBox_url and deletes the saved original. The publish
 * handler reads TextBox_url with the form fields and the session shop id, so the picture name
 * reaches the product record only if the upload ran first.
 */
using System;
using CalmeLor.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ROY.Model;
/// <summary>
///  用户添加商品
/// </summary>
public partial class user_add_cp : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request keeps the chosen category across postbacks; rebinding
        // would reset SelectedValue.
        if (!IsPostBack)
        {
            ROY.BLL.cp_type bll = new ROY.BLL.cp_type();
                this.DropDownList_type.DataSource = bll.GetAllList();
                this.DropDownList_type.DataTextField = "cptype_name";
                this.DropDownList_type.DataValueField = "id";
                this.DropDownList_type.DataBind();
                this.DropDownList_type.Items.Insert(0, new ListItem("请选择分类", ""));
        }
    }

    protected void btnLogin_ServerClick(object sender, EventArgs e)
    {
        if (Session["shop_id"] == null)
        {
            // Redirect with its default endResponse stops the request here, so the save below is
            // skipped.
            Response.Redirect("../login_shop.aspx");
        }
        // The placeholder's empty value means no category was picked.
        if (DropDownList_type.SelectedValue == "")
        {
            MessageBox.Show(this, "请选择分类！");
            return;
        }
        ROY.Model.cp model = new ROY.Model.cp();
        ROY.BLL.cp bll = new ROY.BLL.cp();

        model.cp_name = this.cp_name.Value.Trim();
        // SelectedValue is the category id bound as DataValueField.
        model.cp_type_id = System.Convert.ToInt32(DropDownList_type.SelectedValue);
        // Holds the timestamped name written by Button1_ServerClick, not a full URL.
        model.cp_url = TextBox_url.Text.Trim();
        model.cp_content = this.cp_content.Value.Trim();
        // shop_name receives the session's shop id.
        model.shop_name = Session["shop_id"].ToString();
        model.cp_price = this.cp_price.Value.Trim();

        bll.Add(model);
        MessageBox.Show(this, "产品发布成功！");
    }


    protected void Button1_ServerClick(object sender, EventArgs e)
    {
        UP_img _UP_img = new UP_img();
        if (FileUpload1.HasFile)
        {

            string type = FileUpload1.PostedFile.ContentType;//得到上传文件的文件类型
            string ext = System.IO.Path.GetExtension(FileUpload1.PostedFile.FileName).ToLowerInvariant();
            bool extOk = ext == ".bmp" || ext == ".gif" || ext == ".jpg" || ext == ".jpeg";

            // The extension and the browser-reported content type must both pass.
            if (extOk && (type == "image/bmp" || type == "image/gif" || type == "image/pjpeg" || type == "image/jpeg"))//限制上传文件为图片，并限制图片类型为bmp jpg gif 
            {

                string path_Name = FileUpload1.PostedFile.FileName;//获得文件路径名

                System.IO.FileInfo file = new System.IO.FileInfo(path_Name);

                // FileInfo.Name drops any client directory part. The prefix is
                // year-month-day-hour-minute-second, so two same-named uploads in one second share
                // a name.
                string name_new = System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + file.Name;//给文件重新命名，以文件入库的时间顺序

                string savePath = Server.MapPath("../ImgUpload/" + name_new);
                string Spath = Server.MapPath("../ImgUpload/S_" + name_new);
                string WPath = Server.MapPath("../ImgUpload/W_" + name_new);
                string WaterpicPath = Server.MapPath("../ImgUpload/water.png");

                try
                {
                    //上传图片
                    FileUpload1.SaveAs(savePath);
                    //添加水印
                    _UP_img.AddWaterPic(savePath, WPath, WaterpicPath);
                    //生成缩略图
                    _UP_img.MakeThumbnail(savePath, Spath, 130, 130, "W");


                    Image1.Visible = true;
                    Image1.ImageUrl = "../ImgUpload/S_" + name_new;
                    this.TextBox_url.Text = name_new;

                    //删除无水印大图
                    System.IO.File.Delete(savePath);
                }
                catch (System.Exception)
                {
                    MessageBox.Show(this, "上传失败！");
                }

            }

            else
            {
                MessageBox.Show(this, "文件类型不符！");

            }
        }
    }

}
