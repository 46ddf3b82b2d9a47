/*
 * Code-behind for the staff registration page. The submit button calls ProcessChanges on the
 * embedded AccountModule. The return button redirects to UsersMan.aspx under PageBase.UrlBase.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;


namespace JdglWeb
{
	/// <summary>
	/// UserAccount 员工注册页面：提交时由 AccountModule 注册新员工。
	/// </summary>
	public class UserAccount : PageBase
	{
		protected System.Web.UI.WebControls.Button SubmitButton;
		
		protected System.Web.UI.WebControls.Button ReturnButton;
		
		protected JdglWeb.Modules.AccountModule ModuleAccount;

		override protected void OnInit(EventArgs e)
		{
			// The handlers are attached before base.OnInit, so they are in place when the page
			// raises its postback events.
			this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
			this.ReturnButton.Click += new System.EventHandler(this.ReturnButton_Click);
			base.OnInit(e);
		}

		private void SubmitButton_Click(object sender, System.EventArgs e)
		{
			ModuleAccount.ProcessChanges();
		}

		private void ReturnButton_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(PageBase.UrlBase+"/UsersMan.aspx");
		}
	}
}
