<%@ Control Language="c#" Inherits="JdglWeb.Modules.RCatgAddModule" %>
<h3><asp:Label id="CreateLabel" runat="server">添加房间类型</asp:Label></h3>
<table>
	<tr>
		<td>类型名称：</td>
		<td><asp:TextBox id="RCatgNameTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="RCatgNameTextBox" ErrorMessage="请输入类型名称">*</asp:RequiredFieldValidator>
			<asp:CustomValidator id="IdUniqueCustomValidator" runat="server" ControlToValidate="RCatgNameTextBox" OnServerValidate="IsNameValidate" ErrorMessage="该类型名称已经存在">*</asp:CustomValidator></td>
	</tr>
	<tr>
		<td>面积：</td>
		<td><asp:TextBox id="AreaTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="AreaTextBox" ErrorMessage="请输入面积">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>床位数：</td>
		<td><asp:TextBox id="BedNumTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="BedNumTextBox" ErrorMessage="请输入床位数">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>价格：</td>
		<td><asp:TextBox id="PriceTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="PriceTextBox" ErrorMessage="请输入价格">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>空调：</td>
		<td><asp:RadioButtonList id="AirConditionList" runat="server" RepeatDirection="Horizontal">
				<asp:ListItem Selected="True">无</asp:ListItem>
				<asp:ListItem>有</asp:ListItem>
			</asp:RadioButtonList></td>
	</tr>
	<tr>
		<td>电视：</td>
		<td><asp:RadioButtonList id="TvList" runat="server" RepeatDirection="Horizontal">
				<asp:ListItem Selected="True">无</asp:ListItem>
				<asp:ListItem>有</asp:ListItem>
			</asp:RadioButtonList></td>
	</tr>
</table>
<p><asp:Button id="SubmitButton" runat="server" Text="添加" />
	<asp:Button id="ReturnButton" runat="server" Text="返回" CausesValidation="False" /></p>
<asp:Label id="ShowMsg" runat="server" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
