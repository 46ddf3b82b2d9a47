<%@ Control Language="c#" Inherits="KhfwWeb.Modules.DispatchModule" %>
<h3><asp:Label id="TitleLabel" runat="server" /></h3>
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
		<td>登记时间：</td>
		<td><asp:Label id="NowTimeLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>问题描述：</td>
		<td><asp:TextBox id="RDetailsTextBox" runat="server" TextMode="MultiLine" ReadOnly="True" /></td>
	</tr>
	<tr>
		<td>处理意见：</td>
		<td><asp:TextBox id="OpinionTextbox" runat="server" TextMode="MultiLine" />
			<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="OpinionTextbox" ErrorMessage="请输入处理意见">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>工程师：</td>
		<td><asp:TextBox id="EngineerTextbox" runat="server" />
			<asp:RequiredFieldValidator id="Requiredfieldvalidator4" runat="server" ControlToValidate="EngineerTextbox" ErrorMessage="请输入工程师">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>处理日期：</td>
		<td><asp:TextBox id="DealWithDateTextbox" runat="server" />
			<asp:RequiredFieldValidator id="Requiredfieldvalidator5" runat="server" ControlToValidate="DealWithDateTextbox" ErrorMessage="请输入处理日期">*</asp:RequiredFieldValidator></td>
	</tr>
	<tr>
		<td>提交人：</td>
		<td><asp:TextBox id="SubmitPersonTextbox" runat="server" /></td>
	</tr>
	<tr>
		<td>提交日期：</td>
		<td><asp:Label id="SubmitDateLabel" runat="server" /></td>
	</tr>
</table>
<p><asp:Button id="Submit" runat="server" Text="提交" />
	<asp:HyperLink id="Return" runat="server">返回</asp:HyperLink></p>
<asp:Label id="ShowMsg" runat="server" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
