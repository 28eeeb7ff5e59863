<%@ Page Language="C#" Inherits="CalmeLor.UI.ISP_administrator_page" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理首页</title></head>
<body>
<h2>管理首页</h2>
<ul>
<li><a href="config/config.aspx">网站配置</a></li>
<li><a href="class/index.aspx?ClassKind=0">栏目管理</a></li>
<li><a href="news/add.aspx">添加新闻</a></li>
<li><a href="news/admin.aspx">管理新闻</a></li>
<li><a href="tag/tag_Custom.aspx">自定义标签</a></li>
<li><a href="tag/tag_new.aspx">新建标签</a></li>
<li><a href="FileManager/Default.aspx">文件管理</a></li>
<li><a href="reg.aspx">会员注册</a></li>
</ul>
</body>
</html>
