/*
 * Base page that sends any request without an administrator session to the login page before
 * initialization. Pages of type Administrator_login are exempt, so the login page never redirects
 * to itself.
 */
using System;
using System.Web.UI;

namespace CalmeLor.UI
{
    /// <summary>
    /// 系统接口类:判断超级管理权限,未登录的请求转到登录页
    /// </summary>
    public class ISP_administrator_page : Page
    {
        protected override void OnInit(EventArgs e)
        {
            if (Session["administrator"] == null && !(this is Administrator_login))
            {
                // Response.Redirect ends the request, so base.OnInit is not reached on this path.
                Response.Redirect("~/administrator/login.aspx");
            }
            base.OnInit(e);
        }
    }
}
