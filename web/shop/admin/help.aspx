<%@ Page Language="C#" Inherits="admin_help" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>帮助管理</title></head>
<body>
<h2>帮助管理</h2>
<p>帮助内容在 <a href="cmd.aspx">管理</a> 页面用 SQL 添加,例如 insert into help (help_tiele, help_content) values (&#39;标题&#39;, &#39;内容&#39;)。</p>
</body>
</html>
