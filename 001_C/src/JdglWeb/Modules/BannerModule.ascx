<%@ Control Language="c#" Inherits="JdglWeb.Modules.BannerModule" %>
<table width="100%">
	<tr>
		<td><asp:Image id="BannerImage" runat="server" AlternateText="酒店管理系统" /></td>
		<td align="right"><a id="LogoutLink" runat="server" OnServerClick="Logout_Click"><asp:Image id="LogoutImage" runat="server" AlternateText="注销" /></a></td>
	</tr>
</table>
