<%@ Page Language="C#" Inherits="admin_admin_cp" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>产品管理</title></head>
<body>
<h2>产品管理</h2>
<p>店主在 <a href="../user/ImgUpload.aspx">发布产品</a> 页面添加产品。<a href="cmd.aspx">返回管理</a></p>
</body>
</html>
