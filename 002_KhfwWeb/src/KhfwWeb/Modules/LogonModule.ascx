<%@ Control Language="c#" Inherits="KhfwWeb.Modules.LogonModule" %>
<p><asp:Label id="ShowMsg" runat="server" /></p>
<table>
	<tr>
		<td>用户名：</td>
		<td><asp:TextBox id="LogonNameTextBox" runat="server" />
			<asp:RequiredFieldValidator id="LogonNameRequiredFieldValidator" runat="server" ControlToValidate="LogonNameTextBox" ErrorMessage="请输入用户名">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>密码：</td>
		<td><asp:TextBox id="LogonPasswordTextBox" runat="server" TextMode="Password" />
			<asp:RequiredFieldValidator id="LogonPasswordRequiredFieldValidator" runat="server" ControlToValidate="LogonPasswordTextBox" ErrorMessage="请输入密码">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td colspan="2"><asp:Button id="LoginButton" runat="server" Text="登录" />
			<asp:Label id="MismatchLabel" runat="server" Visible="False" ForeColor="Red">用户名或密码不正确</asp:Label></td>
	</tr>
</table>
<asp:ValidationSummary id="LogonValidationSummary" runat="server" />
