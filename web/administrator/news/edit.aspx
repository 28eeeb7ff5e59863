<%@ Page Language="C#" Inherits="Administrator_news_edit" %>
<%@ Register Assembly="CalmeLor.Site" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>编辑新闻</title></head>
<body>
<form id="form1" runat="server">
<p><a href="../admin_index.aspx">管理首页</a> | <a href="admin.aspx">管理新闻</a></p>
<h2>编辑新闻</h2>
<table>
<tr><td>标题</td><td><asp:TextBox ID="txttitle" runat="server" Columns="60" /></td></tr>
<tr><td>分类</td><td><asp:DropDownList ID="DdlMenu" runat="server" /></td></tr>
<tr><td>图片</td><td><asp:TextBox ID="txtpic" runat="server" Columns="60" /></td></tr>
<tr><td>摘要</td><td><asp:TextBox ID="txtzhaiyao" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
<tr><td>内容</td><td><FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></td></tr>
<tr><td>来源</td><td><asp:TextBox ID="txtinfor" runat="server" /></td></tr>
<tr><td>作者</td><td><asp:TextBox ID="txtauthor" runat="server" /></td></tr>
<tr><td>链接</td><td><asp:TextBox ID="txturl" runat="server" Columns="60" /></td></tr>
<tr><td>标签</td><td><asp:TextBox ID="txttag" runat="server" /></td></tr>
<tr><td>录入人</td><td><asp:TextBox ID="txtadmin_user" runat="server" /></td></tr>
<tr><td></td><td><asp:CheckBox ID="txtding" runat="server" Text="推荐" /></td></tr>
<tr><td>顶</td><td><asp:TextBox ID="txtdig" runat="server" /></td></tr>
<tr><td>点击</td><td><asp:TextBox ID="txthits" runat="server" /></td></tr>
<tr><td>时间</td><td><asp:TextBox ID="txttime" runat="server" /></td></tr>
<tr><td></td><td><asp:CheckBox ID="txtK" runat="server" Text="已验证" /></td></tr>
<tr><td></td><td><asp:Button ID="ImageButton_add" runat="server" Text="保存" OnClick="ImageButton_add_Click" /></td></tr>
</table>
</form>
</body>
</html>
