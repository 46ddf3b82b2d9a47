<%@ Control Language="c#" Inherits="KhfwWeb.Modules.RecordEditModule" %>
<h3><asp:Label id="CreateLabel" runat="server">修改客户记录</asp:Label></h3>
<%-- RecordEditModule 同时声明了 RequiredFieldValidator2 和 Requiredfieldvalidator2，Mono 查找字段时不区分大小写，所以问题描述的校验控件另取 id --%>
<table>
	<tr>
		<td>记录编号：</td>
		<td><asp:Label id="RecordIdLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>客户名称：</td>
		<td><asp:TextBox id="ClientIdTextbox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="ClientIdTextbox" ErrorMessage="请输入客户名称">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>联系人：</td>
		<td><asp:TextBox id="CNameTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="CNameTextBox" ErrorMessage="请输入联系人">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>联系电话：</td>
		<td><asp:TextBox id="PhoneTextBox" runat="server" />
			<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="PhoneTextBox" ErrorMessage="请输入联系电话">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>问题级别：</td>
		<td><asp:DropDownList id="LevelList" runat="server">
				<asp:ListItem>请选择</asp:ListItem>
				<asp:ListItem>级别一</asp:ListItem>
				<asp:ListItem>级别二</asp:ListItem>
				<asp:ListItem>级别三</asp:ListItem>
			</asp:DropDownList>
			<asp:CustomValidator id="LevelCustomvalidator" runat="server" OnServerValidate="LevelNotNullValidate" ErrorMessage="请选择问题级别">*</asp:CustomValidator></td>
	</tr>
	<tr>
		<td>问题描述：</td>
		<td><asp:TextBox id="RDetailsTextBox" runat="server" TextMode="MultiLine" />
			<asp:RequiredFieldValidator id="RDetailsRequiredFieldValidator" runat="server" ControlToValidate="RDetailsTextBox" ErrorMessage="请输入问题描述">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>状态：</td>
		<td><asp:DropDownList id="StatusList" runat="server">
				<asp:ListItem>请选择</asp:ListItem>
				<asp:ListItem>待分配</asp:ListItem>
				<asp:ListItem>已分配</asp:ListItem>
				<asp:ListItem>已解决</asp:ListItem>
			</asp:DropDownList>
			<asp:CustomValidator id="StatusCustomvalidator" runat="server" OnServerValidate="StatusNotNullValidate" ErrorMessage="请选择状态">*</asp:CustomValidator></td>
	</tr>
	<tr>
		<td>是否回访：</td>
		<td><asp:RadioButtonList id="ResearchList" runat="server" RepeatDirection="Horizontal">
				<asp:ListItem Selected="True">否</asp:ListItem>
				<asp:ListItem>是</asp:ListItem>
			</asp:RadioButtonList></td>
	</tr>
	<tr>
		<td>完成日期：</td>
		<td><asp:TextBox id="FinishDateTextbox" runat="server" /></td>
	</tr>
	<tr>
		<td>备注：</td>
		<td><asp:TextBox id="RemarksTextBox" runat="server" TextMode="MultiLine" /></td>
	</tr>
	<tr>
		<td>登记人：</td>
		<td><asp:TextBox id="LogPersonTextbox" runat="server" /></td>
	</tr>
	<tr>
		<td>登记时间：</td>
		<td><asp:Label id="NowTimeLabel" runat="server" /></td>
	</tr>
</table>
<p><asp:Button id="Submit" runat="server" Text="修改" />
	<asp:HyperLink id="Return" runat="server" NavigateUrl="~/RecordsMan.aspx">返回</asp:HyperLink></p>
<asp:Label id="ShowMsg" runat="server" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
