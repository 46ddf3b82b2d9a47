<%@ Control Language="c#" Inherits="JdglWeb.Modules.RoomCheckOutModule" %>
<h3><asp:Label id="CreateLabel" runat="server">退房</asp:Label></h3>
<table>
	<tr>
		<td>房间编号：</td>
		<td><asp:Label id="RoomIdLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>客户姓名：</td>
		<td><asp:Label id="NameLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>身份证号：</td>
		<td><asp:Label id="IdentityLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>电话：</td>
		<td><asp:Label id="PhoneLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>入住时间：</td>
		<td><asp:Label id="OrderTimeLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>退房时间：</td>
		<td><asp:Label id="NowTimeLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>备注：</td>
		<td><asp:TextBox id="RemarksTextBox" runat="server" TextMode="MultiLine" /></td>
	</tr>
	<tr>
		<td>总金额：</td>
		<td><asp:Label id="TotalPriceLabel" runat="server" /></td>
	</tr>
</table>
<p><asp:Button id="CheckOut" runat="server" Text="退房" />
	<asp:HyperLink id="Return" runat="server" NavigateUrl="~/RBussinessMan.aspx">返回</asp:HyperLink></p>
<asp:Label id="ShowMsg" runat="server" />
