<%@ Control Language="c#" Inherits="KhfwWeb.Modules.WorkLogAddModule" %>
<h3><asp:Label id="CreateLabel" runat="server">新工作记录</asp:Label></h3>
<table>
	<tr>
		<td>工程师：</td>
		<td><asp:Label id="EngineerLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>处理日期：</td>
		<td><asp:Label id="DealWithDateLabel" runat="server" /></td>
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
		<td><asp:TextBox id="RplaceTextbox" runat="server" /></td>
	</tr>
	<tr>
		<td>解决方法：</td>
		<td><asp:TextBox id="RmethodTextbox" runat="server" TextMode="MultiLine" />
			<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="RmethodTextbox" ErrorMessage="请输入解决方法">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>损失：</td>
		<td><asp:TextBox id="RLostTextBox" runat="server" /></td>
	</tr>
</table>
<p><asp:Button id="SubmitButton" runat="server" Text="提交" />
	<asp:Button id="ReturnButton" runat="server" Text="返回" CausesValidation="False" /></p>
<asp:Label id="ShowMsg" runat="server" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
