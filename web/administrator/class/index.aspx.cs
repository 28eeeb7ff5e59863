using CalmeLor.Tree;
using CalmeLor.Tree.Bll;
using CalmeLor.Tree.Model;
using CalmeLor.UI;
using System;
using System.Data;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class Administrator_class_index : ISP_administrator_page, IRequiresSessionState
{
    protected DropDownList DdlMenu;
    protected HiddenField HidClassId;
    protected TextBox txtClassName;
    protected Button btnAdd;
    protected Button btnEdit;
    protected Repeater rptMenuList;
    protected Button BtnSave;
    protected HtmlForm form1;

    private ConClassInfo model = new ConClassInfo();

    private void BindData()
    {
        // When ChkInput returns false on the client, the postback is cancelled.
        this.btnAdd.Attributes.Add("onclick", "return ChkInput()");
        this.btnEdit.Attributes.Add("onclick", "return ChkInput()");
        DataSet tree = new IConClass().GetClassList(this.ClassKind);
        this.rptMenuList.DataSource = tree.Tables[0].DefaultView;
        this.rptMenuList.DataBind();
        this.DdlMenu.Items.Clear();
        // The value "0" stands for the root. The add and edit handlers test for it to build a root
        // path.
        this.DdlMenu.Items.Add(new ListItem("添加为根栏目", "0"));
        foreach (DataRow row in tree.Tables[0].Rows)
        {
            int num = Convert.ToInt32(row["ClassTj"]);
            string str = row["ClassId"].ToString().Trim();
            string str2 = row["ClassName"].ToString().Trim();
            if (num == 1)
            {
                this.DdlMenu.Items.Add(new ListItem(str2, str));
            }
            else
            {
                str2 = "├ " + str2;
                // The indent is depth minus 1 full-width spaces before the branch mark. For
                // example, depth 3 gives two spaces and then "├ ".
                str2 = StringHelper.StringOfChar(num - 1, "　") + str2;
                this.DdlMenu.Items.Add(new ListItem(str2, str));
            }
        }
    }

    protected void BtnSave_Click(object sender, EventArgs e)
    {
        int num = 0;
        bool flag = true;
        // Each row is saved on its own. A conversion error in the order box or an update returning
        // false counts as one failure and does not stop the remaining rows.
        foreach (RepeaterItem item in this.rptMenuList.Items)
        {
            HiddenField field = (HiddenField) item.FindControl("txtClassId");
            TextBox box = (TextBox) item.FindControl("txtOrder");
            try
            {
                flag = new IConClass().UpdateClassOrder(field.Value.Trim(), Convert.ToInt32(box.Text));
            }
            catch
            {
                flag = false;
            }
            if (!flag)
            {
                num++;
            }
        }
        if (num == 0)
        {
            // Every alert uses the same key "ajaxjs", so only one alert script is registered per
            // request.
            base.Page.ClientScript.RegisterStartupScript(base.Page.GetType(), "ajaxjs", "alert('所有设定的栏目顺序都已保存成功！')", true);
        }
        else
        {
            base.Page.ClientScript.RegisterStartupScript(base.Page.GetType(), "ajaxjs", string.Format("alert('栏目顺序部份保存成功,共有{0}条记录保存失败!')", num), true);
        }
        // The list is rebound so it shows the order as stored.
        this.BindData();
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        string ramCode = StringHelper.GetRamCode();
        string text = this.txtClassName.Text.Trim();
        string s = "";
        string str3 = this.DdlMenu.SelectedValue.Trim();
        int num = 1;
        if (str3 == "0")
        {
            s = ramCode + ",";
            num = 1;
        }
        else
        {
            DataSet set = new IConClass().GetClassListByClassId(str3);
            // If the parent id is not found, the path stays empty and depth stays 1.
            if (set.Tables[0].Rows.Count > 0)
            {
                DataRow row = set.Tables[0].Rows[0];
                // The path is the parent's ClassList with the new id and a comma appended. For
                // example, parent "a,b," and id "c" give "a,b,c,". Depth is the parent's ClassTj
                // plus one, and a root item has depth 1.
                s = row["ClassList"].ToString().Trim() + ramCode + ",";
                num = Convert.ToInt32(row["ClassTj"]) + 1;
            }
        }
        this.model.ClassId = ramCode;
        this.model.ClassName = text;
        this.model.ClassList = s;
        this.model.ClassPre = str3;
        this.model.ClassTj = num;
        this.model.ClassKind = this.ClassKind;
        new IConClass().ClassAdd(this.model);
        this.txtClassName.Text = "";
        this.BindData();
    }

    protected void btnEdit_Click(object sender, EventArgs e)
    {
        this.btnEdit.Visible = false;
        this.btnAdd.Visible = true;
        string s = this.HidClassId.Value.Trim();
        string text = this.txtClassName.Text.Trim();
        string str2 = "";
        string str3 = this.DdlMenu.SelectedValue.Trim();
        int num = 1;
        if (str3 == "0")
        {
            str2 = s + ",";
            num = 1;
        }
        else
        {
            DataSet set = new IConClass().GetClassListByClassId(str3);
            if (set.Tables[0].Rows.Count > 0)
            {
                DataRow row = set.Tables[0].Rows[0];
                // The path is rebuilt from the newly chosen parent, so moving an item changes its
                // own ClassList and ClassTj here.
                str2 = row["ClassList"].ToString().Trim() + s + ",";
                num = Convert.ToInt32(row["ClassTj"]) + 1;
            }
        }
        this.model.ClassId = s;
        this.model.ClassName = text;
        this.model.ClassList = str2;
        this.model.ClassPre = str3;
        this.model.ClassTj = num;
        if (new IConClass().ClassSave(this.model))
        {
            base.Page.ClientScript.RegisterStartupScript(base.Page.GetType(), "ajaxjs", "alert('栏目保存成功！')", true);
        }
        else
        {
            base.Page.ClientScript.RegisterStartupScript(base.Page.GetType(), "ajaxjs", "alert('栏目保存操作失败！')", true);
        }
        this.txtClassName.Text = "";
        this.BindData();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!base.IsPostBack)
        {
            // ClassKind is read from the query string only on the first request. Postbacks read it
            // back from ViewState, so every handler depends on this first load having run.
            this.ClassKind = Convert.ToInt32(base.Request.QueryString["ClassKind"]);
            this.BindData();
        }
    }

    protected void rptMenuList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        HiddenField field = (HiddenField) e.Item.FindControl("txtClassId");
        Label label = (Label) e.Item.FindControl("LabClassNm");
        // The command name is lowercased so matching ignores case. Names other than btnedit and
        // btndelete are ignored.
        string commandName = e.CommandName.ToLower();
        if (commandName != null)
        {
            if (!(commandName == "btnedit"))
            {
                if (!(commandName == "btndelete"))
                {
                    return;
                }
            }
            else
            {
                this.txtClassName.Text = label.Text.Trim();
                this.HidClassId.Value = field.Value.Trim();
                // This preselects the current parent, so saving without changing the dropdown
                // keeps the item in place.
                this.DdlMenu.SelectedValue = new IConClass().GetPreClassId(field.Value.Trim()).Trim();
                // The form switches to edit mode. btnEdit_Click switches it back.
                this.btnAdd.Visible = false;
                this.btnEdit.Visible = true;
                return;
            }
            if (new IConClass().DelByClassId(field.Value))
            {
                base.Page.ClientScript.RegisterStartupScript(base.Page.GetType(), "ajaxjs", "alert('所选栏目删除成功！')", true);
            }
            else
            {
                base.Page.ClientScript.RegisterStartupScript(base.Page.GetType(), "ajaxjs", "alert('删除操作失败，请与管理员联系！')", true);
            }
            this.BindData();
        }
    }

    protected void rptMenuList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Only data rows contain these controls. Header, footer and separator rows are skipped.
        if ((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item))
        {
            Literal literal = (Literal) e.Item.FindControl("LitFirst");
            Label label = (Label) e.Item.FindControl("LabClassNm");
            string format = "<span style=width:{0}px;text-align:right;display:inline-block;>{1}{2}</span>";
            string str2 = "<img src=images/openfolder.gif align=absmiddle />";
            string str3 = "<img src=images/file.gif align=absmiddle />";
            string str4 = "<img src=images/t.gif align=absmiddle />";
            DataRowView dataItem = (DataRowView) e.Item.DataItem;
            int num = Convert.ToInt32(dataItem["ClassTj"]);
            if (num == 1)
            {
                label.Font.Bold = true;
                literal.Text = str2;
            }
            else
            {
                // The indent is 20 px per level. For example, depth 2 gives a 40 px span.
                literal.Text = string.Format(format, num * 20, str4, str3);
            }
        }
    }

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile) this.Context.Profile;
        }
    }

    protected int ClassKind
    {
        get
        {
            return (int) this.ViewState["ClassKind"];
        }
        set
        {
            this.ViewState["ClassKind"] = value;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax) this.Context.ApplicationInstance;
        }
    }
}
