<%@ Page Language="C#" Inherits="FileManager_edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>编辑文件</title></head>
<body>
<form id="form1" runat="server">
<h2>编辑文件</h2>
<p><a href="Default.aspx">返回文件管理</a></p>
<asp:TextBox ID="TextBox_HTML" runat="server" TextMode="MultiLine" Rows="30" Columns="120" />
<p><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="images/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" /></p>
</form>
</body>
</html>
