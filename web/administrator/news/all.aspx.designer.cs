public partial class Administrator_news_all
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label lblbh;
    protected System.Web.UI.WebControls.HyperLink HyperLink_edit;
    protected System.Web.UI.WebControls.Label lblpic;
    protected System.Web.UI.WebControls.Label lbltitle;
    protected System.Web.UI.WebControls.Label lblzhaiyao;
    protected System.Web.UI.WebControls.Label lblbigclassname;
    protected System.Web.UI.WebControls.Label lblsmallclass;
    protected System.Web.UI.WebControls.Label lblcontents;
    protected System.Web.UI.WebControls.Label lblinfor;
    protected System.Web.UI.WebControls.Label lblauthor;
    protected System.Web.UI.WebControls.Label lblurl;
    protected System.Web.UI.WebControls.Label lbltag;
    protected System.Web.UI.WebControls.Label lbladmin_user;
    protected System.Web.UI.WebControls.Label lblding;
    protected System.Web.UI.WebControls.Label lbldig;
    protected System.Web.UI.WebControls.Label lblhits;
    protected System.Web.UI.WebControls.Label lbltime;
    protected System.Web.UI.WebControls.Label lblK;
}
