<%@ Control Language="c#" Inherits="JdglWeb.Modules.UsersManModule" %>
<h3>员工管理</h3>
<p>员工编号：<asp:TextBox id="UserIdTextBox" runat="server" />
	<asp:Button id="search" runat="server" Text="查找" />
	<asp:Button id="ShowAll" runat="server" Text="显示全部" />
	<asp:HyperLink id="AddUserLink" runat="server" NavigateUrl="~/UserAccount.aspx">注册新员工</asp:HyperLink></p>
<asp:DataGrid id="dg_UsersList" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10"
	OnDeleteCommand="DataGrid_Delete" OnPageIndexChanged="DataGrid_Page">
	<Columns>
		<asp:BoundColumn DataField="UserId" HeaderText="员工编号" />
		<asp:BoundColumn DataField="Name" HeaderText="姓名" />
		<asp:BoundColumn DataField="Department" HeaderText="部门" />
		<asp:BoundColumn DataField="Type" HeaderText="用户类型" />
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="UserId" DataNavigateUrlFormatString="~/UserEdit.aspx?UserId={0}" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
