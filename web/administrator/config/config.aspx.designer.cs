public partial class Administrator_config_config
{
    protected Administrator_top_help top_help2;
    protected System.Web.UI.WebControls.TextBox TextBox_web_name;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
    protected System.Web.UI.WebControls.TextBox TextBox_web_host;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected System.Web.UI.WebControls.TextBox TextBox_web_forge;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected System.Web.UI.WebControls.TextBox TextBox_WEBSITE_UP_FILES;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected System.Web.UI.WebControls.TextBox TextBox_templet_language;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
    protected System.Web.UI.WebControls.TextBox FileManager_root;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
    protected System.Web.UI.WebControls.TextBox FileManager_file_type;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
    protected System.Web.UI.WebControls.CheckBox CheckBox2;
    protected System.Web.UI.WebControls.Button Button_update;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
