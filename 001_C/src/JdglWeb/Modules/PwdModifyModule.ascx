<%@ Control Language="c#" Inherits="JdglWeb.Modules.PwdModifyModule" %>
<h3>修改密码</h3>
<table>
	<tr>
		<td>用户名：</td>
		<td><asp:Label id="UserNameLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>原密码：</td>
		<td><asp:TextBox id="OldPwdTextBox" runat="server" TextMode="Password" />
			<asp:RequiredFieldValidator id="OldPwdRequiredFieldValidator" runat="server" ControlToValidate="OldPwdTextBox" ErrorMessage="请输入原密码">*</asp:RequiredFieldValidator>
			<asp:CustomValidator id="ValidateCustomValidator" runat="server" ControlToValidate="OldPwdTextBox" OnServerValidate="IsPwdValidate" ErrorMessage="原密码不正确">*</asp:CustomValidator></td>
	</tr>
	<tr>
		<td>新密码：</td>
		<td><asp:TextBox id="NewPwdTextBox" runat="server" TextMode="Password" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="NewPwdTextBox" ErrorMessage="请输入新密码">*</asp:RequiredFieldValidator>
			<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="NewPwdTextBox" ControlToCompare="ConfirmPwdTextBox" ErrorMessage="两次输入的新密码不一致">*</asp:CompareValidator></td>
	</tr>
	<tr>
		<td>确认新密码：</td>
		<td><asp:TextBox id="ConfirmPwdTextBox" runat="server" TextMode="Password" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="ConfirmPwdTextBox" ErrorMessage="请确认新密码">*</asp:RequiredFieldValidator>
			<asp:CompareValidator id="CompareValidator2" runat="server" ControlToValidate="ConfirmPwdTextBox" ControlToCompare="NewPwdTextBox" ErrorMessage="两次输入的新密码不一致">*</asp:CompareValidator></td>
	</tr>
	<tr>
		<td colspan="2"><asp:Button id="ModifyButton" runat="server" Text="修改" /></td>
	</tr>
</table>
<asp:Label id="ShowMsg" runat="server" />
<asp:ValidationSummary id="LogonValidationSummary" runat="server" />
