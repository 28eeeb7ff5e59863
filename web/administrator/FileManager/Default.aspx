<%@ Page Language="C#" Inherits="FileManager_Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>文件管理</title></head>
<body>
<form id="form1" runat="server">
<h2>文件管理</h2>
<p>当前路径: <asp:Label ID="lblCurrentPath" runat="server" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" ShowHeader="false"
    OnRowDataBound="GridView1_RowDataBound" OnRowCommand="GridView1_RowCommand">
  <Columns>
    <asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField><ItemTemplate>
      <asp:LinkButton ID="LinkButton1" runat="server" CommandName="Open"
          Text='<%# Server.HtmlEncode((string)Eval("Name")) %>' CommandArgument='<%# Eval("FullName") %>' />
    </ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<p>
  <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的项?');" />
  <asp:Button ID="btnCut" runat="server" Text="剪切" OnClick="btnCut_Click" />
  <asp:Button ID="btnCopy" runat="server" Text="复制" OnClick="btnCopy_Click" />
  <asp:Button ID="btnPaste" runat="server" Text="粘贴" OnClick="btnPaste_Click" />
</p>
<p>新名称: <asp:TextBox ID="TextBox3" runat="server" /> <asp:Button ID="btnRename" runat="server" Text="重命名" OnClick="btnRename_Click" /></p>
<p>新文件夹: <asp:TextBox ID="TextBox2" runat="server" /> <asp:Button ID="btnCreateFolder" runat="server" Text="新建文件夹" OnClick="btnCreateFolder_Click" /></p>
<p>新文件: <asp:TextBox ID="TextBox4" runat="server" /> <asp:Button ID="btnCreateFile" runat="server" Text="新建文件" OnClick="btnCreateFile_Click" /></p>
<p>上传: <asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Button ID="btnUpload" runat="server" Text="上传" OnClick="btnUpload_Click" /></p>
</form>
</body>
</html>
