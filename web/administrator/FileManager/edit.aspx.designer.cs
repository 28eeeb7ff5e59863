public partial class FileManager_edit
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.TextBox TextBox_HTML;
    protected System.Web.UI.WebControls.ImageButton ImageButton1;
}
