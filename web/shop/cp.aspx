<%@ Page Language="C#" Inherits="ProductPage" %>
<%@ Register TagPrefix="uc" TagName="header" Src="header.ascx" %>
<%@ Register TagPrefix="uc" TagName="right" Src="right.ascx" %>
<%@ Register TagPrefix="uc" TagName="foot" Src="foot.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>产品</title></head>
<body>
<uc:header ID="Header1" runat="server" />
<div class="main">
<h2><asp:Label ID="Label1" runat="server" /></h2>
<a id="big_img" runat="server" target="_blank"><asp:Image ID="Image1" runat="server" AlternateText="点击看大图" /></a>
<p>价格:<asp:Label ID="Label2" runat="server" /> 元</p>
<p><asp:Label ID="Label3" runat="server" /></p>
<p>上架日期:<asp:Label ID="Label4" runat="server" /></p>
<p><a href="show_car.aspx?id=<%= id %>">放入购物车</a> | <a href="cp_list.aspx">返回产品列表</a></p>
</div>
<uc:right ID="Right1" runat="server" />
<uc:foot ID="Foot1" runat="server" />
</body>
</html>
