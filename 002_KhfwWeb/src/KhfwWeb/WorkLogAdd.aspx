<%@ Page Language="c#" Inherits="KhfwWeb.PageBase" %>
<html>
<head><title>新工作记录 - 客户服务系统</title></head>
<body>
	<form runat="server">
		<Khfw:Banner id="Banner" runat="server" />
		<table width="100%">
			<tr>
				<td valign="top" width="180"><Khfw:List id="List" runat="server" /></td>
				<td valign="top"><Khfw:WorkLogAdd id="WorkLogAdd" runat="server" /></td>
			</tr>
		</table>
	</form>
</body>
</html>
