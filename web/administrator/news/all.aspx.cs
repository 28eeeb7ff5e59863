/*
 * Shows every field of one news record, chosen by the id query parameter, on labels, and links to
 * edit.aspx for the same record. Without an id nothing is loaded. A failure while converting the
 * id or loading the record redirects to the message page saying the record is missing or deleted.
 */
using System;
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

public partial class Administrator_news_all : ISP_administrator_page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!this.Page.IsPostBack)
        {
            try
            {
                // A null, empty or whitespace-only id skips loading and leaves the labels
                // unfilled.
                if ((Request["id"] != null) && (Request["id"].Trim() != ""))
                {
                    int bh = Convert.ToInt32(Request["id"]);
                     ShowInfo(bh);
                }
            }
            catch
            {
                Response.Redirect("../Message.aspx?message=没有该条信息！ 或信息已经被删除！&z=no");
            }

        }

    }
    private void ShowInfo(int bh)
    {
        CalmeLor.SystemBll.CalmeLor_news bll = new CalmeLor.SystemBll.CalmeLor_news();
        // A null model makes the next line throw, which the catch in Page_Load turns into the
        // not-found redirect.
        CalmeLor.SystemModel.CalmeLor_news model = bll.GetModel(bh);
        this.lblbh.Text = model.bh.ToString();
        // The edit link reuses the key read back from the record, not the raw query value.
        this.HyperLink_edit.NavigateUrl = "edit.aspx?id=" + model.bh.ToString();

        this.lblpic.Text = model.pic;
        this.lbltitle.Text = model.title;
        this.lblzhaiyao.Text = model.zhaiyao;
        // The category is shown as its number; no name lookup is done here.
        this.lblbigclassname.Text = model.bigclassname.ToString();
        this.lblsmallclass.Text = model.smallclass.ToString();
        this.lblcontents.Text = model.contents;

        this.lblinfor.Text = model.infor;
        this.lblauthor.Text = model.author;
        this.lblurl.Text = model.url;
        this.lbltag.Text = model.tag;

        this.lbladmin_user.Text = model.admin_user;
        this.lblding.Text = model.ding.ToString();
        this.lbldig.Text = model.dig.ToString();

        this.lblhits.Text= model.hits.ToString();
        this.lbltime.Text= model.time.ToString();
        this.lblK.Text = model.K;


    }
}
