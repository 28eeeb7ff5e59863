<%@ Page Language="C#" Inherits="user_edit_user" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改资料</title></head>
<body>
<h2>修改资料</h2>
<p><a href="edit-cp.aspx">修改产品</a> | <a href="../Default.aspx">商城首页</a></p>
</body>
</html>
