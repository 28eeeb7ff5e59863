<%@ Page Language="C#" Inherits="Administrator_config_config" %>
<%@ Register TagPrefix="uc1" TagName="top_help" Src="../top_help.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>网站配置</title></head>
<body>
<form id="form1" runat="server">
<uc1:top_help ID="top_help2" runat="server" />
<h2>网站配置</h2>
<table>
<tr><td>网站名称</td><td><asp:TextBox ID="TextBox_web_name" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox_web_name" ErrorMessage="必填" /></td></tr>
<tr><td>网站地址</td><td><asp:TextBox ID="TextBox_web_host" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox_web_host" ErrorMessage="必填" /></td></tr>
<tr><td>网站版权</td><td><asp:TextBox ID="TextBox_web_forge" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox_web_forge" ErrorMessage="必填" /></td></tr>
<tr><td>上传目录</td><td><asp:TextBox ID="TextBox_WEBSITE_UP_FILES" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox_WEBSITE_UP_FILES" ErrorMessage="必填" /></td></tr>
<tr><td>模板语言</td><td><asp:TextBox ID="TextBox_templet_language" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox_templet_language" ErrorMessage="必填" /></td></tr>
<tr><td>文件管理根目录</td><td><asp:TextBox ID="FileManager_root" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="FileManager_root" ErrorMessage="必填" /></td></tr>
<tr><td>可管理的文件类型</td><td><asp:TextBox ID="FileManager_file_type" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="FileManager_file_type" ErrorMessage="必填" /></td></tr>
<tr><td></td><td><asp:CheckBox ID="CheckBox2" runat="server" Text="压缩生成的 HTML" /></td></tr>
</table>
<asp:Button ID="Button_update" runat="server" Text="保存" OnClick="Button_update_Click" />
</form>
</body>
</html>
