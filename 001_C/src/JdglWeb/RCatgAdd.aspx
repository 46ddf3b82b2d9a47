<%@ Page Language="c#" Inherits="JdglWeb.PageBase" %>
<html>
<head><title>添加房间类型 - 酒店管理系统</title></head>
<body>
	<form runat="server">
		<Jdgl:Banner id="Banner" runat="server" />
		<table width="100%">
			<tr>
				<td valign="top" width="180"><Jdgl:List id="List" runat="server" /></td>
				<td valign="top"><Jdgl:RCatgAdd id="RCatgAdd" runat="server" /></td>
			</tr>
		</table>
	</form>
</body>
</html>
