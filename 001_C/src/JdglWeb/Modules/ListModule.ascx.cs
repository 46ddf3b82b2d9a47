/*
 * Fills the side menu's link fields according to the signed-in user's type. Type "1" gets every
 * management page; type "2" gets the customer and room-business pages, with the rest pointed at
 * NoQualified.aspx.
 */
namespace JdglWeb.Modules{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	public class ListModule : ModuleBase{
		protected System.Web.UI.WebControls.Image LineImage;

		protected string UsersManLink;
		protected string CustomersManLink;
		protected string RoomCategoryManLink;
		protected string RoomManLink;
		protected string RoomBussinessManLink;
		protected string TurnoverStatLink;
		protected string ChangePwdLink;
		
		private void Page_Load(object sender, System.EventArgs e){
			// The separator image is set on every load, before the sign-in check, so it appears
			// for anonymous users too.
			LineImage.ImageUrl = this.PathPrefix + "/images/line.gif";
			
			// For anonymous users, or for any type other than "1" and "2", the link fields stay
			// null.
			if (HttpContext.Current.User.Identity.IsAuthenticated)
			{
				string txt = HttpContext.Current.User.Identity.Name;
				if (this.UserType == "1")
				{
					UsersManLink = this.PathPrefix + "/UsersMan.aspx";
					RoomCategoryManLink = this.PathPrefix + "/RCategoryMan.aspx";
					RoomManLink = this.PathPrefix + "/RoomsMan.aspx";
					CustomersManLink = this.PathPrefix + "/CustomersMan.aspx";
					RoomBussinessManLink = this.PathPrefix + "/RBussinessMan.aspx";
					TurnoverStatLink = this.PathPrefix + "/TurnoverStat.aspx";
					// The password page receives the identity name as its UserName query value,
					// which PwdModifyModule reads to know whose password to change.
					ChangePwdLink = this.PathPrefix + "/PwdModify.aspx?UserName=" + txt;
				}
				else if(this.UserType=="2")
				{
					UsersManLink = this.PathPrefix + "/NoQualified.aspx";
					RoomCategoryManLink = this.PathPrefix + "/NoQualified.aspx";
					RoomManLink = this.PathPrefix + "/NoQualified.aspx";
					CustomersManLink = this.PathPrefix + "/CustomersMan.aspx";
					RoomBussinessManLink = this.PathPrefix + "/RBussinessMan.aspx";
					TurnoverStatLink = this.PathPrefix + "/NoQualified.aspx";
					ChangePwdLink = this.PathPrefix + "/PwdModify.aspx?UserName=" + txt;
				}
			}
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
