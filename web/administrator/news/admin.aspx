<%@ Page Language="C#" Inherits="Administrator_news_admin" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>管理新闻</title></head>
<body>
<form id="form1" runat="server">
<p><a href="../admin_index.aspx">管理首页</a> | <a href="add.aspx">添加新闻</a></p>
<h2>管理新闻</h2>
<p>分类 <asp:DropDownList ID="DdlMenu" runat="server" /></p>
<table>
<tr><th></th><th>编号</th><th>标题</th><th>推荐</th><th>验证</th><th>操作</th></tr>
<asp:Repeater ID="Repeater_admin" runat="server">
<ItemTemplate>
<tr>
<td><asp:CheckBox ID="ID_list" runat="server" /></td>
<td><asp:Label ID="Label_id" runat="server" Text='<%# Eval("bh") %>' /></td>
<td><a href="all.aspx?id=<%# Eval("bh") %>"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("title"))) %></a></td>
<td><a href="admin.aspx?t=ding&amp;id=<%# Eval("bh") %>&amp;ding=<%# Eval("ding") %>"><%# Convert.ToString(Eval("ding")) == "1" ? "取消推荐" : "推荐" %></a></td>
<td><a href="admin.aspx?t=K&amp;id=<%# Eval("bh") %>&amp;K=<%# Eval("K") %>"><%# Convert.ToString(Eval("K")) == "YES" ? "取消验证" : "验证" %></a></td>
<td><a href="edit.aspx?id=<%# Eval("bh") %>">编辑</a>
<a href="admin.aspx?t=del&amp;id=<%# Eval("bh") %>" onclick="return confirm('确定删除吗？');">删除</a></td>
</tr>
</ItemTemplate>
</asp:Repeater>
</table>
<p>
<asp:ImageButton ID="ImageButton_all_del" runat="server" ImageUrl="~/administrator/images/del.gif" AlternateText="批量删除" OnClick="ImageButton_all_del_Click" OnClientClick="return confirm('确定删除所选信息吗？');" />
<asp:ImageButton ID="ImageButton_ding" runat="server" ImageUrl="~/administrator/images/ding.gif" AlternateText="批量推荐" OnClick="ImageButton_ding_Click" />
<asp:ImageButton ID="ImageButton_K" runat="server" ImageUrl="~/administrator/images/verify.gif" AlternateText="批量验证" OnClick="ImageButton_K_Click" />
</p>
<p>页码:<% for (int i = 1; i <= pages; i++) { %> <a href="admin.aspx?page=<%= i %>"><%= i %></a><% } %></p>
</form>
</body>
</html>
