<%@ Page Language="C#" Inherits="Install_step1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>安装 第一步</title></head>
<body>
<form id="form1" runat="server">
<h2>安装 第一步:基本配置</h2>
<p><asp:Label ID="Label1" runat="server" /></p>
<table>
<tr><td>网站名称</td><td><asp:TextBox ID="TextBox1" runat="server" /></td></tr>
<tr><td>管理员密码</td><td><asp:TextBox ID="TextBox3" runat="server" TextMode="Password" /></td></tr>
<tr><td>数据库类型</td><td><select id="ddlDbType" runat="server"><option value="SQL2005">SQL Server 2005</option></select></td></tr>
<tr><td>数据库服务器</td><td><asp:TextBox ID="TextBox6" runat="server" /></td></tr>
<tr><td>数据库名</td><td><asp:TextBox ID="TextBox7" runat="server" /></td></tr>
<tr><td>数据库用户</td><td><asp:TextBox ID="TextBox8" runat="server" /></td></tr>
<tr><td>数据库密码</td><td><asp:TextBox ID="TextBox9" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:CheckBox ID="CheckBox1" runat="server" Text="加密连接字符串" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="下一步" OnClick="Button1_Click" />
</form>
</body>
</html>
