<%@ Page Language="C#" Inherits="Administrator_tag_edit_tag_Custom" %>
<%@ Register Src="~/administrator/top_help.ascx" TagName="top_help" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8">
<title>编辑自定义标签</title>
</head>
<body>
<form id="form1" runat="server">
<uc1:top_help ID="top_help2" runat="server" />
<p><a href="tag_Custom.aspx">返回标签列表</a></p>
<p>标签名称:<asp:TextBox ID="TextBox_TagName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox_TagName" ErrorMessage="请填写标签名称" /></p>
<p>标签:<asp:TextBox ID="TextBox_tag" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox_tag" ErrorMessage="请填写标签" /></p>
<p>标签内容:<br /><asp:TextBox ID="TextBox_tag_content" runat="server" TextMode="MultiLine" Rows="8" Columns="80" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox_tag_content" ErrorMessage="请填写标签内容" /></p>
<asp:Button ID="Button_addTag" runat="server" Text="保存" OnClick="Button_addTag_Click" />
</form>
</body>
</html>
