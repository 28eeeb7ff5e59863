<%@ Page Language="C#" Inherits="admin_Validata" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>验证</title></head>
<body>
<h2>验证</h2>
<p><a href="cmd.aspx">返回管理</a> | <a href="../Default.aspx">商城首页</a></p>
</body>
</html>
