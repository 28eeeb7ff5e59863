/*
 * Shows site settings in an admin form and writes edits back to the web configuration. On the
 * first load, Page_Load fills the text boxes and checkbox; on submit, Button_update_Click saves
 * the values through the shared ReadWriteConfig field and redirects to a message page.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CalmeLor.UI;
using CalmeLor.Web;
using CalmeLor.Common;
public partial class Administrator_config_config : ISP_administrator_page
{
    /// <summary>
    /// Created anew with each request, so ConfigType must be set before each use.
    /// </summary>
    ReadWriteConfig Config = new ReadWriteConfig();
   
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling only on the first load keeps posted-back edits from being overwritten before the
        // click handler reads them.
        if (!IsPostBack)
        {
            Config.ConfigType = ConfigType.web;

            TextBox_web_host.Text = Config.GetValue("web_host");
            TextBox_web_name.Text = ConfigurationManager.AppSettings["web_name"];
            TextBox_web_forge.Text = ConfigurationManager.AppSettings["web_forge"];
            TextBox_WEBSITE_UP_FILES.Text = ConfigurationManager.AppSettings["WEBSITE_UP_FILES"];
            TextBox_templet_language.Text = ConfigurationManager.AppSettings["templet_language"];
            FileManager_root.Text = ConfigurationManager.AppSettings["FileManager_root"];
            FileManager_file_type.Text = ConfigurationManager.AppSettings["FileManager_file_type"];
            // Exact, case-sensitive match: "True" or a missing key leaves the box unchecked.
            if (ConfigurationManager.AppSettings["HTML_zip"] == "true")
            {
                CheckBox2.Checked = true;
            }
        }
    }
    protected void Button_update_Click(object sender, EventArgs e)
    {

        // Set again here because the value from Page_Load does not survive a postback.
        Config.ConfigType = ConfigType.web;
        Config.modifyElement("web_host", TextBox_web_host.Text);
        Config.modifyElement("web_forge", TextBox_web_forge.Text);
        Config.modifyElement("WEBSITE_UP_FILES", TextBox_WEBSITE_UP_FILES.Text);
        Config.modifyElement("FileManager_root", FileManager_root.Text);
        Config.modifyElement("FileManager_file_type", FileManager_file_type.Text);
        // Lowercase values match the check in Page_Load.
        if (CheckBox2.Checked)
        {
            Config.modifyElement("HTML_zip", "true");
        }
        else
        {
            Config.modifyElement("HTML_zip", "false");
        }
        Response.Redirect("../Message.aspx?message=配置文件修改成功！&z=yes");

    }
}
