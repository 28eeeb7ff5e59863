<%@ Page Language="C#" Inherits="ShopPage" %>
<%@ Register TagPrefix="uc" TagName="header" Src="header.ascx" %>
<%@ Register TagPrefix="uc" TagName="right" Src="right.ascx" %>
<%@ Register TagPrefix="uc" TagName="foot" Src="foot.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>店铺</title></head>
<body>
<uc:header ID="Header1" runat="server" />
<div class="main">
<h2><asp:Label ID="Label1" runat="server" /></h2>
<p>信誉:<asp:Label ID="Label7" runat="server" /></p>
<p>地址:<asp:Label ID="Label2" runat="server" /></p>
<p><asp:Label ID="Label3" runat="server" /></p>
<p>电话:<asp:Label ID="Label4" runat="server" /></p>
<p>街道门牌:<asp:Label ID="Label5" runat="server" /></p>
<p>店主:<asp:Label ID="Label6" runat="server" /></p>
<p><a href="ShopProductsPage.aspx?shop_id=<%= shop_id %>">本店产品</a> | <a href="shop_list.aspx">返回店铺列表</a></p>
</div>
<uc:right ID="Right1" runat="server" />
<uc:foot ID="Foot1" runat="server" />
</body>
</html>
