<%@ Page Language="c#" Inherits="JdglWeb.PageBase" %>
<html>
<head><title>修改房间类型 - 酒店管理系统</title></head>
<body>
	<form runat="server">
		<Jdgl:Banner id="Banner" runat="server" />
		<table width="100%">
			<tr>
				<td valign="top" width="180"><Jdgl:List id="List" runat="server" /></td>
				<td valign="top"><Jdgl:RCatgEdit id="RCatgEdit" runat="server" /></td>
			</tr>
		</table>
	</form>
</body>
</html>
