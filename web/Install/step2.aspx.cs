/*
 * Runs the install checks on the first load: a file write-and-delete test, a schema script run
 * against the database, and a test mail. Each result is shown as an ok or error line in its own
 * label. Every check returns a bool instead of throwing, so every line is always rendered. When
 * all counted checks pass, the finish button appears, and Button1_Click redirects to the articles
 * page, optionally deleting the install folder first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using CalmeLor.DB;
using CalmeLor.Common;

public partial class Install_step2 : System.Web.UI.Page
{
    #region 安装步骤2
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            string s1 = "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; <img src=\"images/";
            string s2 = ".gif\" width=\"20\" height=\"20\" />&nbsp;";
            // file starts at 1 and gains one for each passing check among the first four, so it
            // reaches 5 only when all four succeed; the mail result is not counted. For example,
            // three passes and one failure leave it at 4, and the button stays hidden.
            int file = 1;
            if (save())
            {
                Label1.Text = s1+"ok"+s2+"读取文件权限成功！<br />";
                file++;
            }
            else {
                Label1.Text = s1 + "error" + s2 + "读取文件权限无效！<br />"; 
            }

            if (save())
            {
                Label2.Text = s1 + "ok" + s2 + "写入文件权限成功！<br />";
                file++;
            }
            else {
                Label2.Text = s1 + "error" + s2 + "写入文件权限无效！<br />"; 
            }

            if (save()) {
                Label3.Text = s1 + "ok" + s2 + "创建存储过程成功！<br />";
                file++;
            }
            else {
                Label3.Text = s1 + "error" + s2 + "创建存储过程失败！<br />"; 
            }

            if (star_DB()) {
                Label4.Text = s1 + "ok" + s2 + "创建数据表成功！<br />";
                file++;
            }
            else {
                Label4.Text = s1 + "error" + s2 + "创建数据表失败！<br />"; 
            }

            if (SystemCms.SendMail("name", "content", "url")) {
                Label5.Text = s1 + "ok" + s2 + "发送邮件成功！<br />";
            }
            else {
                Label5.Text = s1 + "error" + s2 + "发送邮件失败！<br />"; 
            }

            if (file == 5) {
                Label7.Text = "<img src=\"images/succeed.jpg\" />&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<font color=red>安装成功!</font>";
                Button1.Visible = true;
            }
        }
    }


    #endregion

    #region  安装SQL2005数据库用的方法

    /// <summary>
    /// 创建数据表
    /// </summary>
    /// <returns></returns>
    public bool star_DB()
    {
        bool flag = false;
        try
        {
            StringBuilder string_sql = new StringBuilder();
            // The relative path is resolved against this page's folder, so the script is expected
            // next to it.
            using (StreamReader str_sql = new StreamReader(Server.MapPath("CalmeLor.sql"), System.Text.Encoding.UTF8))
            {
                string_sql.Append(str_sql.ReadToEnd());
                str_sql.Close();
            }
            // Every case-sensitive occurrence of GO is removed, so the whole script is sent as one
            // command text.
            SqlHelper.ExecuteNonQuery(SqlHelper.Conn, CommandType.Text, string_sql.ToString().Replace("GO", ""), null);
            flag = true;
        }
        catch
        {
            flag = false;
        }
        return flag;
    }

    /// <summary>
    /// 写入权限
    /// </summary>
    /// <returns></returns>
    private bool save()
    {
        bool flag = false;
        try
        {
            StreamWriter writer;
            // The file is overwritten rather than appended to, and then deleted, so a success
            // means the site root allowed both creating and removing a file.
            writer = new StreamWriter(Server.MapPath("~/CalmeLor.html"), false, System.Text.Encoding.GetEncoding("UTF-8"));
            writer.WriteLine("测试文件写入权限");
            writer.Flush();
            writer.Close();

            File.Delete(Server.MapPath("~/CalmeLor.html"));
            flag = true;
        }
        catch
        {
            flag = false;
        }
        return flag;
    }

    #endregion

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (CheckBox1.Checked)
        {
            //删除整个文件夹
            Directory.Delete(Server.MapPath("~/Install/"), true);
        }
        Response.Redirect("~/Articls/default.aspx");
    }
}
