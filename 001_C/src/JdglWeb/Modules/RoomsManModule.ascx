<%@ Control Language="c#" Inherits="JdglWeb.Modules.RoomsManModule" %>
<h3>房间管理</h3>
<p>房间编号：<asp:TextBox id="RoomIdTextBox" runat="server" />
	<asp:Button id="search" runat="server" Text="查找" />
	<asp:Button id="ShowAll" runat="server" Text="显示全部" />
	<asp:HyperLink runat="server" NavigateUrl="~/RoomAdd.aspx">添加房间</asp:HyperLink></p>
<asp:DataGrid id="dg_RoomsList" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10"
	OnDeleteCommand="DataGrid_Delete" OnPageIndexChanged="DataGrid_Page">
	<Columns>
		<asp:BoundColumn DataField="RoomId" HeaderText="房间编号" />
		<asp:BoundColumn DataField="Name" HeaderText="房间类型" />
		<asp:BoundColumn DataField="Price" HeaderText="价格" />
		<asp:BoundColumn DataField="RPosition" HeaderText="位置" />
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="RoomId" DataNavigateUrlFormatString="~/RoomEdit.aspx?RoomId={0}" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
