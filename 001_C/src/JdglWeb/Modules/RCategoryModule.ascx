<%@ Control Language="c#" Inherits="JdglWeb.Modules.RCategoryModule" %>
<h3>房间类型管理</h3>
<p>类型名称：<asp:TextBox id="RNameTextBox" runat="server" />
	<asp:Button id="search" runat="server" Text="查找" />
	<asp:Button id="ShowAll" runat="server" Text="显示全部" />
	<asp:HyperLink runat="server" NavigateUrl="~/RCatgAdd.aspx">添加房间类型</asp:HyperLink></p>
<asp:DataGrid id="dg_RCategoryList" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10"
	OnDeleteCommand="DataGrid_Delete" OnPageIndexChanged="DataGrid_Page">
	<Columns>
		<asp:BoundColumn DataField="RCategoryId" HeaderText="类型编号" />
		<asp:BoundColumn DataField="Name" HeaderText="类型名称" />
		<asp:BoundColumn DataField="BedNum" HeaderText="床位数" />
		<asp:BoundColumn DataField="Price" HeaderText="价格" />
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="RCategoryId" DataNavigateUrlFormatString="~/RCatgEdit.aspx?RCategoryId={0}" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
