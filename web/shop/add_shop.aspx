<%@ Page Language="C#" Inherits="add_shop" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>店铺注册</title></head>
<body>
<form id="form1" runat="server">
<h2>店铺注册</h2>
<table>
<tr><td>用户名</td><td><input id="txtUsername" type="text" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUsername" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>密码</td><td><input id="txtPassword" type="password" runat="server" /></td></tr>
<tr><td>确认密码</td><td><input id="txtPassword2" type="password" runat="server" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtPassword2" ControlToCompare="txtPassword" ErrorMessage="两次输入的密码不一致" /></td></tr>
<tr><td>经营范围</td><td><asp:DropDownList ID="shop_type_DropDownList" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="shop_type_DropDownList" ErrorMessage="请选择经营范围" /></td></tr>
<tr><td>所在街道</td><td><asp:DropDownList ID="street_DropDownList" runat="server" /> 门牌号 <input id="Text7" type="text" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="street_DropDownList" ErrorMessage="请选择所在街道" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="Text7" ErrorMessage="请输入门牌号" />
<asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="Text7" Operator="DataTypeCheck" Type="Integer" ErrorMessage="门牌号应为数字" /></td></tr>
<tr><td>店铺名称</td><td><input id="Text1" type="text" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="Text1" ErrorMessage="请输入店铺名称" /></td></tr>
<tr><td>店铺地址</td><td><input id="Text2" type="text" runat="server" /></td></tr>
<tr><td>店铺介绍</td><td><asp:TextBox ID="TextBox_content" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>电话</td><td><input id="Text4" type="text" runat="server" /></td></tr>
</table>
<input id="btnLogin" type="submit" value="注册" runat="server" onserverclick="btnLogin_ServerClick" />
<a href="login_shop.aspx">店铺登录</a>
</form>
</body>
</html>
