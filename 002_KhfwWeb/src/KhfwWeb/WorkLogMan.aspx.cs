using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Data.OleDb;

namespace KhfwWeb
{
	/// <summary>
	///		Summary description for WorkLogMan.
	/// </summary>
	public class WorkLogMan : PageBase
	{
		
		protected System.Web.UI.WebControls.HyperLink Return;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				// RecordId must be in the query string; if it is missing, the indexer returns null
				// and ToString throws.
				string recordId=Request.QueryString["RecordId"].ToString(); 
				// Only a RecordId other than "0" shows the Return link; view state keeps that
				// setting on postbacks.
				if (recordId!="0") 
					Return.Visible=true;
			}
		}


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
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
