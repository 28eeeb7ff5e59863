<%@ Page Language="C#" Inherits="Administrator_class_index" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>栏目管理</title>
<script type="text/javascript">
function ChkInput() {
    var name = document.getElementById('<%= txtClassName.ClientID %>');
    if (name.value.replace(/^\s+|\s+$/g, '') == '') {
        alert('请填写栏目名称！');
        name.focus();
        return false;
    }
    return true;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<p><a href="../admin_index.aspx">管理首页</a></p>
<h2>栏目管理</h2>
<table>
<tr><td>上级栏目</td><td><asp:DropDownList ID="DdlMenu" runat="server" /></td></tr>
<tr><td>栏目名称</td><td><asp:TextBox ID="txtClassName" runat="server" /><asp:HiddenField ID="HidClassId" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnAdd" runat="server" Text="添加栏目" OnClick="btnAdd_Click" />
<asp:Button ID="btnEdit" runat="server" Text="保存修改" Visible="false" OnClick="btnEdit_Click" /></td></tr>
</table>
<table>
<tr><th>栏目</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="rptMenuList" runat="server" OnItemCommand="rptMenuList_ItemCommand" OnItemDataBound="rptMenuList_ItemDataBound">
<ItemTemplate>
<tr>
<td><asp:HiddenField ID="txtClassId" runat="server" Value='<%# Eval("ClassId") %>' /><asp:Literal ID="LitFirst" runat="server" /><asp:Label ID="LabClassNm" runat="server" Text='<%# Eval("ClassName") %>' /></td>
<td><asp:TextBox ID="txtOrder" runat="server" Columns="4" Text='<%# Eval("ClassOrder") %>' /></td>
<td><asp:LinkButton ID="btnedit" runat="server" CommandName="btnedit" Text="修改" />
<asp:LinkButton ID="btndelete" runat="server" CommandName="btndelete" Text="删除" OnClientClick="return confirm('确定删除该栏目吗？');" /></td>
</tr>
</ItemTemplate>
</asp:Repeater>
</table>
<asp:Button ID="BtnSave" runat="server" Text="保存排序" OnClick="BtnSave_Click" />
</form>
</body>
</html>
