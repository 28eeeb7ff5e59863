/*
 * Renders the article list page by calling news_getdate with the "list" name, the page and templet
 * query values, and writing its string out.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CalmeLor.templet;

public partial class Articls_list : CalmeLor.UI.ISP_page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        TemplateTag tag = new TemplateTag();
        // No id is passed.
        Response.Write(
            tag.news_getdate(this, 
            "list", 
            null, 
            Request.QueryString["page"], 
            Request.QueryString["templet"] )
            );
    }
}
