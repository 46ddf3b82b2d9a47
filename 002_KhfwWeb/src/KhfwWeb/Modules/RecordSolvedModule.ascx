<%@ Control Language="c#" Inherits="KhfwWeb.Modules.RecordSolvedModule" %>
<h3><asp:Label id="TitleLabel" runat="server">问题解决</asp:Label></h3>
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
		<td>登记人：</td>
		<td><asp:Label id="LogPersonLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>登记时间：</td>
		<td><asp:Label id="NowTimeLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>处理意见：</td>
		<td><asp:TextBox id="OpinionTextbox" runat="server" TextMode="MultiLine" ReadOnly="True" /></td>
	</tr>
	<tr>
		<td>工程师：</td>
		<td><asp:Label id="EngineerLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>处理日期：</td>
		<td><asp:Label id="DealWithDateLabel" runat="server" /></td>
	</tr>
	<tr>
		<td>完成日期：</td>
		<td><asp:TextBox id="FinishDateTextbox" runat="server" />
			<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="FinishDateTextbox" ErrorMessage="请输入完成日期">*</asp:RequiredFieldValidator></td>
	</tr>
</table>
<p><asp:Button id="Submit" runat="server" Text="提交" />
	<asp:HyperLink id="Return" runat="server" NavigateUrl="~/WorkLogMan.aspx?RStatus=2&amp;RecordId=0">返回</asp:HyperLink></p>
<asp:Label id="ShowMsg" runat="server" />
<asp:ValidationSummary id="ValidationSummary1" runat="server" />
