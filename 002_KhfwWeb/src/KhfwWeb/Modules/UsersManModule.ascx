<%@ Control Language="c#" Inherits="KhfwWeb.Modules.UsersManModule" %>
<h3>用户管理</h3>
<p>用户编号：<asp:TextBox id="UserIdTextBox" runat="server" />
	<asp:Button id="search" runat="server" Text="查找" />
	<asp:Button id="ShowAll" runat="server" Text="显示全部" />
	<asp:HyperLink id="AddUserLink" runat="server" NavigateUrl="~/UserAccount.aspx">添加新用户</asp:HyperLink></p>
<asp:DataGrid id="dg_UsersList" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10"
	OnDeleteCommand="DataGrid_Delete" OnPageIndexChanged="DataGrid_Page">
	<Columns>
		<asp:BoundColumn DataField="UserId" HeaderText="用户编号" />
		<asp:BoundColumn DataField="Name" HeaderText="姓名" />
		<asp:BoundColumn DataField="Telephone" HeaderText="电话" />
		<asp:BoundColumn DataField="Type" HeaderText="用户类型" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
