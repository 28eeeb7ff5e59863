public partial class admin_cmd
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.HtmlControls.HtmlInputText street_text;
    protected System.Web.UI.HtmlControls.HtmlInputButton Button1;
    protected System.Web.UI.HtmlControls.HtmlInputText cp_type_text;
    protected System.Web.UI.HtmlControls.HtmlInputButton Button2;
    protected System.Web.UI.HtmlControls.HtmlInputText shop_type_text;
    protected System.Web.UI.WebControls.Button Button3;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.Button Button4;
    protected System.Web.UI.WebControls.Button Button5;
}
