<%@ Page Language="C#" Inherits="user_edit_cp" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改产品</title></head>
<body>
<h2>修改产品</h2>
<p><a href="ImgUpload.aspx">发布产品</a> | <a href="../Default.aspx">商城首页</a></p>
</body>
</html>
