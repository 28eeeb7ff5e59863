<%@ Control Language="C#" %>
<div class="header">
<h1><a href="Default.aspx">南阳网店</a></h1>
<a href="Default.aspx">首页</a> | <a href="cp_list.aspx">产品</a> | <a href="shop_list.aspx">店铺</a> |
<a href="map.aspx">地图</a> | <a href="show_car.aspx">购物车</a> | <a href="login.aspx">会员登录</a> |
<a href="add_user.aspx">会员注册</a> | <a href="login_shop.aspx">店主登录</a> | <a href="add_shop.aspx">开店</a>
</div>
