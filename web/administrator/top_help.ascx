<%@ Control Language="C#" Inherits="Administrator_top_help" %>
<div class="top_help">
<a href="<%= ResolveUrl("~/administrator/admin_index.aspx") %>">管理首页</a> |
<a href="<%= ResolveUrl("~/administrator/config/config.aspx") %>">网站配置</a> |
<a href="<%= ResolveUrl("~/administrator/class/index.aspx?ClassKind=0") %>">栏目管理</a> |
<a href="<%= ResolveUrl("~/administrator/news/add.aspx") %>">添加新闻</a> |
<a href="<%= ResolveUrl("~/administrator/news/admin.aspx") %>">管理新闻</a> |
<a href="<%= ResolveUrl("~/administrator/tag/tag_Custom.aspx") %>">自定义标签</a> |
<a href="<%= ResolveUrl("~/administrator/FileManager/Default.aspx") %>">文件管理</a>
</div>
