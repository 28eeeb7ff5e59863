/*
 * Lists news records 18 per page in a repeater and lets the administrator delete records or set
 * ding and K. Single records are handled through query-string commands and checked rows through
 * batch buttons. Page_Load binds the list and the category drop-down, then acts on id when t is
 * del, ding or K, and rebinds so the list shows the change. Each action creates a fresh
 * CalmeLor_news business object and calls Delete, Ding_news or K_news. The batch handlers then
 * redirect to the message page with the number of rows handled.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using CalmeLor.UI;
using CalmeLor.SystemModel;
using CalmeLor.SystemBll;
using CalmeLor.Tree;
using CalmeLor.Tree.Bll;

public partial class Administrator_news_admin : ISP_administrator_page
{
    /// <summary>
    /// Total page count, set on every Repeater_admin_bind and exposed through the pages property.
    /// </summary>
    private int _pages;

    public int pages
    {
        get { return _pages; }
        set { _pages = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

        if (!this.IsPostBack)
        {
            try
            {
                Repeater_admin_bind();
                DdlMenu_bind();

                // Commands run after the first bind, so each branch binds again to show the
                // updated rows; an unknown or missing t only shows the list.
                if (Request["t"] == "del" && Request["id"] != null)
                {
                    del_news(Convert.ToInt32(Request["id"]));
                    Repeater_admin_bind();
                }
                else
                {
                    if (Request["t"] == "ding" && Request["id"] != null)
                    {
                        // The request carries the current ding value, so this toggles it: "1"
                        // becomes 0, anything else becomes 1.
                        if (Request["ding"] == "1")
                        {
                            Ding_news(Convert.ToInt32(Request["id"]), 0);
                        }
                        else
                        {
                            Ding_news(Convert.ToInt32(Request["id"]), 1);
                        }
                        Repeater_admin_bind();
                    }
                    else
                    {
                        if (Request["t"] == "K" && Request["id"] != null)
                        {
                            // K toggles the same way: "YES" becomes "NO", any other value becomes
                            // "YES".
                            if (Request["K"] == "YES")
                            {
                                K_news(Convert.ToInt32(Request["id"]), "NO");
                            }
                            else
                            {
                                K_news(Convert.ToInt32(Request["id"]), "YES");
                            }
                            Repeater_admin_bind();
                        }
                    }
                }
             }
             catch
             {
                 // Any exception here, such as Convert.ToInt32 failing on a non-numeric id or
                 // page, ends in this error redirect.
                 Response.Redirect("../Message.aspx?message=数据绑定错误！&z=no");
             }
        }

    }

     private void Repeater_admin_bind()
    {
        int pageindex = 0;
        if (Request["page"] != null)
        {
            // The query string is 1-based and GetList takes a 0-based index: page=3 gives 2, and a
            // missing page gives 0.
            pageindex = Convert.ToInt32(Request["page"]) - 1;
        }

        CalmeLor.SystemBll.CalmeLor_news bll = new CalmeLor.SystemBll.CalmeLor_news();
        Repeater_admin.DataSource = bll.GetList(18, pageindex);
        Repeater_admin.DataBind();
        // Rounds up to whole pages of 18: 37 records give (37+17)/18 = 3, 36 give 53/18 = 2, and 0
        // give 0.
        pages = (bll.GetCount("") + 17) / 18;

    }
     /// <summary>
     /// Builds the same indented category list as the add page: a placeholder with an empty value,
     /// then ClassTj above 1 adds "├ " and a StringOfChar prefix.
     /// </summary>
     private void DdlMenu_bind()
     {


         IConClass bll = new IConClass();
         DataSet ds = bll.GetClassList(0);

         this.DdlMenu.Items.Clear();
         this.DdlMenu.Items.Add(new ListItem("请选择所属分类", ""));
         foreach (DataRow dr in ds.Tables[0].Rows)
         {
             int classtj = Convert.ToInt32(dr["ClassTj"]);

             string value1 = dr["Id"].ToString().Trim();
             string text1 = dr["ClassName"].ToString().Trim();

             if (classtj == 1)
             {
                 this.DdlMenu.Items.Add(new ListItem(text1, value1));
             }
             else
             {
                 text1 = "├ " + text1;
                 text1 = StringHelper.StringOfChar(classtj - 1, "　") + text1;
                 this.DdlMenu.Items.Add(new ListItem(text1, value1));
             }

         }
     }


    /// <summary>
    /// 删除信息
    /// </summary>
    private void del_news(int bh)
    {
        CalmeLor.SystemBll.CalmeLor_news bll = new CalmeLor.SystemBll.CalmeLor_news();
        bll.Delete(bh);
    }
    /// <summary>
    /// Thin wrapper; a new business object is created on every call, including each row of a batch.
    /// </summary>
    private void K_news(int bh,string K)
    {

        CalmeLor.SystemBll.CalmeLor_news bll = new CalmeLor.SystemBll.CalmeLor_news();
        bll.K_news(bh, K);
    }
    private void Ding_news(int bh,int ding)
    { 
        CalmeLor.SystemBll.CalmeLor_news bll = new CalmeLor.SystemBll.CalmeLor_news();
        bll.Ding_news(bh, ding);
    }
    /// <summary>
    /// Every repeater item must hold a Label_id label with numeric text and an ID_list check box;
    /// rows are deleted one call at a time, so an exception midway leaves earlier deletions in
    /// place and skips the redirect.
    /// </summary>
    protected void ImageButton_all_del_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        int del_zs = 0;
        for (int i=0;i<Repeater_admin.Items.Count;i++)
        {
            
            int id =Convert.ToInt32( ((Label)Repeater_admin.Items[i].FindControl("Label_id")).Text);
            CheckBox bh = (CheckBox)this.Repeater_admin.Items[i].FindControl("ID_list");
            if (bh.Checked)
            {
                del_news(id);
                del_zs = del_zs + 1;
            }
        }
        Response.Redirect("../Message.aspx?message=批量删除<b>" + del_zs + "</b>条信息成功！&z=yes");
    }
    /// <summary>
    /// Unlike the query-string toggle, this always sets ding to 1 for checked rows; del_zs counts
    /// those rows.
    /// </summary>
    protected void ImageButton_ding_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        int del_zs = 0;
        for (int i = 0; i < Repeater_admin.Items.Count; i++)
        {

            int id = Convert.ToInt32(((Label)Repeater_admin.Items[i].FindControl("Label_id")).Text);
            CheckBox bh = (CheckBox)this.Repeater_admin.Items[i].FindControl("ID_list");
            if (bh.Checked)
            {
                Ding_news(id,1);
                del_zs = del_zs + 1;
            }
        }
        Response.Redirect("../Message.aspx?message=批量推荐<b>" + del_zs + "</b>条信息成功！&z=yes");
    }
    /// <summary>
    /// Sets K to "YES" for every checked row, whatever its current value.
    /// </summary>
    protected void ImageButton_K_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        int del_zs = 0;
        for (int i = 0; i < Repeater_admin.Items.Count; i++)
        {

            int id = Convert.ToInt32(((Label)Repeater_admin.Items[i].FindControl("Label_id")).Text);
            CheckBox bh = (CheckBox)this.Repeater_admin.Items[i].FindControl("ID_list");
            if (bh.Checked)
            {
                K_news(id, "YES");
                del_zs = del_zs + 1;
            }
        }
        Response.Redirect("../Message.aspx?message=批量验证<b>" + del_zs + "</b>条信息成功！&z=yes");
    }
}
