/*
 * Administrator page that browses files under a root folder in GridView1 and acts on the checked
 * rows. lblCurrentPath holds the folder being shown; every handler reads it and rebinds the grid
 * to it afterwards, so it is the page's only record of the current folder between postbacks.
 * Clicking a folder row opens that folder, and clicking a file redirects to edit.aspx with an
 * app-relative path. Cut and copy only store the checked paths in ViewState; paste applies them to
 * the current folder and then empties the clipboard.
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
using CalmeLor.FileManager;
using System.Collections.Generic;
using System.IO;

using CalmeLor.UI;

public partial class FileManager_Default : ISP_administrator_page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Sets the root and binds the grid on first load only; on postbacks the grid and label
        // come back from view state, and the handlers rebind.
        if (!IsPostBack)
        {
            // With "*", SetRootPath is not called, and GetRootPath returns whatever root
            // FileSystemManager already holds.
            if (System.Configuration.ConfigurationManager.AppSettings["FileManager_root"] != "*")
            {
                // The setting is appended to the site root's physical path.
                FileSystemManager.SetRootPath(Server.MapPath("~/") + System.Configuration.ConfigurationManager.AppSettings["FileManager_root"]);
            }
            BindGrid();
        }
    }
    /// <summary>
    /// Lists the root folder and shows its path.
    /// </summary>
    private void BindGrid()
    {
        List<FileSystemItem> items = FileSystemManager.GetItems();
        GridView1.DataSource = items;
        GridView1.DataBind();
        lblCurrentPath.Text = FileSystemManager.GetRootPath();
    }
    /// <summary>
    /// Lists the given folder and records it in lblCurrentPath, which later handlers use as the
    /// current folder.
    /// </summary>
    private void BindGrid(string path)
    {
        List<FileSystemItem> items = FileSystemManager.GetItems(path);
        GridView1.DataSource = items;
        GridView1.DataBind();
        lblCurrentPath.Text = path;
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            LinkButton btn = (LinkButton)e.Row.Cells[1].FindControl("LinkButton1");
            // Rows labelled "Root" or "Superior" are navigation entries and get no icon.
            if (btn.Text != "Root" && btn.Text != "Superior")
            {
                // CommandArgument holds the entry's full path, so a directory check tells folders
                // from files.
                if (Directory.Exists(btn.CommandArgument))
                {
                    btn.Text = string.Format("<img src=\"images/file/folder.gif\" style=\"border:none; vertical-align:middle;\" /> {0}", btn.Text);
                }
                else
                {
                    // The extension is the text after the last dot: "C:\web\a.css" gives "css",
                    // which uses images/file/css.gif if that icon exists. A path with no dot gives
                    // LastIndexOf -1, so the whole path is taken.
                    string strExtension = btn.CommandArgument.Substring(btn.CommandArgument.LastIndexOf(".") + 1);
                    if (File.Exists(Server.MapPath(string.Format("images/file/{0}.gif", strExtension))))
                    {
                        btn.Text = string.Format("<img src=\"images/file/{0}.gif\" style=\"border:none; vertical-align:middle;\" /> {1}", strExtension, btn.Text);
                    }
                    else
                    {
                        // Used when no icon exists for the extension.
                        btn.Text = string.Format("<img src=\"images/file/other.gif\" style=\"border:none; vertical-align:middle;\" /> {0}", btn.Text);
                    }
                }
            }
            else
            {
                // Navigation rows get no checkbox.
                e.Row.Cells[0].Controls.Clear();
            }
        }
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // A folder row navigates into that folder.
        if (Directory.Exists(e.CommandArgument.ToString()))
        {
            BindGrid(e.CommandArgument.ToString());
        }
        else
        {
            string pagezw = e.CommandArgument.ToString();
            pagezw=pagezw.Normalize();//解决中文路径参数导致出错的问题


             if (System.Configuration.ConfigurationManager.AppSettings["FileManager_root"] != "*")
            {
                pagezw = pagezw.Replace(FileSystemManager.GetRootPath(), "~/"+System.Configuration.ConfigurationManager.AppSettings["FileManager_root"]);

                 }
                else
                {
                    // With "*", the root maps to "~/".
                    pagezw = pagezw.Replace(FileSystemManager.GetRootPath(), "~/");

                    }
            pagezw = pagezw.Replace("\\", "/");//编辑页面将\还原斜杠
            // Collapses a doubled slash: with root "D:\web", "D:\web\a.css" becomes "~/\a.css",
            // then "~//a.css", then "~/a.css".
            pagezw = pagezw.Replace("//", "/");//最终
                    //页面跳转到文件编辑器
            Response.Redirect("edit.aspx?page=" + Server.UrlEncode(pagezw));
        }
    }
    /// <summary>
    /// Deletes every checked entry, folders through DeleteFolder and files through DeleteFile, then
    /// refreshes the current folder.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow r in GridView1.Rows)
        {
            if (r.RowType == DataControlRowType.DataRow)
            {
                CheckBox chk = (CheckBox)r.Cells[0].FindControl("CheckBox1");
                if (chk.Checked)
                {
                    LinkButton btn = (LinkButton)r.Cells[1].FindControl("LinkButton1");
                    if (System.IO.Directory.Exists(btn.CommandArgument))
                    {
                        FileSystemManager.DeleteFolder(btn.CommandArgument);
                    }
                    else
                    {
                        FileSystemManager.DeleteFile(btn.CommandArgument);
                    }
                }
            }
        }
        BindGrid(lblCurrentPath.Text);
    }
    protected void btnCreateFolder_Click(object sender, EventArgs e)
    {
        // Creates a folder named by TextBox2 inside the current folder.
        FileSystemManager.CreateFolder(TextBox2.Text, lblCurrentPath.Text);
        BindGrid(lblCurrentPath.Text);
    }
    protected void btnCreateFile_Click(object sender, EventArgs e)
    {//新建文件按钮调用函数
        // Creates a file named by TextBox4 inside the current folder.
        FileSystemManager.CreateFile(TextBox4.Text, lblCurrentPath.Text);

        //重新绑定
        BindGrid(lblCurrentPath.Text);
    }
    protected void btnUpload_Click(object sender, EventArgs e)
    {
            if (FileUpload1.HasFile)
            {
                // Path.GetFileName keeps only the file name from what the browser sent, and the
                // file is saved directly in the current folder.
                string path = lblCurrentPath.Text+"\\";
                path += Path.GetFileName(FileUpload1.FileName);
                FileUpload1.PostedFile.SaveAs(path);
                BindGrid(lblCurrentPath.Text);
            }
    }
    protected void btnCut_Click(object sender, EventArgs e)
    {
        List<string> clip = new List<string>();
        foreach (GridViewRow r in GridView1.Rows)
        {
            if (r.RowType == DataControlRowType.DataRow)
            {
                CheckBox chk = (CheckBox)r.Cells[0].FindControl("CheckBox1");
                if (chk.Checked)
                {
                    LinkButton btn = (LinkButton)r.Cells[1].FindControl("LinkButton1");
                    clip.Add(btn.CommandArgument);
                }
            }
        }
        // The checked full paths live in ViewState, so they survive only postbacks of this same
        // page; paste reads them back.
        this.ViewState["clipboard"] = clip;
        this.ViewState["action"] = "cut";
    }
    protected void btnPaste_Click(object sender, EventArgs e)
    {
        if (this.ViewState["clipboard"] != null)
        {
            if (this.ViewState["action"].ToString() == "cut")
            {
                List<string> clip = (List<string>)this.ViewState["clipboard"];
                foreach (string s in clip)
                {
                    if (Directory.Exists(s))
                    {
                        // The substring from the last backslash keeps the separator, so
                        // "D:\a\pics" moves to the current folder + "\pics".
                        Directory.Move(s, lblCurrentPath.Text + s.Substring(s.LastIndexOf("\\")));
                    }
                    else
                    {
                        File.Move(s, lblCurrentPath.Text + "\\" + Path.GetFileName(s));
                    }
                }
            }
            else
            {
                List<string> clip = (List<string>)this.ViewState["clipboard"];
                foreach (string s in clip)
                {
                    if (System.IO.Directory.Exists(s))
                    {
                        DirectoryInfo info = new DirectoryInfo(s);
                        // Folders are copied under their own name.
                        FileSystemManager.CopyFolder(s, lblCurrentPath.Text + "\\" + info.Name);
                    }
                    else
                    {
                        // Copied files get the fixed "复件 " prefix and overwrite an existing file
                        // of that name.
                        File.Copy(s, lblCurrentPath.Text + "\\复件 " + Path.GetFileName(s),true);
                    }
                }
            }
        }
        // The clipboard is cleared after any paste, so each cut or copy pastes once.
        this.ViewState["clipboard"] = null;
        this.ViewState["action"] = null;
        BindGrid(lblCurrentPath.Text);
    }
    protected void btnCopy_Click(object sender, EventArgs e)
    {
        List<string> clip = new List<string>();
        foreach (GridViewRow r in GridView1.Rows)
        {
            if (r.RowType == DataControlRowType.DataRow)
            {
                CheckBox chk = (CheckBox)r.Cells[0].FindControl("CheckBox1");
                if (chk.Checked)
                {
                    LinkButton btn = (LinkButton)r.Cells[1].FindControl("LinkButton1");
                    clip.Add(btn.CommandArgument);
                }
            }
        }
        // Same collection as btnCut_Click, but marked "copy" so paste duplicates instead of
        // moving.
        this.ViewState["clipboard"] = clip;
        this.ViewState["action"] = "copy";
    }
    protected void btnRename_Click(object sender, EventArgs e)
    {
        string oldName = "";
        string newName = "";
        foreach (GridViewRow r in GridView1.Rows)
        {
            if (r.RowType == DataControlRowType.DataRow)
            {
                CheckBox chk = (CheckBox)r.Cells[0].FindControl("CheckBox1");
                if (chk.Checked)
                {
                    LinkButton btn = (LinkButton)r.Cells[1].FindControl("LinkButton1");
                    // When several rows are checked, the last one wins.
                    oldName = btn.CommandArgument;
                }
            }
        }
        // With nothing checked, nothing happens, not even a rebind.
        if (oldName.Length>0)
        {
            // Keeps the parent folder and uses TextBox3's text as the new name: "D:\web\a.txt"
            // with "b.txt" becomes "D:\web\b.txt".
            newName = oldName.Substring(0, oldName.LastIndexOf('\\'));
            newName = newName + "\\" + TextBox3.Text;

            if (System.IO.Directory.Exists(oldName))
            {
                FileSystemManager.MoveFolder(oldName, newName);
            }
            else
            {
                FileSystemManager.MoveFile(oldName, newName);
            }
            BindGrid(lblCurrentPath.Text);
        }
    }
}
