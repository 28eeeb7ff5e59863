<%@ Page Language="C#" Inherits="shop_list" %>
<%@ Register TagPrefix="uc" TagName="header" Src="header.ascx" %>
<%@ Register TagPrefix="uc" TagName="right" Src="right.ascx" %>
<%@ Register TagPrefix="uc" TagName="foot" Src="foot.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>店铺列表-南阳网店</title></head>
<body>
<uc:header ID="Header1" runat="server" />
<div class="main">
<h3>街道</h3>
<asp:Repeater ID="street_Repeater" runat="server"><ItemTemplate><%# Eval("street_name") %> </ItemTemplate></asp:Repeater>
<h3>全部店铺</h3>
<asp:Repeater ID="shop_list_Repeater" runat="server"><ItemTemplate><a href="shop.aspx?id=<%# Eval("shop_id") %>"><%# Eval("shop_name") %></a> <%# Eval("shop_address") %> <a href="ShopProductsPage.aspx?shop_id=<%# Eval("shop_id") %>">本店产品</a><br /></ItemTemplate></asp:Repeater>
</div>
<uc:right ID="Right1" runat="server" />
<uc:foot ID="Foot1" runat="server" />
</body>
</html>
