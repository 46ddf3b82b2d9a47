<%@ Control Language="c#" Inherits="JdglWeb.Modules.RoomOrderModule" %>
<h3><asp:Label id="CreateLabel" runat="server">入住登记</asp:Label></h3>
<table>
	<tr>
		<td>房间编号：</td>
		<td><asp:Label id="RoomIdLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>入住时间：</td>
		<td><asp:Label id="NowTimeLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>客户姓名：</td>
		<td><asp:TextBox id="NameTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="NameTextBox" ErrorMessage="请输入客户姓名">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>身份证号：</td>
		<td><asp:TextBox id="IdentityTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="IdentityTextBox" ErrorMessage="请输入身份证号">*</asp:RequiredFieldValidator>
			<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="IdentityTextBox" ValidationExpression="\d{17}[\dXx]|\d{15}" ErrorMessage="身份证号应为15位或18位">*</asp:RegularExpressionValidator></td>
	</tr>
	<tr>
		<td>电话：</td>
		<td><asp:TextBox id="PhoneTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="PhoneTextBox" ErrorMessage="请输入电话">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>备注：</td>
		<td><asp:TextBox id="RemarksTextBox" runat="server" TextMode="MultiLine" /></td>
	</tr>
</table>
<p><asp:Button id="Order" runat="server" Text="入住" />
	<asp:HyperLink id="Return" runat="server" NavigateUrl="~/RBussinessMan.aspx">返回</asp:HyperLink></p>
<asp:Label id="ShowMsg" runat="server" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
