<%@ Control Language="C#" Inherits="right" %>
<div class="right">
<h3>产品分类</h3>
<asp:Repeater ID="cp_type_Repeater" runat="server"><ItemTemplate><a href="cp_list.aspx"><%# Eval("cptype_name") %></a><br /></ItemTemplate></asp:Repeater>
<h3>推荐店铺</h3>
<asp:Repeater ID="shop_list_Repeater1" runat="server"><ItemTemplate><a href="shop.aspx?id=<%# Eval("shop_id") %>"><%# Eval("shop_name") %></a><br /></ItemTemplate></asp:Repeater>
<asp:Repeater ID="cx_Repeater1" runat="server"><ItemTemplate><a href="cp.aspx?id=<%# Eval("id") %>"><%# Eval("cp_name") %></a><br /></ItemTemplate></asp:Repeater>
<h3>新会员</h3>
<asp:Repeater ID="users_list_Repeater1" runat="server"><ItemTemplate><%# Eval("user_name") %><br /></ItemTemplate></asp:Repeater>
</div>
