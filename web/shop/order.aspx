<%@ Page Language="C#" Inherits="OrderPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>订单</title></head>
<body>
<form id="form1" runat="server">
<h2>填写订单</h2>
<p>金额:<%= Session["prlce"] %> 元</p>
<asp:Panel ID="Panel1" runat="server" Visible="False">
<p>您还没有登录,下单同时注册会员(已是会员请<a href="login.aspx">登录</a>)</p>
<table>
<tr><td>用户名</td><td><input id="txtUsername" type="text" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUsername" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>密码</td><td><input id="txtPassword" type="password" runat="server" /></td></tr>
<tr><td>确认密码</td><td><input id="txtPassword2" type="password" runat="server" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtPassword2" ControlToCompare="txtPassword" ErrorMessage="两次输入的密码不一致" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="Panel2" runat="server" Visible="False">
<p>会员:<asp:Label ID="Label1" runat="server" /></p>
</asp:Panel>
<table>
<tr><td>收货人</td><td><asp:TextBox ID="TextBox_p_name" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="TextBox_address" runat="server" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="TextBox_tel" runat="server" /></td></tr>
<tr><td>备注</td><td><asp:TextBox ID="TextBox_contents" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="注册并下单" Visible="False" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="下单" Visible="False" OnClick="Button2_Click" />
</form>
</body>
</html>
