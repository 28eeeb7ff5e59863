<%@ Page Language="C#" Inherits="Install_step2" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>安装 第二步</title></head>
<body>
<form id="form1" runat="server">
<h2>安装 第二步:检查与建表</h2>
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="Label5" runat="server" />
<p><asp:Label ID="Label7" runat="server" /></p>
<asp:CheckBox ID="CheckBox1" runat="server" Text="删除安装目录" />
<asp:Button ID="Button1" runat="server" Text="完成" Visible="false" OnClick="Button1_Click" />
</form>
</body>
</html>
