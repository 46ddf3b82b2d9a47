<%@ Control Language="c#" Inherits="KhfwWeb.Modules.ReDetailsModule" %>
<h3>客户记录详细</h3>
<table>
	<tr>
		<td>记录编号：</td>
		<td><asp:Label id="RecordIdLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>客户名称：</td>
		<td><asp:Label id="ClientNameLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>联系人：</td>
		<td><asp:Label id="CNameLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>联系电话：</td>
		<td><asp:Label id="PhoneLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>问题级别：</td>
		<td><asp:DropDownList id="LevelList" runat="server" Enabled="False">
				<asp:ListItem>请选择</asp:ListItem>
				<asp:ListItem>级别一</asp:ListItem>
				<asp:ListItem>级别二</asp:ListItem>
				<asp:ListItem>级别三</asp:ListItem>
			</asp:DropDownList></td>
	</tr>
	<tr>
		<td>问题描述：</td>
		<td><asp:TextBox id="RDetailsTextBox" runat="server" TextMode="MultiLine" ReadOnly="True" /></td>
	</tr>
	<tr>
		<td>状态：</td>
		<td><asp:DropDownList id="StatusList" runat="server" Enabled="False">
				<asp:ListItem>请选择</asp:ListItem>
				<asp:ListItem>待分配</asp:ListItem>
				<asp:ListItem>已分配</asp:ListItem>
				<asp:ListItem>已解决</asp:ListItem>
			</asp:DropDownList></td>
	</tr>
	<tr>
		<td>是否回访：</td>
		<td><asp:RadioButtonList id="ResearchList" runat="server" Enabled="False" RepeatDirection="Horizontal">
				<asp:ListItem Selected="True">否</asp:ListItem>
				<asp:ListItem>是</asp:ListItem>
			</asp:RadioButtonList></td>
	</tr>
	<tr>
		<td>完成日期：</td>
		<td><asp:Label id="FinishDateLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>备注：</td>
		<td><asp:Label id="RemarksLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>登记人：</td>
		<td><asp:Label id="LogPersonLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>登记时间：</td>
		<td><asp:Label id="NowTimeLabel" runat="server" /></td>
	</tr>
</table>
