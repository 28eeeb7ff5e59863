<%@ Page Language="C#" Inherits="_Default" %>
<%@ Register TagPrefix="uc" TagName="header" Src="header.ascx" %>
<%@ Register TagPrefix="uc" TagName="right" Src="right.ascx" %>
<%@ Register TagPrefix="uc" TagName="foot" Src="foot.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>南阳网店</title></head>
<body>
<uc:header ID="Header1" runat="server" />
<div class="main">
<h3>街道</h3>
<asp:Repeater ID="street_Repeater" runat="server"><ItemTemplate><a href="shop_list.aspx"><%# Eval("street_name") %></a> </ItemTemplate></asp:Repeater>
<h3>产品分类</h3>
<asp:Repeater ID="cp_type_Repeater" runat="server"><ItemTemplate><a href="cp_list.aspx"><%# Eval("cptype_name") %></a> </ItemTemplate></asp:Repeater>
<h3>店铺分类</h3>
<asp:Repeater ID="shop_type_Repeater" runat="server"><ItemTemplate><a href="shop_list.aspx"><%# Eval("type_name") %></a> </ItemTemplate></asp:Repeater>
<h3>最新产品</h3>
<asp:Repeater ID="cp_list_Repeater" runat="server"><ItemTemplate><a href="cp.aspx?id=<%# Eval("id") %>"><%# Eval("cp_name") %></a> <%# Eval("cp_price") %>元<br /></ItemTemplate></asp:Repeater>
<h3>店铺</h3>
<asp:Repeater ID="shop_list_Repeater" runat="server"><ItemTemplate><a href="shop.aspx?id=<%# Eval("shop_id") %>"><%# Eval("shop_name") %></a> <%# Eval("shop_address") %><br /></ItemTemplate></asp:Repeater>
</div>
<uc:right ID="Right1" runat="server" />
<uc:foot ID="Foot1" runat="server" />
</body>
</html>
