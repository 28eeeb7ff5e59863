<%@ Page Language="C#" Inherits="Administrator_login" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>管理员登录</title></head>
<body>
<form id="form1" runat="server">
<h2>管理员登录</h2>
<table>
<tr><td>用户名</td><td><asp:TextBox ID="username" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="password" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/administrator/images/login.gif" AlternateText="登录" OnClick="ImageButton1_Click" /></td></tr>
</table>
</form>
</body>
</html>
