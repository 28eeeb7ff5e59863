/*
 * Edits one news record picked by the "id" query value. On first load DdlMenu_bind fills the
 * categories before ShowInfo copies the record into the controls. ShowInfo must run second because
 * setting SelectedValue needs the item to exist already. Any failure while loading goes to the
 * message page. On save, the handler builds a fresh model from the controls, filling blank fields
 * with defaults, and passes it to Update with the same id as bh.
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
using CalmeLor.SystemBll;
using CalmeLor.SystemModel;
using CalmeLor.Tree;
using CalmeLor.Tree.Bll;

public partial class Administrator_news_edit : ISP_administrator_page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!Page.IsPostBack)
        {
            try
            {
                // Without a non-blank id nothing is loaded and no redirect happens.
                if ((Request.Params["id"] != null) && (Request.Params["id"].Trim() != ""))
                {
                    string id = Request.Params["id"];
                    DdlMenu_bind();

                    // A non-numeric id makes Convert.ToInt32 throw, which leads to the catch
                    // below.
                    ShowInfo(Convert.ToInt32(id));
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
        CalmeLor.SystemModel.CalmeLor_news model = bll.GetModel(bh);

        this.txtpic.Text = model.pic;

        this.txttitle.Text = model.title;
        this.txtzhaiyao.Text = model.zhaiyao;
        // ListControl throws when this value is not among the items, so a record whose category is
        // missing ends in the catch and its message.
        this.DdlMenu.SelectedValue = model.bigclassname.ToString();

        this.FCKeditor1.Value = model.contents;

        this.txtinfor.Text = model.infor;
        this.txtauthor.Text = model.author;
        this.txturl.Text = model.url;
        this.txttag.Text = model.tag;

        this.txtadmin_user.Text = model.admin_user;
        // ding is saved as 1 or 0, and Convert.ToBoolean maps any nonzero number to true.
        this.txtding.Checked = Convert.ToBoolean(model.ding);
        this.txtdig.Text = model.dig.ToString();

        this.txthits.Text = model.hits.ToString();
        this.txttime.Text = model.time.ToString();

        // Only a value that is exactly "NO" after trimming clears the box. Any other value checks
        // it, and saving writes back "YES" or "NO".
        if (model.K.Trim() == "NO")
        {
            this.txtK.Checked = false;
        }
        else
        {
            this.txtK.Checked = true;
        }
    }
    protected void ImageButton_add_Click(object sender, EventArgs e)
    {
        string pic = this.txtpic.Text;
        string title = this.txttitle.Text;
        // An empty summary box yields the title plus a fixed suffix.
        string zhaiyao = this.txttitle.Text + "-[摘要]";
        if (this.txtzhaiyao.Text != "")
        {
            zhaiyao = this.txtzhaiyao.Text;
        }

        int bigclassname = int.Parse(this.DdlMenu.SelectedValue);
        int smallclass = 0;
        string contents = this.FCKeditor1.Value;
        string infor = this.txtinfor.Text;
        string author = "administrator";
        // A set Session["administrator"] replaces both author and admin_user, so the text boxes
        // count only when it is absent.
        if (Session["administrator"] == null)
        {
            author = this.txtauthor.Text;
        }
        else
        {
            author = Session["administrator"].ToString();
        }
        string url = this.txturl.Text;

        // The tag falls back to the title when its box is empty.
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

        // These parse the text that ShowInfo wrote. Date ToString and Parse both use the current
        // culture, so the time round-trips.
        int dig = int.Parse(this.txtdig.Text);
        int hits = int.Parse(this.txthits.Text);
        DateTime time = DateTime.Parse(this.txttime.Text);
        string K = "NO";
        if (this.txtK.Checked)
        {
            K = "YES";
        }


        CalmeLor.SystemModel.CalmeLor_news model = new CalmeLor.SystemModel.CalmeLor_news();
        // The record key comes again from the query string, not from a control.
        model.bh = Convert.ToInt32(Request.Params["id"]);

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
        model.dig = dig;
        model.hits = hits;
        model.time = time;
        model.K = K;


        CalmeLor.SystemBll.CalmeLor_news bll = new CalmeLor.SystemBll.CalmeLor_news();
        bll.Update(model);

        // The title is URL-encoded because it travels inside the message page's query string.
        Response.Redirect("../Message.aspx?message=编辑新闻--<b>[" + Server.UrlEncode(title) + "]</b>--成功！&z=yes");


    }

    /// <summary>
    /// Fills DdlMenu from GetClassList(0), placing a placeholder with an empty value first. Rows
    /// with ClassTj 1 keep their plain name. Deeper rows get "├ " and an indent built by
    /// StringHelper.StringOfChar from classtj - 1 and a full-width space, so a ClassTj of 3 passes
    /// 2.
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
