<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>提示</title></head>
<body>
<p><%= Server.HtmlEncode(Request["message"]) %></p>
</body>
</html>
