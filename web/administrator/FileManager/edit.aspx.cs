/*
 * Lets an administrator edit a text file of the site in TextBox_HTML and save it back. A file is
 * handled only if its extension is listed in FileManager_file_type and its full physical path lies
 * under the FileManager_root folder. Page_Load reads the "page" query value into path on first
 * load, checks type() and InRoot, and then fills the box. ImageButton1_Click repeats both checks
 * before CreateFile writes the text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.IO;

using CalmeLor.UI;

public partial class FileManager_edit : ISP_administrator_page
{
    /// <summary>
    /// Holds the requested virtual path, but only for the current request, so each handler must set
    /// it before type() reads it.
    /// </summary>
    public string path = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request["page"] != null)
            {
                path = Request["page"];
                //判断指定类型的文件才能编辑
                if (type())
                {

                    try
                    {
                        // MapPath gives the physical path and GetFullPath resolves segments such
                        // as "..", so InRoot compares the real target.
                        string file = Path.GetFullPath(Server.MapPath(path));
                        if (InRoot(file)) TextBox_HTML.Text = SystemCms.Read_File(file);
                    }
                    catch
                    {
                        // If mapping throws, the raw value is tried as a physical path under the
                        // same root test.
                        if (InRoot(Path.GetFullPath(path))) TextBox_HTML.Text = SystemCms.Read_File(path);
                    }
                }
                else
                {
                    Response.Redirect(path);//不能编辑就看看吧
                }
            }
        }
    }

    //类型识别
    public bool type()
    {
         // Counts matching extensions: with "htm, CSS" and "a.css", the trimmed ".CSS" matches
         // ignoring case, so i is 1 and the method returns true.
         int i = 0;
            string[] type = System.Configuration.ConfigurationManager.AppSettings["FileManager_file_type"].Split(',');
            string extension = Path.GetExtension(path);
            for (int m = 0; m < type.Length; m++)
            {
                //看看扩展名是否匹配
                if (string.Equals(extension, "." + type[m].Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    i++;
                }
            }
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
    }
    
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // The page field starts empty again on postback, so the path comes from the query again.
        path = Request["page"];
        if (path != null && type())
        {
            string file = Path.GetFullPath(Server.MapPath(path));
            if (InRoot(file))
            {
                SystemCms.CreateFile(file, TextBox_HTML.Text);
                Response.Redirect("../Message.aspx?message=模板更新成功！&z=yes");
            }
        }
    }

    private bool InRoot(string file)
    {
        string root = ConfigurationManager.AppSettings["FileManager_root"];
        string basePath = Server.MapPath("~/");
        if (root != "*")
        {
            basePath = basePath + root;
        }
        // Trailing separators are trimmed and exactly one is added, so a root of "tpl" does not
        // admit "tpl2\x". With "*", the whole application folder is the base.
        basePath = Path.GetFullPath(basePath).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
        return file.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }
}
