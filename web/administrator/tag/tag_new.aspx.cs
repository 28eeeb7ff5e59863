/*
 * Builds a tag string for a content list from form choices and previews it. The first GET fills
 * the category and template lists. The build link copies those choices into a Tag object and shows
 * Model.TAG in a text box. The run link passes that text through LoopTag and then loopPage and
 * puts the rendered HTML in a label. Model is new on every request, so each build starts from the
 * object's default values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CalmeLor.SystemBll;
using CalmeLor.SystemModel;
using CalmeLor.templet;
using CalmeLor.UI;
using CalmeLor.Tree;
using CalmeLor.Tree.Bll;

public class Administrator_tag_tag_new : ISP_administrator_page       //继承系统接口类 判断超级管理权限
{
    protected HtmlHead Head1;
    protected Administrator_top_help top_help2;
    protected DropDownList DdlMenu;
    protected DropDownList DropDownList_list;
    protected TextBox TextBox_top;
    protected TextBox TextBox_count;
    protected CheckBox CheckBox_hot;
    protected CheckBox CheckBox_page;
    protected Label Label1;
    protected TextBox TextBox_pageSize;
    protected CheckBox CheckBox_sql;
    protected TextBox TextBox_SQL;
    protected LinkButton LinkButton_stup;
    protected LinkButton LinkButton_star;
    protected Label Label_inter_HTML;
    protected TextBox TextBox_HTML;
    protected HtmlForm form1;

    Tag Model = new Tag();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DdlMenu_bind();
            DropDownList_bind();
        }
    }

    protected void LinkButton_stup_Click(object sender, EventArgs e)
    {
        // Shows or hides the page size and SQL inputs to match their check boxes, so the inputs
        // appear or vanish after this postback.
        if (CheckBox_page.Checked) { Label1.Visible = true; TextBox_pageSize.Visible = true; }
        else { Label1.Visible = false; TextBox_pageSize.Visible = false; }
        if (CheckBox_sql.Checked) { TextBox_SQL.Visible = true; }
        else { TextBox_SQL.Visible = false; }
        Model.NewsCount = TextBox_top.Text.Trim();
        Model.TitleNum = TextBox_count.Text.Trim();
        // An empty value is the placeholder item, so NewsType is then left unset.
        if (DdlMenu.SelectedValue != "")
        {
            Model.NewsType = DdlMenu.SelectedValue;//目录栏目
        }
        if (CheckBox_hot.Checked)//推荐
        {
            Model.Hot = "ture";
        }
        else
        {
            Model.Hot = null;
        }
        if (DropDownList_list.SelectedValue != "")
        {
            Model.Templet = DropDownList_list.SelectedValue;//模板
        }
        if (CheckBox_page.Checked) 
        {
            Model.pg = true;
            Model.PageSize = TextBox_pageSize.Text.Trim();
        }
        // A checked SQL box overrides the other choices: SQL is set, and the hot, category and
        // page size values are cleared, while count, title length, template and the paging flag
        // stay as set above.
        Model.SQL = null;
        if (CheckBox_sql.Checked)
        {
            Model.SQL = TextBox_SQL.Text.Trim();
            Model.Hot = null;
            Model.NewsType = null;
            Model.PageSize = null;
        }
        //输出标签
        TextBox_HTML.Text = Model.TAG;
    }
    private void DdlMenu_bind()//所有目录
    {
        IConClass NewsClass = new IConClass();
        DataSet dt = NewsClass.GetClassList(0);
        DdlMenu.Items.Clear();
        DdlMenu.Items.Add(new ListItem("请选择所属分类", ""));

        // ClassTj sets the indent: rows with 1 go in as they are, others get a ├ prefix after tj-1
        // full-width spaces, so a value of 3 gives two spaces and then ├ before the name.
        foreach (DataRow dr in dt.Tables[0].Rows)
        {
            int tj = Convert.ToInt32(dr["ClassTj"]);
            string ClassID = dr["Id"].ToString().Trim();
            string ClassName = dr["ClassName"].ToString().Trim();
            if (tj == 1)
            {            
                DdlMenu.Items.Add(new ListItem(ClassName, ClassID));
            }
            else
            {      
                ClassName = "├ " + ClassName;
                ClassName = StringHelper.StringOfChar(tj - 1, "　") + ClassName;
                DdlMenu.Items.Add(new ListItem(ClassName, ClassID));
            }
        }

    }
    protected void LinkButton_star_Click(object sender, EventArgs e)
    {
        TemplateTag cuTag = new TemplateTag();
        Label_inter_HTML.Text = cuTag.loopPage(cuTag.LoopTag(TextBox_HTML.Text));
    }
    private void DropDownList_bind()
    {
        CalmeLor_template bll = new CalmeLor_template();

        // Only templates whose class_name is show are listed, with name as text and bh as value;
        // the placeholder is inserted after DataBind, which would otherwise clear it.
        DropDownList_list.DataSource = bll.GetList("class_name='show'");
        DropDownList_list.DataTextField = "name";
        DropDownList_list.DataValueField = "bh";
        DropDownList_list.DataBind();
        DropDownList_list.Items.Insert(0, new ListItem("◆请选择模板◆", ""));
    }
}
