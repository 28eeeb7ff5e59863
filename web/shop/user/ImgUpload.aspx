<%@ Page Language="C#" Inherits="user_add_cp" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>发布产品</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h2>发布产品</h2>
<p>产品图片(bmp、gif、jpg):<asp:FileUpload ID="FileUpload1" runat="server" />
<input id="Button1" type="button" value="上传" runat="server" onserverclick="Button1_ServerClick" /></p>
<p><asp:Image ID="Image1" runat="server" Visible="False" /></p>
<table>
<tr><td>图片</td><td><asp:TextBox ID="TextBox_url" runat="server" /></td></tr>
<tr><td>产品名称</td><td><input id="cp_name" type="text" runat="server" /></td></tr>
<tr><td>分类</td><td><asp:DropDownList ID="DropDownList_type" runat="server" /></td></tr>
<tr><td>价格</td><td><input id="cp_price" type="text" runat="server" /></td></tr>
<tr><td>介绍</td><td><textarea id="cp_content" runat="server" rows="5" cols="40"></textarea></td></tr>
</table>
<input id="btnLogin" type="button" value="发布" runat="server" onserverclick="btnLogin_ServerClick" />
</form>
</body>
</html>
