/*
 * Shows either a welcome or a sign-in prompt, depending on the forms authentication state, and
 * signs a user in when the credentials pass ModuleBase.Authenticate. On success it rewrites the
 * forms ticket so that its user data carries the user type, then redirects to the home page.
 */
namespace JdglWeb.Modules
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;


	public class LogonModule : ModuleBase
	{

		protected System.Web.UI.WebControls.TextBox LogonPasswordTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator LogonPasswordRequiredFieldValidator;
		protected System.Web.UI.WebControls.ValidationSummary LogonValidationSummary;
		protected System.Web.UI.WebControls.Label MismatchLabel;
		protected System.Web.UI.WebControls.TextBox LogonNameTextBox;
		protected System.Web.UI.WebControls.Label ShowMsg;
		protected System.Web.UI.WebControls.Button LoginButton;
		protected System.Web.UI.WebControls.RequiredFieldValidator LogonNameRequiredFieldValidator;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (HttpContext.Current.User.Identity.IsAuthenticated)
			{
				string nm  = HttpContext.Current.User.Identity.Name;
				String userType=null;
				// A type other than "1" or "2" leaves userType null, which concatenates as an
				// empty string in the message.
				if (this.UserType.ToString()=="1")
					userType="<b><font color='red'>酒店管理员</font></b>"; 
				else if (this.UserType.ToString()=="2")
					userType="<b><font color='red'>前台服务员</font></b>";
				this.ShowMsg.Text = "<b><font color='red'>" + nm + "</font></b>,欢迎您进入本系统,用户类型为:"+userType;
				ShowMsg.Style["color"] = "Green";
			}
			else
			{
				ShowMsg.Text = "您还未登录本系统,登录后才可使用各项服务";
				ShowMsg.Style["color"] = "Red";
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.LoginButton.Click += new System.EventHandler(this.LogonButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void LogonButton_Click(object sender, System.EventArgs e)
		{
			if(Authenticate(this.LogonNameTextBox.Text.Trim(),this.LogonPasswordTextBox.Text.Trim()))
			{
				// GetAuthCookie gives a non-persistent cookie. Decrypting it yields the ticket, so
				// a copy can be made with the same version, name, times and path, but with
				// UserType, read after the credential check above, as its user data.
				HttpCookie cookie = FormsAuthentication.GetAuthCookie(this.LogonNameTextBox.Text.Trim(),false);	//票据里带上用户类型
				FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(cookie.Value);
				cookie.Value = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(ticket.Version, ticket.Name, ticket.IssueDate, ticket.Expiration, false, this.UserType, ticket.CookiePath));
				// The cookie is added before Response.Redirect, which ends the response, so the
				// new ticket goes out with the redirect.
				Response.Cookies.Add(cookie);
				Response.Redirect(this.PathPrefix + "/Default.aspx"); 
			}
			else
				this.MismatchLabel.Visible = true;
		}
	}
}
