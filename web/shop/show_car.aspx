<%@ Page Language="C#" Inherits="show_car" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>购物车</title></head>
<body>
<form id="form1" runat="server">
<h2>购物车</h2>
<asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" DataKeyNames="id" AutoGenerateColumns="False"
    OnRowDeleted="GridView1_RowDeleted" OnRowUpdated="GridView1_RowUpdated" EmptyDataText="购物车是空的">
  <Columns>
    <asp:BoundField DataField="cp_name" HeaderText="产品" ReadOnly="True" />
    <asp:BoundField DataField="cp_price" HeaderText="单价" ReadOnly="True" />
    <asp:BoundField DataField="cp_num" HeaderText="数量" />
    <asp:CommandField ShowEditButton="True" ShowDeleteButton="True" CausesValidation="False" />
  </Columns>
</asp:GridView>
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:ConnectionString %>"
    CancelSelectOnNullParameter="False"
    SelectCommand="select * from car where user_name=coalesce(@username,@tem_username)"
    UpdateCommand="update car set cp_num=@cp_num where id=@id"
    DeleteCommand="delete from car where id=@id">
  <SelectParameters>
    <asp:SessionParameter Name="username" SessionField="username" Type="String" />
    <asp:SessionParameter Name="tem_username" SessionField="tem_username" Type="String" />
  </SelectParameters>
  <UpdateParameters>
    <asp:Parameter Name="cp_num" Type="Int32" />
    <asp:Parameter Name="id" Type="Int32" />
  </UpdateParameters>
  <DeleteParameters>
    <asp:Parameter Name="id" Type="Int32" />
  </DeleteParameters>
</asp:SqlDataSource>
<p>总价:<span id="total"><%= Session["prlce"] %></span> 元</p>
<h3>填写订单</h3>
<asp:Panel ID="Panel1" runat="server" Visible="False">
<p>您还没有登录,下单同时注册会员(已是会员请<a href="login.aspx">登录</a>)</p>
<table>
<tr><td>用户名</td><td><input id="txtUsername" type="text" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUsername" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>密码</td><td><input id="txtPassword" type="password" runat="server" /></td></tr>
<tr><td>确认密码</td><td><input id="txtPassword2" type="password" runat="server" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtPassword2" ControlToCompare="txtPassword" ErrorMessage="两次输入的密码不一致" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="Panel2" runat="server" Visible="False">
<p>会员:<asp:Label ID="Label1" runat="server" /></p>
</asp:Panel>
<table>
<tr><td>收货人</td><td><asp:TextBox ID="TextBox_p_name" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox_p_name" ErrorMessage="请输入收货人" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="TextBox_address" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox_address" ErrorMessage="请输入地址" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="TextBox_tel" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox_tel" ErrorMessage="请输入电话" /></td></tr>
<tr><td>备注</td><td><asp:TextBox ID="TextBox_contents" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="注册并下单" Visible="False" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="下单" Visible="False" OnClick="Button2_Click" />
</form>
</body>
</html>
