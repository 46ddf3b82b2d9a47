<%@ Control Language="c#" Inherits="KhfwWeb.Modules.BannerModule" %>
<table width="100%">
	<tr>
		<td><asp:Image id="BannerImage" runat="server" AlternateText="客户服务系统" /></td>
		<td align="right"><a id="LogoutLink" runat="server" OnServerClick="Logout_Click"><asp:Image id="LogoutImage" runat="server" AlternateText="注销" /></a></td>
	</tr>
</table>
