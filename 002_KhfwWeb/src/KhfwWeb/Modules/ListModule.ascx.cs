/*
 * Builds the side menu's link targets from the signed-in user's type. Each load sets the divider
 * image. For an authenticated user of type 1, every link points at its own page; type 2 gets the
 * same set, except that the three dispatch lists and user management go to NoQualified.aspx.
 */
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

    /// <summary>
    ///		Summary description for ListModule.
    /// </summary>
    public class ListModule : ModuleBase
	{//变量声明
		protected System.Web.UI.WebControls.Image LineImage;
		
		/// <summary>
		/// These stay null when the user is not authenticated or has a type other than 1 or 2.
		/// </summary>
		protected string RecordsManLink;
		protected string NoDispatchLink;
		protected string DispatchedLink;
		protected string SolvedLink;
	
		protected string NeedSolvedLink ;
        protected string AllSolvedLink ;

		protected string ResearchManLink ;
		protected string UsersManLink;
		protected string ChangePwdLink;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			LineImage.ImageUrl =PathPrefix+"/images/line.gif";
			if (HttpContext.Current.User.Identity.IsAuthenticated) //如果用户已经验证成功则做以下操作
			{//获得用户名和用户类型
				string userName = HttpContext.Current.User.Identity.Name;
				if(UserType=="1")//判断为系统管理员
				{	//为Hyperlink变量赋值，该变量用于点击进入相关的操作页面
					RecordsManLink=PathPrefix+"/RecordsMan.aspx";
					// RStatus 1, 2 and 3 are the three lists that DispatchManModule titles as
					// pending, assigned and solved.
					NoDispatchLink =PathPrefix+"/ReDispatchMan.aspx?RStatus=1";
					DispatchedLink=PathPrefix+"/ReDispatchMan.aspx?RStatus=2";
					SolvedLink =PathPrefix+"/ReDispatchMan.aspx?RStatus=3";
					// Both user types reach the work log pages with RecordId=0; RStatus 2 and 3
					// use the same assigned and solved codes as the dispatch lists.
					NeedSolvedLink =PathPrefix+"/WorkLogMan.aspx?RStatus=2&RecordId=0";
					AllSolvedLink =PathPrefix+"/WorkLogMan.aspx?RStatus=3&RecordId=0";
					ResearchManLink =PathPrefix+"/ResearchMan.aspx";
					UsersManLink=PathPrefix+"/UsersMan.aspx";
					ChangePwdLink=PathPrefix+"/PwdModify.aspx?UserName="+userName;
				}
				else if(UserType=="2")//判断为普通用户
				{
					RecordsManLink=PathPrefix+"/RecordsMan.aspx";
					NoDispatchLink =PathPrefix+"/NoQualified.aspx";
					DispatchedLink=PathPrefix+"/NoQualified.aspx";
					SolvedLink =PathPrefix+"/NoQualified.aspx";
					NeedSolvedLink =PathPrefix+"/WorkLogMan.aspx?RStatus=2&RecordId=0";
					AllSolvedLink =PathPrefix+"/WorkLogMan.aspx?RStatus=3&RecordId=0";
					ResearchManLink =PathPrefix+"/ResearchMan.aspx";
					UsersManLink=PathPrefix+"/NoQualified.aspx";
					ChangePwdLink =PathPrefix+"/PwdModify.aspx?UserName="+userName;
				
				}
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
    }
}
