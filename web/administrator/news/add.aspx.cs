/*
 * Collects the news-entry form, fills defaults for blank fields, builds a CalmeLor_news model and
 * passes it to the CalmeLor_news business class's Add, then redirects to the shared message page.
 * On first load the category drop-down is filled from IConClass.GetClassList(0). The click handler
 * relies on that list, because it parses the selected value as the category id. When
 * Session["administrator"] is set, it overrides both the author and the admin_user text boxes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CalmeLor.UI;
using CalmeLor.SystemModel;
using CalmeLor.SystemBll;
using CalmeLor.Tree;
using CalmeLor.Tree.Bll;


public partial class Administrator_news_add : ISP_administrator_page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request keeps the user's category choice across the postback;
        // rebinding here would clear the items before the click handler reads SelectedValue.
        if (!this.IsPostBack)
        {
            DdlMenu_bind();
        }

    }
    protected void ImageButton_add_Click(object sender, ImageClickEventArgs e)
    {
        string pic = this.txtpic.Text;
        string title = this.txttitle.Text;
        // zhaiyao defaults to the title plus a fixed suffix (title "A" gives "A-[摘要]") and is
        // replaced only when its own box is non-empty.
        string zhaiyao = this.txttitle.Text + "-[摘要]";
        if (this.txtzhaiyao.Text != "")
        {
            zhaiyao = this.txtzhaiyao.Text;
        }

        // Only the placeholder item added first in DdlMenu_bind has an empty value, so this
        // rejects a missing category; every other value is a row Id that int.Parse turns into the
        // category number.
        if (this.DdlMenu.SelectedValue == "")
        {
            CalmeLor.Common.MessageBox.Show(this, "请选择所属分类！");
            return;
        }
        int bigclassname = int.Parse(this.DdlMenu.SelectedValue);
        // This page always stores smallclass as 0.
        int smallclass = 0;
        string contents = this.FCKeditor1.Value;
        string infor = this.txtinfor.Text;
        string author = "administrator";
        // The session value wins; the author text box is read only when no administrator is in
        // session.
        if (Session["administrator"] == null)
        {
            author = this.txtauthor.Text;
        }
        else
        {
            author = Session["administrator"].ToString();
        }
        string url = this.txturl.Text;

        // tag falls back to the title when its own box is empty.
        string tag = this.txttitle.Text;
        if (this.txttag.Text != "")
        {
            tag = this.txttag.Text;
        }

        string admin_user = "administrator";
        if (Session["administrator"] == null)
        {
            admin_user = this.txtadmin_user.Text;
        }
        else
        {
            admin_user = Session["administrator"].ToString();
        }

        int ding = 0;
        if (this.txtding.Checked)
        {
            ding = 1;
        }


        CalmeLor.SystemModel.CalmeLor_news model = new CalmeLor.SystemModel.CalmeLor_news();
        model.pic = pic;
        model.title = title;
        model.zhaiyao = zhaiyao;
        model.bigclassname = bigclassname;
        model.smallclass = smallclass;
        model.contents = contents;
        model.infor = infor;
        model.author = author;
        model.url = url;
        model.tag = tag;
        model.admin_user = admin_user;
        model.ding = ding;
        // New records always start with dig and hits at 0 and K set to "YES".
        model.dig = 0;
        model.hits = 0;

        model.K = "YES";

        CalmeLor.SystemBll.CalmeLor_news dal = new CalmeLor.SystemBll.CalmeLor_news();
        dal.Add(model);

        // The title is URL-encoded so characters such as & or spaces cannot break the message
        // query string.
        Response.Redirect("../Message.aspx?message=录入新闻--<b>[" + Server.UrlEncode(title) + "]</b>--成功！&z=yes");
    }
    /// <summary>
    /// Rows are added in the order GetClassList(0) returns them, after a placeholder with an empty
    /// value; ClassTj sets the nesting: 1 shows the name plain, higher values get "├ " and a prefix
    /// from StringHelper.StringOfChar built with classtj - 1 and a full-width space, so ClassTj 3
    /// is built with 2.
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
}
