<%@ Page Language="C#" Inherits="Administrator_reg" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员注册</title></head>
<body>
<form id="form1" runat="server">
<h2>会员注册</h2>
<table>
<tr><td>用户名</td><td><asp:TextBox ID="txtname" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtpassword" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:LinkButton ID="LinkButton1" runat="server" Text="显示高级模式" OnClick="LinkButton1_Click" /></td></tr>
</table>
<asp:Panel ID="Panel_xiangxi" runat="server">
<table>
<tr><td>QQ</td><td><asp:TextBox ID="txtqq" runat="server" /></td></tr>
<tr><td>Email</td><td><asp:TextBox ID="txtemail" runat="server" /></td></tr>
<tr><td>年龄</td><td><asp:TextBox ID="txtage" runat="server" Text="0" /></td></tr>
<tr><td>性别</td><td><asp:DropDownList ID="DropDownList_sex" runat="server"><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>头像</td><td><asp:TextBox ID="txtpic" runat="server" /></td></tr>
</table>
</asp:Panel>
<asp:ImageButton ID="ImageButton_but" runat="server" ImageUrl="~/administrator/images/submit.gif" AlternateText="注册" OnClick="ImageButton_but_Click" />
</form>
</body>
</html>
