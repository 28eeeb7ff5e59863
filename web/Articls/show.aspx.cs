/*
 * Renders one article by calling news_getdate with the "show" name and the id and templet query
 * values, then writing the result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CalmeLor.templet;

public partial class Articls_show : CalmeLor.UI.ISP_page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        TemplateTag tag = new TemplateTag();
        // Page is passed as null here.
        Response.Write( 
            tag.news_getdate(this,
            "show",
            Request.QueryString["id"],
            null,
            Request.QueryString["templet"] )
            );
    }
}
