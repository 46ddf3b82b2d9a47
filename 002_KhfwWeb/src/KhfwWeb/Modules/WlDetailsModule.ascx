<%@ Control Language="c#" Inherits="KhfwWeb.Modules.WlDetailsModule" %>
<h3><asp:Label id="CreateLabel" runat="server">工作记录详细</asp:Label></h3>
<table>
	<tr>
		<td>工作记录编号：</td>
		<td><asp:Label id="LogIdLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>开始时间：</td>
		<td><asp:TextBox id="StartDateTextBox" runat="server" />
			<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="StartDateTextBox" ErrorMessage="请输入开始时间">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>结束时间：</td>
		<td><asp:TextBox id="EndDateTextbox" runat="server" />
			<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="EndDateTextbox" ErrorMessage="请输入结束时间">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>处理方式：</td>
		<td><asp:TextBox id="RwayTextBox" runat="server" /></td>
	</tr>
	<tr>
		<td>处理地点：</td>
		<td><asp:TextBox id="RplaceTextbox" runat="server" />
			<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="RplaceTextbox" ErrorMessage="请输入处理地点">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>解决方法：</td>
		<td><asp:TextBox id="RmethodTextbox" runat="server" TextMode="MultiLine" /></td>
	</tr>
	<tr>
		<td>损失：</td>
		<td><asp:TextBox id="RLostTextBox" runat="server" /></td>
	</tr>
</table>
<p><asp:LinkButton id="Edit" runat="server" Text="修改" /></p>
<asp:Label id="ShowMsg" runat="server" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
