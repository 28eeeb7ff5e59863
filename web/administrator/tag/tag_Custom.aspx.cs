/*
 * Lists custom tags in a repeater and adds new ones. A GET carrying del=del first deletes the tag
 * with the given id and then rebinds, so the list shown never includes the removed row. A button
 * postback adds a tag built from the trimmed text boxes and rebinds so the new row appears.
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

public class Administrator_tag_tag_Custom : ISP_administrator_page       //继承系统接口类 判断超级管理权限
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
    protected Repeater Repeater1;
    protected HtmlForm form1;

    //实例化默认标签数据层
    CalmeLor.SystemBll.CalmeLor_CustomTag BLL = new CalmeLor.SystemBll.CalmeLor_CustomTag();
    CalmeLor.SystemModel.CalmeLor_CustomTag Model = new CalmeLor.SystemModel.CalmeLor_CustomTag();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request["del"] == "del")//删除标签
            {
                // Convert.ToInt32 turns a missing id into 0 and throws on a non-numeric one.
                BLL.Delete(Convert.ToInt32(Request["id"]));//删除标签
            }
            //绑定标签信息
            BIND();
        }
    }
    protected void Button_addTag_Click(object sender, EventArgs e)//新建用户标签
    {
        Model.TAG = TextBox_tag.Text.Trim();
        Model.TAG_content = TextBox_tag_content.Text.Trim();
        Model.TAG_name = TextBox_TagName.Text.Trim();
        BLL.Add(Model);
        // Page_Load binds only on the first GET, so without this rebind the repeater would not
        // show the tag just added.
        BIND();        
    }
    private void BIND()
    {
        Repeater1.DataSource = BLL.GetAllList();
        Repeater1.DataBind();  
    }
}
