<%@ Control Language="C#" %>
<div class="foot">
<a href="help.aspx?id=1">新手上路</a> | <a href="help.aspx?id=2">购物流程</a> | <a href="help.aspx?id=3">联系我们</a> |
<a href="map.aspx">网站地图</a><br />
南阳网店 版权所有
</div>
