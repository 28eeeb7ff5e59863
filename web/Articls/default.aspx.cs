/*
 * Renders the default article page through the same news_getdate call, writing its result to the
 * response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CalmeLor.templet;

public partial class Articls_Default : CalmeLor.UI.ISP_page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        TemplateTag tag = new TemplateTag();
        // Only page comes from the query string; id and templet are null.
        Response.Write(
            tag.news_getdate(this, "default", null, Request.QueryString["page"], null)
            );
    }
}
