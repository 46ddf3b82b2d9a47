<%@ Page Language="c#" Inherits="KhfwWeb.PageBase" %>
<html>
<head><title>无权使用 - 客户服务系统</title></head>
<body>
	<form runat="server">
		<Khfw:Banner id="Banner" runat="server" />
		<table width="100%">
			<tr>
				<td valign="top" width="180"><Khfw:List id="List" runat="server" /></td>
				<td valign="top"><p style="color:red">您的用户类型不能使用此功能，请与系统管理员联系。</p></td>
			</tr>
		</table>
	</form>
</body>
</html>
