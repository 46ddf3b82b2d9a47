/*
 * Banner control that points its logo and logout images under the application's path prefix.
 * Through Logout_Click it signs the user out and sends them to the home page.
 */
namespace JdglWeb.Modules{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;
	using System.Web.UI;

	public class BannerModule : ModuleBase{
		protected System.Web.UI.WebControls.Image BannerImage;
		protected System.Web.UI.WebControls.Image HomeImage;
		protected System.Web.UI.WebControls.Image CartImage;
		protected System.Web.UI.WebControls.Image LogoutImage;
		protected System.Web.UI.HtmlControls.HtmlAnchor LogoutLink;
		protected System.Web.UI.WebControls.Image AccountImage;
		
		private void Page_Load(object sender, System.EventArgs e){
			string prefix = this.PathPrefix;
			// With a prefix of "/app", the banner logo resolves to "/app/images/bannerlogo.gif".
			BannerImage.ImageUrl = prefix + "/images/bannerlogo.gif";
			LogoutImage.ImageUrl = prefix + "/images/bannerlogout.gif";			
		}
		
		public void Logout_Click(Object sender,EventArgs e) {
			// SignOut removes the forms authentication ticket before the redirect, so Default.aspx
			// is served to an anonymous user.
			FormsAuthentication.SignOut();
			Response.Redirect(this.PathPrefix + "/Default.aspx");
		}
		
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e){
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
		private void InitializeComponent(){   
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
