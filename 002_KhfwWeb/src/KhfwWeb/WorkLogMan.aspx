<%@ Page Language="c#" Inherits="KhfwWeb.WorkLogMan" %>
<html>
<head><title>工作记录 - 客户服务系统</title></head>
<body>
	<form runat="server">
		<Khfw:Banner id="Banner" runat="server" />
		<table width="100%">
			<tr>
				<td valign="top" width="180"><Khfw:List id="List" runat="server" /></td>
				<td valign="top"><Khfw:WorkLogMan id="WorkLogMan" runat="server" />
					<asp:HyperLink id="Return" runat="server" Visible="False" NavigateUrl="~/ReDispatchMan.aspx?RStatus=3">返回</asp:HyperLink></td>
			</tr>
		</table>
	</form>
</body>
</html>
