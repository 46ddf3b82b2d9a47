namespace KhfwWeb.Modules
{
    using System;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public class BannerModule : ModuleBase
	{
		protected System.Web.UI.WebControls.Image BannerImage;
		protected System.Web.UI.WebControls.Image LogoutImage;
		protected System.Web.UI.HtmlControls.HtmlAnchor LogoutLink;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Image URLs start from the application root, so the banner resolves them correctly
			// from pages at any folder depth.
			string pathPrefix=this.PathPrefix;
			BannerImage.ImageUrl =pathPrefix+"/images/bannerlogo.gif";
			LogoutImage.ImageUrl =pathPrefix+"/images/bannerlogout.gif";
		}

		/// <summary>
		/// SignOut removes the forms authentication cookie. The redirect then sends the browser to
		/// the root Default.aspx.
		/// </summary>
		public void Logout_Click(Object sender, EventArgs e) 
		{
			// Sign out
			//register 'no pwd' identity and remove the default authentication cookie
			FormsAuthentication.SignOut();
			// Redirect back to the app root page
			Response.Redirect(this.PathPrefix+"/Default.aspx");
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
    }
}
