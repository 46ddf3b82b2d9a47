<%@ Page Language="c#" Inherits="JdglWeb.PageBase" %>
<html>
<head><title>修改房间信息 - 酒店管理系统</title></head>
<body>
	<form runat="server">
		<Jdgl:Banner id="Banner" runat="server" />
		<table width="100%">
			<tr>
				<td valign="top" width="180"><Jdgl:List id="List" runat="server" /></td>
				<td valign="top"><Jdgl:RoomEdit id="RoomEdit" runat="server" /></td>
			</tr>
		</table>
	</form>
</body>
</html>
