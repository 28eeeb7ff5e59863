<%@ Page Language="C#" Inherits="Administrator_tag_tag_new" %>
<%@ Register Src="~/administrator/top_help.ascx" TagName="top_help" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8">
<title>循环标签生成</title>
</head>
<body>
<form id="form1" runat="server">
<uc1:top_help ID="top_help2" runat="server" />
<p><a href="tag_Custom.aspx">自定义标签</a></p>
<p>栏目:<asp:DropDownList ID="DdlMenu" runat="server" /></p>
<p>内容模板:<asp:DropDownList ID="DropDownList_list" runat="server" /></p>
<p>文章条数:<asp:TextBox ID="TextBox_top" runat="server" Text="10" Columns="5" />
标题字数:<asp:TextBox ID="TextBox_count" runat="server" Text="20" Columns="5" /></p>
<p><asp:CheckBox ID="CheckBox_hot" runat="server" Text="只取推荐文章" /></p>
<p><asp:CheckBox ID="CheckBox_page" runat="server" Text="分页" />
<asp:Label ID="Label1" runat="server" Text="每页条数:" /><asp:TextBox ID="TextBox_pageSize" runat="server" Columns="5" /></p>
<p><asp:CheckBox ID="CheckBox_sql" runat="server" Text="自定义 SQL(须返回 bh、title 列)" /><br />
<asp:TextBox ID="TextBox_SQL" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></p>
<p><asp:LinkButton ID="LinkButton_stup" runat="server" Text="生成标签" OnClick="LinkButton_stup_Click" />
<asp:LinkButton ID="LinkButton_star" runat="server" Text="预览" OnClick="LinkButton_star_Click" /></p>
<p>标签(复制到模板中):<br /><asp:TextBox ID="TextBox_HTML" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /></p>
<div>预览:<asp:Label ID="Label_inter_HTML" runat="server" /></div>
</form>
</body>
</html>
