/*
 * Hosts the account module and routes its two buttons: Submit passes the work to
 * ModuleAccount.ProcessChanges, and Return goes to UsersMan.aspx under the application's base URL
 * from PageBase.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;


namespace KhfwWeb
{
	/// <summary>
	/// UserAccount 的摘要说明。
	/// </summary>
	public class UserAccount : PageBase
	{
	
		protected System.Web.UI.WebControls.Button SubmitButton;
		
		protected System.Web.UI.WebControls.Button ReturnButton;
		
		protected KhfwWeb.Modules.AccountModule ModuleAccount;

		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

		#region Web Form Designer generated code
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
			this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
			this.ReturnButton.Click += new System.EventHandler(this.ReturnButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void SubmitButton_Click(object sender, System.EventArgs e)
		{
			ModuleAccount.ProcessChanges();
		}

		private void ReturnButton_Click(object sender, System.EventArgs e)
		{
			// UrlBase already holds scheme, host and application path, so only the page name is
			// appended.
			Response.Redirect(PageBase.UrlBase+"/UsersMan.aspx");
		}
	}
}
