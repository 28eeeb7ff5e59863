/*
 * Edits one custom tag chosen by the id request value. The first GET copies the stored record into
 * three text boxes. The button postback writes the edited text back and redirects to the shared
 * message page. Both handlers read the id from the request again, because the page object and its
 * Model field are created anew on every request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CalmeLor.SystemBll;
using CalmeLor.SystemModel;
using CalmeLor.templet;
using CalmeLor.UI;
using CalmeLor.Tree.Bll;

public class Administrator_tag_edit_tag_Custom : ISP_administrator_page       //继承系统接口类 判断超级管理权限
{
    protected HtmlHead Head1;
    protected Administrator_top_help top_help2;
    protected TextBox TextBox_TagName;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox TextBox_tag;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected TextBox TextBox_tag_content;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected Button Button_addTag;
    protected HtmlForm form1;

   //实例化默认标签数据层
    CalmeLor.SystemBll.CalmeLor_CustomTag bll = new CalmeLor.SystemBll.CalmeLor_CustomTag();
    CalmeLor.SystemModel.CalmeLor_CustomTag Model = new CalmeLor.SystemModel.CalmeLor_CustomTag();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //绑定标签信息
            if (Request["id"] != null)
            {
                // A non-numeric id makes Convert.ToInt32 throw before any box is filled.
                Model = bll.GetModel(Convert.ToInt32(Request["id"]));
                TextBox_tag.Text = Model.TAG;
                TextBox_TagName.Text = Model.TAG_name;
                TextBox_tag_content.Text = Model.TAG_content;
            }
        }
    }
    protected void Button_addTag_Click(object sender, EventArgs e)
    {
        if (Request["id"] != null)
        {
            // Model is a new, empty instance on this postback, so the id and every text field are
            // set before Update is called; without an id in the request the button does nothing.
            Model.id = Convert.ToInt32(Request["id"]);
            Model.TAG = TextBox_tag.Text;
            Model.TAG_name = TextBox_TagName.Text;
            Model.TAG_content = TextBox_tag_content.Text;
            bll.Update(Model);
            Response.Redirect("../Message.aspx?message=编辑标签成功！&z=yes");
        }
    }
}
