/*
 * Handles sign-in and the greeting. Each load shows either a welcome that names the user and type
 * or a prompt to log in. The login button checks the credentials through ModuleBase.Authenticate.
 * On success it issues a forms authentication cookie whose ticket carries the user type as its
 * user data, then redirects to the home page.
 */
namespace KhfwWeb.Modules
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;

	/// <summary>
	///		Summary description for LogonModule.
	/// </summary>
	public class LogonModule : ModuleBase
	{
		protected System.Web.UI.WebControls.TextBox LogonNameTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator LogonNameRequiredFieldValidator;
		protected System.Web.UI.WebControls.TextBox LogonPasswordTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator LogonPasswordRequiredFieldValidator;
		protected System.Web.UI.WebControls.ValidationSummary LogonValidationSummary;
		protected System.Web.UI.WebControls.Label MismatchLabel;
		protected System.Web.UI.WebControls.Button LoginButton;
		protected System.Web.UI.WebControls.Label ShowMsg;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(HttpContext.Current.User.Identity.IsAuthenticated)
			{
				string userName = HttpContext.Current.User.Identity.Name;
				string strUserType=null;
				// Types other than 1 and 2 leave strUserType null, which concatenates as empty
				// text.
				if (UserType.ToString()=="1")
					strUserType="<b><font color='red'>系统管理员</font></b>";
				else if(UserType.ToString()=="2")
					strUserType="<b><font color='red'>普通用户</font></b>";
				// The label renders this text as HTML, so the font tags take effect.
				ShowMsg.Text ="<b><font color='red'>"+userName+"</font></b>,欢迎您进入本系统,用户类型为:"+strUserType;//提示信息
				ShowMsg.Style["color"]="Green";
			}
			else
			{
				ShowMsg.Text ="您还未登录本系统,登录后才可使用各项服务";//提示信息
				ShowMsg.Style["color"]="Red";		
			}
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.LoginButton.Click += new System.EventHandler(this.LoginButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		private void LoginButton_Click(object sender, System.EventArgs e)
		{
			// log on to the application        
			// do pwd check
			bool logonSuccessful = Authenticate (LogonNameTextBox.Text.Trim(), LogonPasswordTextBox.Text.Trim());
			// On failure only MismatchLabel is shown and no cookie is issued.
			if (logonSuccessful)//如果登录成功，则以下操作
			{ //系统建立认证票据，并且将认证信息保存在Cookie中，Cookie信息在用户关闭浏览器后失效
				// The cookie is decrypted and rebuilt only to put UserType into the ticket's user
				// data. Version, name, dates and path are copied unchanged and persistence stays
				// false. UserType is read after Authenticate has run.
				HttpCookie cookie = FormsAuthentication.GetAuthCookie(LogonNameTextBox.Text.Trim(), false); //票据里带上用户类型
				FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(cookie.Value);
				cookie.Value = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(ticket.Version, ticket.Name, ticket.IssueDate, ticket.Expiration, false, UserType, ticket.CookiePath));
				Response.Cookies.Add(cookie);
				// Response.Redirect ends the current response, so nothing after it runs on
				// success.
				Response.Redirect(PathPrefix + "/Default.aspx"); //返回首页
			}
			else
				MismatchLabel.Visible = true; //提示登录界面不匹配

	
		}
	}
}
