<%@ Control Language="c#" Inherits="JdglWeb.Modules.ListModule" %>
<asp:Image id="LineImage" runat="server" />
<ul>
	<li><a href="<%= UsersManLink %>">员工管理</a></li>
	<li><a href="<%= RoomCategoryManLink %>">房间类型管理</a></li>
	<li><a href="<%= RoomManLink %>">房间管理</a></li>
	<li><a href="<%= RoomBussinessManLink %>">房间业务</a></li>
	<li><a href="<%= CustomersManLink %>">客户管理</a></li>
	<li><a href="<%= TurnoverStatLink %>">营业额统计</a></li>
	<li><a href="<%= ChangePwdLink %>">修改密码</a></li>
</ul>
