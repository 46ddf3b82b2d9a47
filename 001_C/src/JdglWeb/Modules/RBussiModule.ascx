<%@ Control Language="c#" Inherits="JdglWeb.Modules.RBussiModule" %>
<h3>房间业务</h3>
<p>房间类型：<asp:DropDownList id="RCategoryNameList" runat="server">
		<asp:ListItem Value="0">全部</asp:ListItem>
	</asp:DropDownList>
	空闲：<asp:DropDownList id="StatusList" runat="server">
		<asp:ListItem>全部</asp:ListItem>
		<asp:ListItem>有</asp:ListItem>
		<asp:ListItem>否</asp:ListItem>
	</asp:DropDownList>
	<asp:Button id="search" runat="server" Text="查找" />
	<asp:Button id="ShowAll" runat="server" Text="显示全部" /></p>
<table>
	<tr>
		<td valign="top">
			<asp:DataList id="dl_RoomsList" runat="server" DataKeyField="RoomId" OnSelectedIndexChanged="dl_RoomsList_Select">
				<HeaderTemplate>房间编号 / 房间类型 / 空闲</HeaderTemplate>
				<ItemTemplate>
					<%# Eval("RoomId") %> / <%# Eval("Name") %> / <asp:Label id="StatusLabel" runat="server" />
					<asp:LinkButton runat="server" CommandName="select" Text="详细" />
				</ItemTemplate>
			</asp:DataList>
		</td>
		<td valign="top">
			<asp:Repeater id="rp_RoomDetails" runat="server">
				<ItemTemplate>
					<table>
						<tr><td>房间编号：</td><td><%# Eval("RoomId") %></td></tr>
						<tr><td>房间类型：</td><td><%# Eval("Name") %></td></tr>
						<tr><td>面积：</td><td><%# Eval("Area") %></td></tr>
						<tr><td>床位数：</td><td><%# Eval("BedNum") %></td></tr>
						<tr><td>价格：</td><td><%# Eval("Price") %></td></tr>
						<tr><td>位置：</td><td><%# Eval("RPosition") %></td></tr>
					</table>
					<asp:HyperLink id="OrderLink" runat="server" NavigateUrl='<%# "~/RoomOrder.aspx?RoomId=" + Eval("RoomId") %>'>入住</asp:HyperLink>
					<asp:HyperLink id="CheckOutLink" runat="server" NavigateUrl='<%# "~/RoomCheckOut.aspx?RoomId=" + Eval("RoomId") %>'>退房</asp:HyperLink>
				</ItemTemplate>
			</asp:Repeater>
		</td>
	</tr>
</table>
