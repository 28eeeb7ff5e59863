/*
 * Registers a new user. The button handler copies the form fields into a CalmeLor_user model, sets
 * fixed defaults, saves it through the business-layer Add call and redirects to login.aspx. A link
 * button toggles a panel of extra fields, which starts hidden on first load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CalmeLor.UI;
using CalmeLor.SystemBll;
using CalmeLor.SystemModel;
public partial class Administrator_reg : ISP_administrator_page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Panel_xiangxi.Visible = false;
        }
    }
    protected void ImageButton_but_Click(object sender, ImageClickEventArgs e)
    {
        string name=txtname.Text;
        string pwd=txtpassword.Text;
        string qq=txtqq.Text;
        string email=txtemail.Text;
        // int.Parse throws on an empty or non-numeric age, so nothing is saved in that case.
        int age=int.Parse(txtage.Text);
        string sex=DropDownList_sex.SelectedValue;
        string pic=txtpic.Text;

        CalmeLor.SystemModel.CalmeLor_user user= new CalmeLor.SystemModel.CalmeLor_user();
        user.name=name;
        user.password=pwd;
        user.qq=qq;
        user.email=email;

        user.age=age;
        user.sex=sex;
        user.pic=pic;

        // Money starts at zero, quanxian is set to uaer, and username copies the entered name.
        user.money=0;
        user.quanxian="uaer";
        user.username=name;

        CalmeLor.SystemBll.CalmeLor_user UserDB=new CalmeLor.SystemBll.CalmeLor_user();
        UserDB.Add(user);
        Response.Redirect("login.aspx");
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        if (Panel_xiangxi.Visible == false)
        {
            Panel_xiangxi.Visible = true;
            LinkButton1.Text = "隐藏高级模式";
        }
        else
        {
            Panel_xiangxi.Visible = false;
            LinkButton1.Text = "显示高级模式";
        }
    }
}
