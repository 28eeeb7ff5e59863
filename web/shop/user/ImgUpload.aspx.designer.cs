public partial class user_add_cp
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.FileUpload FileUpload1;
    protected System.Web.UI.HtmlControls.HtmlInputButton Button1;
    protected System.Web.UI.WebControls.Image Image1;
    protected System.Web.UI.WebControls.TextBox TextBox_url;
    protected System.Web.UI.HtmlControls.HtmlInputText cp_name;
    protected System.Web.UI.WebControls.DropDownList DropDownList_type;
    protected System.Web.UI.HtmlControls.HtmlInputText cp_price;
    protected System.Web.UI.HtmlControls.HtmlTextArea cp_content;
    protected System.Web.UI.HtmlControls.HtmlInputButton btnLogin;
}
