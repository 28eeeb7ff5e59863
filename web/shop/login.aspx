<%@ Page Language="C#" Inherits="login" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员登录</title></head>
<body>
<form id="form1" runat="server">
<h2>会员登录</h2>
<table>
<tr><td>用户名</td><td><input id="txtUsername" type="text" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUsername" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>密码</td><td><input id="txtPassword" type="password" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" ErrorMessage="请输入密码" /></td></tr>
</table>
<input id="btnLogin" type="submit" value="登录" runat="server" onserverclick="btnLogin_ServerClick" />
<a href="add_user.aspx">注册会员</a> <a href="show_car.aspx">购物车</a>
</form>
</body>
</html>
