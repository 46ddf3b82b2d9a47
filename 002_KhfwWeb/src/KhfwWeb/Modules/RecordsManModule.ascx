<%@ Control Language="c#" Inherits="KhfwWeb.Modules.RecordsManModule" %>
<h3>客户记录管理</h3>
<p>客户名称：<asp:TextBox id="ClientNameTextBox" runat="server" />
	<asp:Button id="search" runat="server" Text="查找" />
	<asp:Button id="ShowAll" runat="server" Text="显示全部" />
	<asp:HyperLink runat="server" NavigateUrl="~/RecordAdd.aspx">添加客户记录</asp:HyperLink></p>
<asp:DataList id="dl_RecordsList" runat="server" GridLines="Both">
	<HeaderTemplate>记录编号 / 客户名称 / 登记时间 / 问题描述 / 状态 / 级别</HeaderTemplate>
	<ItemTemplate>
		<%# Eval("RecordId") %> / <%# Server.HtmlEncode(Eval("ClientName").ToString()) %> / <%# Eval("CreateDate") %> / <%# Server.HtmlEncode(Eval("RDetails").ToString()) %> /
		<asp:Label id="StatusLabel" runat="server" /> / <asp:Label id="LevelLabel" runat="server" />
		<asp:HyperLink runat="server" NavigateUrl='<%# "~/RecordEdit.aspx?RecordId=" + Eval("RecordId") %>'>修改</asp:HyperLink>
		<asp:HyperLink runat="server" NavigateUrl='<%# "~/ReDetails.aspx?RecordId=" + Eval("RecordId") %>'>详细</asp:HyperLink>
	</ItemTemplate>
</asp:DataList>
