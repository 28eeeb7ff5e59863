<%@ Page Language="C#" Inherits="ShopProductsPage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>店铺产品-南阳网店</title></head>
<body>
<p><a href="Default.aspx">首页</a> | <a href="shop_list.aspx">店铺列表</a> | <a href="cp_list.aspx">产品列表</a></p>
<h3>本店产品</h3>
<asp:Repeater ID="cp_list_Repeater" runat="server"><ItemTemplate><a href="cp.aspx?id=<%# Eval("id") %>"><%# Eval("cp_name") %></a> <%# Eval("cp_price") %>元<br /></ItemTemplate></asp:Repeater>
</body>
</html>
