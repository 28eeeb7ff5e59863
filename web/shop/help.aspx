<%@ Page Language="C#" Inherits="help" %>
<%@ Register TagPrefix="uc" TagName="header" Src="header.ascx" %>
<%@ Register TagPrefix="uc" TagName="right" Src="right.ascx" %>
<%@ Register TagPrefix="uc" TagName="foot" Src="foot.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>帮助-南阳网店</title></head>
<body>
<uc:header ID="Header1" runat="server" />
<div class="main">
<h2><asp:Label ID="Label1" runat="server" /></h2>
<p><asp:Label ID="Label2" runat="server" /></p>
</div>
<uc:right ID="Right1" runat="server" />
<uc:foot ID="Foot1" runat="server" />
</body>
</html>
