<%@ Page Language="C#" Inherits="cp_list" %>
<%@ Register TagPrefix="uc" TagName="header" Src="header.ascx" %>
<%@ Register TagPrefix="uc" TagName="right" Src="right.ascx" %>
<%@ Register TagPrefix="uc" TagName="foot" Src="foot.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>产品列表-南阳网店</title></head>
<body>
<uc:header ID="Header1" runat="server" />
<div class="main">
<h3>产品分类</h3>
<asp:Repeater ID="cp_type_Repeater" runat="server"><ItemTemplate><%# Eval("cptype_name") %> </ItemTemplate></asp:Repeater>
<h3>全部产品</h3>
<asp:Repeater ID="cp_list_Repeater" runat="server"><ItemTemplate><a href="cp.aspx?id=<%# Eval("id") %>"><%# Eval("cp_name") %></a> <%# Eval("cp_price") %>元 <a href="ShopProductsPage.aspx?shop_id=<%# Eval("shop_name") %>">本店产品</a><br /></ItemTemplate></asp:Repeater>
</div>
<uc:right ID="Right1" runat="server" />
<uc:foot ID="Foot1" runat="server" />
</body>
</html>
