public partial class Administrator_news_admin
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.DropDownList DdlMenu;
    protected System.Web.UI.WebControls.Repeater Repeater_admin;
    protected System.Web.UI.WebControls.ImageButton ImageButton_all_del;
    protected System.Web.UI.WebControls.ImageButton ImageButton_ding;
    protected System.Web.UI.WebControls.ImageButton ImageButton_K;
}
