<%@ Page Language="c#" Inherits="KhfwWeb.UserAccount" %>
<html>
<head><title>添加用户 - 客户服务系统</title></head>
<body>
	<form runat="server">
		<Khfw:Banner id="Banner" runat="server" />
		<table width="100%">
			<tr>
				<td valign="top" width="180"><Khfw:List id="List" runat="server" /></td>
				<td valign="top"><Khfw:Account id="ModuleAccount" runat="server" />
					<asp:Button id="SubmitButton" runat="server" Text="添加" />
					<asp:Button id="ReturnButton" runat="server" Text="返回" CausesValidation="False" /></td>
			</tr>
		</table>
	</form>
</body>
</html>
