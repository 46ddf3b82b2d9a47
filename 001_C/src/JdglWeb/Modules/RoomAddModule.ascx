<%@ Control Language="c#" Inherits="JdglWeb.Modules.RoomAddModule" %>
<h3><asp:Label id="CreateLabel" runat="server">添加房间</asp:Label></h3>
<table>
	<tr>
		<td>房间编号：</td>
		<td><asp:TextBox id="RoomIdTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="RoomIdTextBox" ErrorMessage="请输入房间编号">*</asp:RequiredFieldValidator>
			<asp:RegularExpressionValidator id="Regularexpressionvalidator2" runat="server" ControlToValidate="RoomIdTextBox" ValidationExpression="\d+" ErrorMessage="房间编号只能是数字">*</asp:RegularExpressionValidator>
			<asp:CustomValidator id="IdUniqueCustomValidator" runat="server" ControlToValidate="RoomIdTextBox" OnServerValidate="IsIdValidate" ErrorMessage="该房间编号已经存在">*</asp:CustomValidator></td>
	</tr>
	<tr>
		<td>房间类型：</td>
		<td><asp:DropDownList id="RCategoryNameList" runat="server">
				<asp:ListItem Value="0">请选择</asp:ListItem>
			</asp:DropDownList>
			<asp:CustomValidator id="RCategoryCustomvalidator" runat="server" OnServerValidate="NotNullValidate" ErrorMessage="请选择房间类型">*</asp:CustomValidator></td>
	</tr>
	<tr>
		<td>位置：</td>
		<td><asp:TextBox id="RPositionTextBox" runat="server" /></td>
	</tr>
	<tr>
		<td>描述：</td>
		<td><asp:TextBox id="DescriptionTextBox" runat="server" TextMode="MultiLine" /></td>
	</tr>
</table>
<p><asp:Button id="SubmitButton" runat="server" Text="添加" />
	<asp:Button id="ReturnButton" runat="server" Text="返回" CausesValidation="False" /></p>
<asp:Label id="ShowMsg" runat="server" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
