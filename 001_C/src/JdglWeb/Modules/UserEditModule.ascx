<%@ Control Language="c#" Inherits="JdglWeb.Modules.UserEditModule" %>
<h3><asp:Label id="CreateLabel" runat="server">修改员工信息</asp:Label></h3>
<table>
	<tr>
		<td>员工编号：</td>
		<td><asp:Label id="UserIdLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>姓名：</td>
		<td><asp:TextBox id="NameTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="NameTextBox" ErrorMessage="请输入姓名">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>性别：</td>
		<td><asp:RadioButtonList id="GenderList" runat="server" RepeatDirection="Horizontal">
				<asp:ListItem Selected="True">男</asp:ListItem>
				<asp:ListItem>女</asp:ListItem>
			</asp:RadioButtonList></td>
	</tr>
	<tr>
		<td>电子邮件：</td>
		<td><asp:TextBox id="EmailTextBox" runat="server" />
			<asp:RequiredFieldValidator id="Requiredfieldvalidator5" runat="server" ControlToValidate="EmailTextBox" ErrorMessage="请输入电子邮件">*</asp:RequiredFieldValidator>
			<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="EmailTextBox" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确">*</asp:RegularExpressionValidator></td>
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
		<td>部门：</td>
		<td><asp:TextBox id="DepartmentTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="DepartmentTextBox" ErrorMessage="请输入部门">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>用户类型：</td>
		<td><asp:DropDownList id="TypeList" runat="server">
				<asp:ListItem Value="1">酒店管理员</asp:ListItem>
				<asp:ListItem Value="2">前台服务员</asp:ListItem>
			</asp:DropDownList></td>
	</tr>
</table>
<p><asp:Button id="Submit" runat="server" Text="修改" />
	<asp:HyperLink id="Return" runat="server" NavigateUrl="~/UsersMan.aspx">返回</asp:HyperLink></p>
<asp:Label id="ShowMsg" runat="server" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
