/*
 * Queues a JavaScript alert, optionally followed by navigation, to run when the page loads;
 * message and URL are JavaScript-string-encoded so quotes cannot end the literal.
 */
using System.Web;
using System.Web.UI;

namespace CalmeLor.Common
{
    /// <summary>
    /// 在页面上弹出提示框
    /// </summary>
    public class MessageBox
    {
        public static void Show(Page page, string msg)
        {
            // Both methods register under the key "message" for the page type, so only the first
            // registration in a request is kept.
            page.ClientScript.RegisterStartupScript(page.GetType(), "message",
                "alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');", true);
        }

        public static void ShowAndRedirect(Page page, string msg, string url)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "message",
                "alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');window.location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';", true);
        }
    }
}
