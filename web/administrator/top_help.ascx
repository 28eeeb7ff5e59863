<%@ Control Language="C#" Inherits="Administrator_top_help" %>
<div class="top_help"><a href="../admin_index.aspx">后台首页</a></div>
