<%@ Control Language="c#" Inherits="JdglWeb.Modules.RCatgEditModule" %>
<h3><asp:Label id="CreateLabel" runat="server">修改房间类型</asp:Label></h3>
<table>
	<tr>
		<td>类型编号：</td>
		<td><asp:Label id="RCategoryIdLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>类型名称：</td>
		<td><asp:TextBox id="RCatgNameTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="RCatgNameTextBox" ErrorMessage="请输入类型名称">*</asp:RequiredFieldValidator></td>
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
<p><asp:Button id="Submit" runat="server" Text="修改" />
	<asp:HyperLink id="Return" runat="server" NavigateUrl="~/RCategoryMan.aspx">返回</asp:HyperLink></p>
<asp:Label id="ShowMsg" runat="server" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
