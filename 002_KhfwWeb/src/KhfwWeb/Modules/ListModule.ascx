<%@ Control Language="c#" Inherits="KhfwWeb.Modules.ListModule" %>
<asp:Image id="LineImage" runat="server" />
<ul>
	<li><a href="<%= RecordsManLink %>">客户记录管理</a></li>
	<li><a href="<%= NoDispatchLink %>">待分配的记录</a></li>
	<li><a href="<%= DispatchedLink %>">已分配的记录</a></li>
	<li><a href="<%= SolvedLink %>">已解决的记录</a></li>
	<li><a href="<%= NeedSolvedLink %>">待解决问题的工作记录</a></li>
	<li><a href="<%= AllSolvedLink %>">已解决问题的工作记录</a></li>
	<li><a href="<%= ResearchManLink %>">客户回访</a></li>
	<li><a href="<%= UsersManLink %>">用户管理</a></li>
	<li><a href="<%= ChangePwdLink %>">修改密码</a></li>
</ul>
