public partial class Administrator_reg
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.TextBox txtname;
    protected System.Web.UI.WebControls.TextBox txtpassword;
    protected System.Web.UI.WebControls.LinkButton LinkButton1;
    protected System.Web.UI.WebControls.Panel Panel_xiangxi;
    protected System.Web.UI.WebControls.TextBox txtqq;
    protected System.Web.UI.WebControls.TextBox txtemail;
    protected System.Web.UI.WebControls.TextBox txtage;
    protected System.Web.UI.WebControls.DropDownList DropDownList_sex;
    protected System.Web.UI.WebControls.TextBox txtpic;
    protected System.Web.UI.WebControls.ImageButton ImageButton_but;
}
