<%@ Page Language="C#" Inherits="admin_admin_user" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>会员管理</title></head>
<body>
<h2>会员管理</h2>
<p>会员在 <a href="../add_user.aspx">会员注册</a> 页面注册。<a href="cmd.aspx">返回管理</a></p>
</body>
</html>
