public partial class Administrator_news_edit
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.TextBox txttitle;
    protected System.Web.UI.WebControls.DropDownList DdlMenu;
    protected System.Web.UI.WebControls.TextBox txtpic;
    protected System.Web.UI.WebControls.TextBox txtzhaiyao;
    protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    protected System.Web.UI.WebControls.TextBox txtinfor;
    protected System.Web.UI.WebControls.TextBox txtauthor;
    protected System.Web.UI.WebControls.TextBox txturl;
    protected System.Web.UI.WebControls.TextBox txttag;
    protected System.Web.UI.WebControls.TextBox txtadmin_user;
    protected System.Web.UI.WebControls.CheckBox txtding;
    protected System.Web.UI.WebControls.TextBox txtdig;
    protected System.Web.UI.WebControls.TextBox txthits;
    protected System.Web.UI.WebControls.TextBox txttime;
    protected System.Web.UI.WebControls.CheckBox txtK;
    protected System.Web.UI.WebControls.Button ImageButton_add;
}
