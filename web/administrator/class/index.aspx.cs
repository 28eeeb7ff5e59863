/*
 * Manages a tree of categories of one kind, which is read from the query string, through a
 * repeater list, a parent dropdown and a name box. Page_Load stores the kind in view state and
 * BindData fills both the repeater and the dropdown from one dataset. Add and edit build the
 * node's comma-separated path and depth from the chosen parent's row before passing the model to
 * the business layer. Repeater commands either load a row into the form for editing or delete it,
 * and the save button writes each row's order box. Every handler rebinds afterwards, so the list
 * and dropdown show the change.
 */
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

    /// <summary>
    /// One model instance per page request, filled field by field in the add or edit handler just
    /// before it is passed to the business layer.
    /// </summary>
    private ConClassInfo model = new ConClassInfo();

    private void BindData()
    {
        // Returning the result of ChkInput lets the browser cancel the postback when that script
        // returns false.
        this.btnAdd.Attributes.Add("onclick", "return ChkInput()");
        this.btnEdit.Attributes.Add("onclick", "return ChkInput()");
        DataSet tree = new IConClass().GetClassList(this.ClassKind);
        this.rptMenuList.DataSource = tree.Tables[0].DefaultView;
        this.rptMenuList.DataBind();
        // Clearing first keeps repeated rebinding after an action from duplicating entries; the
        // value "0" is what add and edit treat as "no parent".
        this.DdlMenu.Items.Clear();
        this.DdlMenu.Items.Add(new ListItem("添加为根栏目", "0"));
        foreach (DataRow row in tree.Tables[0].Rows)
        {
            int depth = Convert.ToInt32(row["ClassTj"]);
            string classId = row["ClassId"].ToString().Trim();
            string className = row["ClassName"].ToString().Trim();
            // Depth-1 rows are listed as is; deeper rows get a branch mark and padding from
            // StringOfChar with depth - 1 as the count, e.g. depth 3 passes 2, so children appear
            // under parents in the order GetClassList returns.
            if (depth == 1)
            {
                this.DdlMenu.Items.Add(new ListItem(className, classId));
            }
            else
            {
                className = "├ " + className;
                className = StringHelper.StringOfChar(depth - 1, "　") + className;
                this.DdlMenu.Items.Add(new ListItem(className, classId));
            }
        }
    }

    protected void BtnSave_Click(object sender, EventArgs e)
    {
        // saved is overwritten for every row, so failed counts each row whose update returned
        // false or threw.
        int failed = 0;
        bool saved = true;
        foreach (RepeaterItem item in this.rptMenuList.Items)
        {
            HiddenField field = (HiddenField) item.FindControl("txtClassId");
            TextBox box = (TextBox) item.FindControl("txtOrder");
            // A non-numeric order box makes Convert.ToInt32 throw; catching it here marks only
            // that row as failed and lets the loop continue.
            try
            {
                saved = new IConClass().UpdateClassOrder(field.Value.Trim(), Convert.ToInt32(box.Text));
            }
            catch
            {
                saved = false;
            }
            if (!saved)
            {
                failed++;
            }
        }
        if (failed == 0)
        {
            base.Page.ClientScript.RegisterStartupScript(base.Page.GetType(), "ajaxjs", "alert('所有设定的栏目顺序都已保存成功！')", true);
        }
        else
        {
            base.Page.ClientScript.RegisterStartupScript(base.Page.GetType(), "ajaxjs", string.Format("alert('栏目顺序部份保存成功,共有{0}条记录保存失败!')", failed), true);
        }
        // Rebinding reloads the orders as stored, including rows that failed.
        this.BindData();
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // The generated code becomes the new category's id and the last element of its path.
        string ramCode = StringHelper.GetRamCode();
        string className = this.txtClassName.Text.Trim();
        string classList = "";
        string parentId = this.DdlMenu.SelectedValue.Trim();
        int depth = 1;
        // For a root the path is the id and a comma, e.g. "A,"; under a parent whose path is "A,"
        // with depth 1, a new id "B" gets "A,B," and depth 2.
        if (parentId == "0")
        {
            classList = ramCode + ",";
            depth = 1;
        }
        else
        {
            DataSet set = new IConClass().GetClassListByClassId(parentId);
            // If the parent id returns no row, classList stays empty and depth stays 1, while
            // ClassPre still records that parent id.
            if (set.Tables[0].Rows.Count > 0)
            {
                DataRow row = set.Tables[0].Rows[0];
                classList = row["ClassList"].ToString().Trim() + ramCode + ",";
                depth = Convert.ToInt32(row["ClassTj"]) + 1;
            }
        }
        this.model.ClassId = ramCode;
        this.model.ClassName = className;
        this.model.ClassList = classList;
        this.model.ClassPre = parentId;
        this.model.ClassTj = depth;
        this.model.ClassKind = this.ClassKind;
        new IConClass().ClassAdd(this.model);
        this.txtClassName.Text = "";
        this.BindData();
    }

    protected void btnEdit_Click(object sender, EventArgs e)
    {
        // Switches the form back to add mode before saving, undoing what the repeater's edit
        // command set.
        this.btnEdit.Visible = false;
        this.btnAdd.Visible = true;
        string classId = this.HidClassId.Value.Trim();
        string className = this.txtClassName.Text.Trim();
        string classList = "";
        string parentId = this.DdlMenu.SelectedValue.Trim();
        int depth = 1;
        if (parentId == "0")
        {
            // The path rule matches btnAdd_Click but reuses the existing id held in HidClassId.
            classList = classId + ",";
            depth = 1;
        }
        else
        {
            DataSet set = new IConClass().GetClassListByClassId(parentId);
            if (set.Tables[0].Rows.Count > 0)
            {
                DataRow row = set.Tables[0].Rows[0];
                classList = row["ClassList"].ToString().Trim() + classId + ",";
                depth = Convert.ToInt32(row["ClassTj"]) + 1;
            }
        }
        this.model.ClassId = classId;
        this.model.ClassName = className;
        this.model.ClassList = classList;
        this.model.ClassPre = parentId;
        this.model.ClassTj = depth;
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
            // Runs only on first load; a missing ClassKind converts to 0, and a non-numeric one
            // throws.
            this.ClassKind = Convert.ToInt32(base.Request.QueryString["ClassKind"]);
            this.BindData();
        }
    }

    protected void rptMenuList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        HiddenField field = (HiddenField) e.Item.FindControl("txtClassId");
        Label label = (Label) e.Item.FindControl("LabClassNm");
        // Command names are lowercased, so their casing in the markup does not matter.
        switch (e.CommandName.ToLower())
        {
            case "btnedit":
                this.txtClassName.Text = label.Text.Trim();
                this.HidClassId.Value = field.Value.Trim();
                // Preselects the category's current parent, so saving without changing the
                // dropdown keeps it in place.
                this.DdlMenu.SelectedValue = new IConClass().GetPreClassId(field.Value.Trim()).Trim();
                // Entering edit mode hides Add; btnEdit_Click later reads HidClassId to know which
                // row to save.
                this.btnAdd.Visible = false;
                this.btnEdit.Visible = true;
                break;
            case "btndelete":
                if (new IConClass().DelByClassId(field.Value))
                {
                    base.Page.ClientScript.RegisterStartupScript(base.Page.GetType(), "ajaxjs", "alert('所选栏目删除成功！')", true);
                }
                else
                {
                    base.Page.ClientScript.RegisterStartupScript(base.Page.GetType(), "ajaxjs", "alert('删除操作失败，请与管理员联系！')", true);
                }
                this.BindData();
                break;
        }
    }

    protected void rptMenuList_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator items carry no data row, so only data items are decorated.
        if ((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item))
        {
            Literal literal = (Literal) e.Item.FindControl("LitFirst");
            Label label = (Label) e.Item.FindControl("LabClassNm");
            string format = "<span style=width:{0}px;text-align:right;display:inline-block;>{1}{2}</span>";
            string openFolder = "<img src=images/openfolder.gif align=absmiddle />";
            string file = "<img src=images/file.gif align=absmiddle />";
            string branch = "<img src=images/t.gif align=absmiddle />";
            DataRowView dataItem = (DataRowView) e.Item.DataItem;
            int depth = Convert.ToInt32(dataItem["ClassTj"]);
            if (depth == 1)
            {
                label.Font.Bold = true;
                literal.Text = openFolder;
            }
            else
            {
                // The span width grows with depth, e.g. depth 2 gives 40px, and right-aligns the
                // branch and file icons so deeper rows sit further right.
                literal.Text = string.Format(format, depth * 20, branch, file);
            }
        }
    }

    protected DefaultProfile Profile
    {
        get
        {
            // Exposes the request's profile cast to the default profile type.
            return (DefaultProfile) this.Context.Profile;
        }
    }

    protected int ClassKind
    {
        get
        {
            // Unboxes the value Page_Load stored; on later postbacks it comes back from view
            // state, so it is only readable once that first load has set it.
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
            // Exposes the running application instance cast to the site's global application type.
            return (ASP.global_asax) this.Context.ApplicationInstance;
        }
    }
}
