<%@ Page Language="c#" Inherits="JdglWeb.PageBase" %>
<html>
<head><title>无权使用 - 酒店管理系统</title></head>
<body>
	<form runat="server">
		<Jdgl:Banner id="Banner" runat="server" />
		<table width="100%">
			<tr>
				<td valign="top" width="180"><Jdgl:List id="List" runat="server" /></td>
				<td valign="top"><p style="color:red">您的用户类型不能使用此功能，请与酒店管理员联系。</p></td>
			</tr>
		</table>
	</form>
</body>
</html>
