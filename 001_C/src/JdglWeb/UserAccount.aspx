<%@ Page Language="c#" Inherits="JdglWeb.UserAccount" %>
<html>
<head><title>员工注册 - 酒店管理系统</title></head>
<body>
	<form runat="server">
		<Jdgl:Banner id="Banner" runat="server" />
		<table width="100%">
			<tr>
				<td valign="top" width="180"><Jdgl:List id="List" runat="server" /></td>
				<td valign="top"><Jdgl:Account id="ModuleAccount" runat="server" />
					<asp:Button id="SubmitButton" runat="server" Text="注册" />
					<asp:Button id="ReturnButton" runat="server" Text="返回" CausesValidation="False" /></td>
			</tr>
		</table>
	</form>
</body>
</html>
