<%@ Page Language="C#" Inherits="Administrator_login" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>管理员登录</title></head>
<body>
<form id="form1" runat="server">
<p>用户名: <asp:TextBox ID="username" runat="server" /></p>
<p>密码: <asp:TextBox ID="password" runat="server" TextMode="Password" /></p>
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="images/login.gif" AlternateText="登录" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
