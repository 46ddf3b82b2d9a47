<%@ Control Language="c#" Inherits="JdglWeb.Modules.RoomEditModule" %>
<h3><asp:Label id="CreateLabel" runat="server">修改房间信息</asp:Label></h3>
<table>
	<tr>
		<td>房间编号：</td>
		<td><asp:Label id="RoomIdLabel" runat="server" /></td>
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
<p><asp:Button id="Submit" runat="server" Text="修改" />
	<asp:HyperLink id="Return" runat="server" NavigateUrl="~/RoomsMan.aspx">返回</asp:HyperLink></p>
<asp:Label id="ShowMsg" runat="server" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
