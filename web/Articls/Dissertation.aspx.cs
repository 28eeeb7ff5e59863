/*
 * Renders the Dissertation page by passing query-string values to TemplateTag.news_getdate and
 * writing the returned string into the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CalmeLor.templet;
public partial class Articls_Dissertation : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        TemplateTag tag = new TemplateTag();
        // A missing page or templet key gives null.
        Response.Write(
            tag.news_getdate(this,
            "Dissertation",null,
            Request.QueryString["page"],
            Request.QueryString["templet"])
            );
    }
}
