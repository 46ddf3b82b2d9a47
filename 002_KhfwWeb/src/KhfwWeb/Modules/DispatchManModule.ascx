<%@ Control Language="c#" Inherits="KhfwWeb.Modules.DispatchManModule" %>
<h3><asp:Label id="TitleLabel" runat="server" /></h3>
<p>客户名称：<asp:TextBox id="ClientNameTextBox" runat="server" />
	<asp:Button id="search" runat="server" Text="查找" />
	<asp:Button id="ShowAll" runat="server" Text="显示全部" /></p>
<asp:Repeater id="rp_RecordDispatch" runat="server">
	<HeaderTemplate>
		<table border="1">
			<tr><td>记录编号</td><td>问题描述</td><td>级别</td><td>登记时间</td><td>操作</td></tr>
	</HeaderTemplate>
	<ItemTemplate>
			<tr>
				<td><%# Eval("RecordId") %></td><td><%# Server.HtmlEncode(Eval("RDetails").ToString()) %></td>
				<td><asp:Label id="LevelLabel" runat="server" /></td><td><%# Eval("CreateDate") %></td>
				<td><asp:HyperLink id="DispatchLink" runat="server" Visible="False" NavigateUrl='<%# "~/Dispatch.aspx?Type=1&RecordId=" + Eval("RecordId") %>'>分配</asp:HyperLink>
					<asp:HyperLink id="DispDetailsLink" runat="server" Visible="False" NavigateUrl='<%# "~/DispDetails.aspx?RecordId=" + Eval("RecordId") %>'>分配详细</asp:HyperLink>
					<asp:HyperLink id="ReDispatchlink" runat="server" Visible="False" NavigateUrl='<%# "~/Dispatch.aspx?Type=2&RecordId=" + Eval("RecordId") %>'>重新分配</asp:HyperLink>
					<asp:HyperLink id="WorkLogLink" runat="server" Visible="False" NavigateUrl='<%# "~/WorkLogMan.aspx?RStatus=3&RecordId=" + Eval("RecordId") %>'>工作记录</asp:HyperLink>
					<asp:HyperLink id="DetailsLink" runat="server" Visible="False" NavigateUrl='<%# "~/ReDetails.aspx?RecordId=" + Eval("RecordId") %>'>详细</asp:HyperLink></td>
			</tr>
	</ItemTemplate>
	<FooterTemplate>
		</table>
	</FooterTemplate>
</asp:Repeater>
