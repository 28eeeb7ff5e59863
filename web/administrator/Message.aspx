<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>提示信息</title></head>
<body>
<h2><%= Request.QueryString["z"] == "yes" ? "操作成功" : "操作失败" %></h2>
<%-- The callers put <b> around names in the message: keep that tag, encode everything else. --%>
<p><%= HttpUtility.HtmlEncode(Request.QueryString["message"] ?? "").Replace("&lt;b&gt;", "<b>").Replace("&lt;/b&gt;", "</b>") %></p>
<p><a href="javascript:history.back()">返回</a> | <a href="admin_index.aspx">管理首页</a></p>
</body>
</html>
