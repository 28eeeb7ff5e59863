<%@ Page Language="C#" Inherits="admin_cmd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>商城管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="admin_cp.aspx">产品管理</a> | <a href="admin_user.aspx">会员管理</a> | <a href="help.aspx">帮助</a> | <a href="../Default.aspx">商城首页</a></p>
<p>添加街道:<input type="text" id="street_text" runat="server" /> <input type="submit" id="Button1" runat="server" value="添加街道" onserverclick="Button1_ServerClick" /></p>
<p>添加产品分类:<input type="text" id="cp_type_text" runat="server" /> <input type="submit" id="Button2" runat="server" value="添加产品分类" onserverclick="Button2_ServerClick" /></p>
<p>添加店铺分类:<input type="text" id="shop_type_text" runat="server" /> <asp:Button ID="Button3" runat="server" Text="添加店铺分类" OnClick="Button3_Click" /></p>
<p>执行 SQL:<br /><asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /><br />
<asp:Button ID="Button4" runat="server" Text="执行" OnClick="Button4_Click" /></p>
<p><asp:Button ID="Button5" runat="server" Text="生成静态首页" OnClick="Button5_Click" /></p>
</form>
</body>
</html>
