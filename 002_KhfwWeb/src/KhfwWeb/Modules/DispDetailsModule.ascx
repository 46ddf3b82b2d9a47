<%@ Control Language="c#" Inherits="KhfwWeb.Modules.DispDetailsModule" %>
<h3><asp:Label id="TitleLabel" runat="server">分配详细</asp:Label></h3>
<table>
	<tr>
		<td>记录编号：</td>
		<td><asp:Label id="RecordIdLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>客户名称：</td>
		<td><asp:Label id="ClientNameLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>联系人：</td>
		<td><asp:Label id="CNameLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>联系电话：</td>
		<td><asp:Label id="PhoneLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>登记时间：</td>
		<td><asp:Label id="NowTimeLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>问题描述：</td>
		<td><asp:TextBox id="RDetailsTextBox" runat="server" TextMode="MultiLine" ReadOnly="True" /></td>
	</tr>
	<tr>
		<td>处理意见：</td>
		<td><asp:TextBox id="OpinionTextbox" runat="server" TextMode="MultiLine" ReadOnly="True" /></td>
	</tr>
	<tr>
		<td>工程师：</td>
		<td><asp:Label id="EngineerLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>处理日期：</td>
		<td><asp:Label id="DealWithDateLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>提交人：</td>
		<td><asp:Label id="SubmitPersonLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>提交日期：</td>
		<td><asp:Label id="SubmitDateLabel" runat="server" /></td>
	</tr>
</table>
<p><asp:HyperLink id="Return" runat="server" NavigateUrl="~/ReDispatchMan.aspx?RStatus=2">返回</asp:HyperLink></p>
