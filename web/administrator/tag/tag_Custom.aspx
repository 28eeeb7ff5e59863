<%@ Page Language="C#" Inherits="Administrator_tag_tag_Custom" %>
<%@ Register Src="~/administrator/top_help.ascx" TagName="top_help" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8">
<title>自定义标签</title>
</head>
<body>
<form id="form1" runat="server">
<uc1:top_help ID="top_help2" runat="server" />
<p><a href="tag_new.aspx">循环标签生成</a></p>
<table>
<tr><th>标签名称</th><th>标签</th><th>内容</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server">
<ItemTemplate>
<tr>
<td><%# Server.HtmlEncode(Eval("TAG_name").ToString()) %></td>
<td><%# Server.HtmlEncode(Eval("TAG").ToString()) %></td>
<td><%# Server.HtmlEncode(Eval("TAG_content").ToString()) %></td>
<td><a href="edit_tag_Custom.aspx?id=<%# Eval("id") %>">编辑</a> <a href="tag_Custom.aspx?del=del&amp;id=<%# Eval("id") %>" onclick="return confirm('确定删除?');">删除</a></td>
</tr>
</ItemTemplate>
</asp:Repeater>
</table>
<h3>新建标签</h3>
<p>标签名称:<asp:TextBox ID="TextBox_TagName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox_TagName" ErrorMessage="请填写标签名称" /></p>
<p>标签(模板中写的文字,如 {my_tag}):<asp:TextBox ID="TextBox_tag" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox_tag" ErrorMessage="请填写标签" /></p>
<p>标签内容:<br /><asp:TextBox ID="TextBox_tag_content" runat="server" TextMode="MultiLine" Rows="8" Columns="80" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox_tag_content" ErrorMessage="请填写标签内容" /></p>
<asp:Button ID="Button_addTag" runat="server" Text="添加标签" OnClick="Button_addTag_Click" />
</form>
</body>
</html>
