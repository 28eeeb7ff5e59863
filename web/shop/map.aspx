<%@ Page Language="C#" Inherits="map" %>
<%@ Register TagPrefix="uc" TagName="header" Src="header.ascx" %>
<%@ Register TagPrefix="uc" TagName="right" Src="right.ascx" %>
<%@ Register TagPrefix="uc" TagName="foot" Src="foot.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>地图-南阳网店</title></head>
<body>
<form id="Form1" runat="server">
<uc:header ID="Header1" runat="server" />
<div class="main">
<h2>网店地图</h2>
<p>各街道的店铺见 <a href="shop_list.aspx">店铺列表</a>,全部产品见 <a href="cp_list.aspx">产品列表</a>。</p>
</div>
<uc:right ID="Right1" runat="server" />
<uc:foot ID="Foot1" runat="server" />
</form>
</body>
</html>
