<%@ Control Language="c#" Inherits="KhfwWeb.Modules.WorkLogManModule" %>
<h3><asp:Label id="TitleLabel" runat="server" /></h3>
<asp:DataList id="dl_DispatchList" runat="server">
	<ItemTemplate>
		<table border="1" width="100%">
			<tr><td>记录编号：</td><td><%# Eval("RecordId") %></td><td>级别：</td><td><asp:Label id="LevelLabel" runat="server" /></td></tr>
			<tr><td>问题描述：</td><td colspan="3"><%# Server.HtmlEncode(Eval("RDetails").ToString()) %></td></tr>
			<tr><td>处理意见：</td><td colspan="3"><%# Server.HtmlEncode(Eval("Opinion").ToString()) %></td></tr>
			<tr><td>工程师：</td><td><%# Server.HtmlEncode(Eval("Engineer").ToString()) %></td><td>处理日期：</td><td><%# Eval("DealWithDate") %></td></tr>
		</table>
		<asp:HyperLink id="NewLogLink" runat="server" Visible="False" NavigateUrl='<%# "~/WorkLogAdd.aspx?RecordId=" + Eval("RecordId") %>'>新工作记录</asp:HyperLink>
		<asp:HyperLink id="Solvedlink" runat="server" Visible="False" NavigateUrl='<%# "~/RecordSolved.aspx?RecordId=" + Eval("RecordId") %>'>问题解决</asp:HyperLink>
		<asp:Repeater id="rp_WorkLogList" runat="server">
			<HeaderTemplate>
				<table>
					<tr><td>工作记录</td><td>开始时间</td><td>结束时间</td><td>解决方法</td><td></td></tr>
			</HeaderTemplate>
			<ItemTemplate>
					<tr><td><%# Eval("LogId") %></td><td><%# Eval("StartDate") %></td><td><%# Eval("EndDate") %></td><td><%# Server.HtmlEncode(Eval("Rmethod").ToString()) %></td>
						<td><asp:HyperLink runat="server" NavigateUrl='<%# "~/WlDetails.aspx?LogId=" + Eval("LogId") %>'>详细</asp:HyperLink></td></tr>
			</ItemTemplate>
			<FooterTemplate>
				</table>
			</FooterTemplate>
		</asp:Repeater>
	</ItemTemplate>
</asp:DataList>
