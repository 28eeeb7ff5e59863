<%@ Page Language="C#" Inherits="add_user" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员注册</title></head>
<body>
<form id="form1" runat="server">
<h2>会员注册</h2>
<table>
<tr><td>用户名</td><td><input id="txtUsername" type="text" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUsername" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>密码</td><td><input id="txtPassword" type="password" runat="server" /></td></tr>
<tr><td>确认密码</td><td><input id="txtPassword2" type="password" runat="server" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtPassword2" ControlToCompare="txtPassword" ErrorMessage="两次输入的密码不一致" /></td></tr>
</table>
<input id="btnLogin" type="submit" value="注册" runat="server" onserverclick="btnLogin_ServerClick" />
<a href="login.aspx">会员登录</a> <a href="show_car.aspx">购物车</a>
</form>
</body>
</html>
