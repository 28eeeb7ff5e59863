<%@ Page Language="C#" Inherits="Administrator_news_all" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>查看新闻</title></head>
<body>
<form id="form1" runat="server">
<p><a href="../admin_index.aspx">管理首页</a> | <a href="admin.aspx">管理新闻</a> | <asp:HyperLink ID="HyperLink_edit" runat="server" Text="编辑" /></p>
<table>
<tr><td>编号</td><td><asp:Label ID="lblbh" runat="server" /></td></tr>
<tr><td>标题</td><td><asp:Label ID="lbltitle" runat="server" /></td></tr>
<tr><td>图片</td><td><asp:Label ID="lblpic" runat="server" /></td></tr>
<tr><td>摘要</td><td><asp:Label ID="lblzhaiyao" runat="server" /></td></tr>
<tr><td>分类</td><td><asp:Label ID="lblbigclassname" runat="server" /></td></tr>
<tr><td>小类</td><td><asp:Label ID="lblsmallclass" runat="server" /></td></tr>
<tr><td>内容</td><td><asp:Label ID="lblcontents" runat="server" /></td></tr>
<tr><td>来源</td><td><asp:Label ID="lblinfor" runat="server" /></td></tr>
<tr><td>作者</td><td><asp:Label ID="lblauthor" runat="server" /></td></tr>
<tr><td>链接</td><td><asp:Label ID="lblurl" runat="server" /></td></tr>
<tr><td>标签</td><td><asp:Label ID="lbltag" runat="server" /></td></tr>
<tr><td>录入人</td><td><asp:Label ID="lbladmin_user" runat="server" /></td></tr>
<tr><td>推荐</td><td><asp:Label ID="lblding" runat="server" /></td></tr>
<tr><td>顶</td><td><asp:Label ID="lbldig" runat="server" /></td></tr>
<tr><td>点击</td><td><asp:Label ID="lblhits" runat="server" /></td></tr>
<tr><td>时间</td><td><asp:Label ID="lbltime" runat="server" /></td></tr>
<tr><td>验证</td><td><asp:Label ID="lblK" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
