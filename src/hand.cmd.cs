/*
 * Two back-office helpers of the partial class hand. One runs a SQL text command; the other
 * renders a page into a static file.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using CalmeLor.DB;

public partial class hand
{
    /// <summary>
    /// 执行后台输入的 SQL 语句
    /// </summary>
    public static void sql_cmd(string sql)
    {
        SqlHelper.ExecuteNonQuery(SqlHelper.Conn, CommandType.Text, sql);
    }

    /// <summary>
    /// 把页面 url 的输出写成静态文件 file(相对当前页面)
    /// </summary>
    public static void CreateHtml(string url, string file)
    {
        HttpServerUtility server = HttpContext.Current.Server;
        string path = server.MapPath(file);
        StringWriter writer = new StringWriter();
        // Execute runs the page inside the current request and captures its output; false clears
        // the Form and QueryString collections for that page.
        server.Execute(url, writer, false);
        // Encoding.UTF8 here writes a byte-order mark at the start of the file.
        File.WriteAllText(path, writer.ToString(), Encoding.UTF8);
    }
}
