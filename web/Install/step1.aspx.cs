/*
 * Collects site settings from the install form, writes them to the web configuration, and then
 * tests a database connection before moving on to step2.aspx. Button1_Click calls update_config
 * first, and calls ConnectionString only if that write succeeded. Both methods report failure by
 * returning false instead of throwing. CheckBox1 decides both how the connection string is written
 * and whether it is decrypted when read back.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CalmeLor.Common;
using CalmeLor.DB;
using CalmeLor.Web;

public partial class Install_step1 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Fill the defaults only on the first load, so a postback keeps what the user typed.
        if (!IsPostBack)
        {
            TextBox1.Text = System.Configuration.ConfigurationManager.AppSettings["web_name"];
            Label1.Text = "初始设置...";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (update_config())
        {
            if (ConnectionString())
            {
                MessageBox.ShowAndRedirect(this, "配置成功 转到下一步！", "step2.aspx");
            }
            else
            {
                MessageBox.Show(this, "连接数据库出错！");
            }
        }
        else
        {
            MessageBox.Show(this, "写入配置文件出错！");
        }
    }

    /// <summary>
    /// 修改当前基本配置
    /// </summary>
    private bool update_config()
    {
        ReadWriteConfig config = new ReadWriteConfig();
        bool flag = false;
        string str;

        try
        {
            config.ConfigType = ConfigType.web;
            config.modifyElement("web_name", TextBox1.Text.Trim());
            // The admin password is stored DES-encrypted, using the same literal key as the
            // connection string.
            config.modifyElement("password", DESEncrypt.Encrypt(TextBox3.Text.Trim(), "CalmeLor"));

            config.modifyElement("DateType", ddlDbType.Value.Trim());


            //生成连接字符串
            str = "Data Source=" + TextBox6.Text.Trim() + ";User ID=" +
            TextBox8.Text.Trim() + ";Password=" + TextBox9.Text.Trim() +
            ";Initial Catalog=" + TextBox7.Text.Trim() + ";Pooling=true";
            // When encryption is chosen, ConStringEncrypt is set to true and the whole assembled
            // string is encrypted, not each part.
            if (CheckBox1.Checked)
            {
                config.modifyElement("ConStringEncrypt", "true");
                str = DESEncrypt.Encrypt(str, "CalmeLor");
            }
            else
            {
                config.modifyElement("ConStringEncrypt", "false");
            }

            config.connectionStrings_modifyElement("ConnectionString", str);
            flag = true;
        }
        catch
        {
            // An exception from any of the write steps is caught and reported as false.
            flag = false;
        }

        return flag;
    }

    private bool ConnectionString()
    {
        string strCon = System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
        // Decrypts with the same key only when CheckBox1 is checked, which matches how
        // update_config stored the string.
        if (CheckBox1.Checked)
        {
            strCon = DESEncrypt.Decrypt(System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString, "CalmeLor");
        }
        bool flag = false;
        using (System.Data.SqlClient.SqlConnection sqlCon = new System.Data.SqlClient.SqlConnection(strCon))
        {
            try
            {
                sqlCon.Open();
                flag = true;
            }
            catch
            {
                // A failed Open returns false, so Button1_Click shows the database error instead
                // of redirecting.
                sqlCon.Close();
                flag = false;
            }
        }
        return flag;
    }
}
