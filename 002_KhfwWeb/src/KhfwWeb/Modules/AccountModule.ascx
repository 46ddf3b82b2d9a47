<%@ Control Language="c#" Inherits="KhfwWeb.Modules.AccountModule" %>
<h3><asp:Label id="CreateLabel" runat="server">添加新用户</asp:Label></h3>
<table>
	<tr>
		<td>用户编号：</td>
		<td><asp:TextBox id="UserIdTextbox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="UserIdTextbox" ErrorMessage="请输入用户编号">*</asp:RequiredFieldValidator>
			<asp:RegularExpressionValidator id="Regularexpressionvalidator2" runat="server" ControlToValidate="UserIdTextbox" ValidationExpression="\d+" ErrorMessage="用户编号只能是数字">*</asp:RegularExpressionValidator>
			<asp:CustomValidator id="IdUniqueCustomValidator" runat="server" ControlToValidate="UserIdTextbox" OnServerValidate="IsIdValidate" ErrorMessage="该用户编号已经注册过">*</asp:CustomValidator></td>
	</tr>
	<tr>
		<td>姓名：</td>
		<td><asp:TextBox id="NameTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="NameTextBox" ErrorMessage="请输入姓名">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>密码：</td>
		<td><asp:TextBox id="PasswordTextBox" runat="server" TextMode="Password" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="PasswordTextBox" ErrorMessage="请输入密码">*</asp:RequiredFieldValidator>
			<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="PasswordTextBox" ControlToCompare="ConfirmPasswordTextBox" ErrorMessage="两次输入的密码不一致">*</asp:CompareValidator></td>
	</tr>
	<tr>
		<td>确认密码：</td>
		<td><asp:TextBox id="ConfirmPasswordTextBox" runat="server" TextMode="Password" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="ConfirmPasswordTextBox" ErrorMessage="请确认密码">*</asp:RequiredFieldValidator>
			<asp:CompareValidator id="CompareValidator2" runat="server" ControlToValidate="ConfirmPasswordTextBox" ControlToCompare="PasswordTextBox" ErrorMessage="两次输入的密码不一致">*</asp:CompareValidator></td>
	</tr>
	<tr>
		<td>性别：</td>
		<td><asp:RadioButtonList id="GenderList" runat="server" RepeatDirection="Horizontal">
				<asp:ListItem Selected="True">男</asp:ListItem>
				<asp:ListItem>女</asp:ListItem>
			</asp:RadioButtonList></td>
	</tr>
	<tr>
		<td>地址：</td>
		<td><asp:TextBox id="AddrTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="AddrTextBox" ErrorMessage="请输入地址">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>电话：</td>
		<td><asp:TextBox id="PhoneTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="PhoneTextBox" ErrorMessage="请输入电话">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>用户类型：</td>
		<td><asp:DropDownList id="TypeList" runat="server">
				<asp:ListItem Value="1">系统管理员</asp:ListItem>
				<asp:ListItem Value="2" Selected="True">普通用户</asp:ListItem>
			</asp:DropDownList></td>
	</tr>
</table>
<asp:Label id="ShowMsg" runat="server" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
