/*
 * Shows one work log row for editing and writes the edited values back. On the first request
 * Page_Load takes LogId from the query string, keeps it in LogIdLabel and fills the six text boxes
 * from the matching WorkLogs row. Postbacks skip that load, so the user's edits are not
 * overwritten. Edit_Click then sends the box values and the kept LogId in an update and reports
 * the outcome in ShowMsg.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Data.OleDb;
using System.Configuration;

namespace KhfwWeb.Modules
{
	/// <summary>
	///		Summary description for WlDetailsModule.
	/// </summary>
	public class WlDetailsModule : System.Web.UI.UserControl
	{
	
		protected System.Web.UI.WebControls.Label CreateLabel;
		
		protected System.Web.UI.WebControls.TextBox RmethodTextbox;
		
		protected System.Web.UI.WebControls.LinkButton Edit;
		
		protected System.Web.UI.WebControls.TextBox StartDateTextBox;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		
		protected System.Web.UI.WebControls.TextBox EndDateTextbox;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		
		protected System.Web.UI.WebControls.TextBox RwayTextBox;
		
		protected System.Web.UI.WebControls.TextBox RplaceTextbox;
		
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		
		protected System.Web.UI.WebControls.TextBox RLostTextBox;
		
		protected System.Web.UI.WebControls.Label ShowMsg;
		
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		
		/// <summary>
		/// Holds the log id between requests: its text, set on the first load, is carried in view
		/// state, and Edit_Click reads it back as the update key.
		/// </summary>
		protected System.Web.UI.WebControls.Label LogIdLabel;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				// The page needs a LogId in the query string; without one the ToString call throws
				// before any query runs.
				LogIdLabel.Text=Request.QueryString["LogId"].ToString();
				string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection oleDbCon=new OleDbConnection(strCon);
				// The connection is opened here and closed at the end of this block, after the
				// reader has been closed.
				oleDbCon.Open();
				string sqlStmt="select * from WorkLogs where Logid=@LogId";
				OleDbCommand cmd=new OleDbCommand(sqlStmt,oleDbCon);
				cmd.Parameters.AddWithValue("@LogId",LogIdLabel.Text);
				OleDbDataReader dataReader=cmd.ExecuteReader();
				// At most one row is read; if no log matches, the boxes stay empty.
				if(dataReader.Read())
				{
					StartDateTextBox.Text=dataReader["StartDate"].ToString();
					EndDateTextbox.Text=dataReader["EndDate"].ToString();
					RwayTextBox.Text=dataReader["Rway"].ToString();
					RplaceTextbox.Text=dataReader["Rplace"].ToString();
					RmethodTextbox.Text=dataReader["Rmethod"].ToString();
					RLostTextBox.Text=dataReader["Rlost"].ToString();
				}
				dataReader.Close();
				oleDbCon.Close();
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
			this.Edit.Click += new System.EventHandler(this.Edit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		/// <summary>
	    /// 修改新的工作记录
	    /// </summary>
		private void Edit_Click(object sender, System.EventArgs e)
		{
			// When any validator on the page fails, nothing is written.
			if(Page.IsValid == true)
			{
				string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
				System.Data.OleDb.OleDbConnection oleDbCon=new System.Data.OleDb.OleDbConnection(strCon);
				oleDbCon.Open();
				string sqlText="update WorkLogs set StartDate=@StartDate,EndDate=@EndDate,Rway=@Rway,Rplace=@Rplace,Rmethod=@Rmethod,Rlost= @Rlost where LogId=@LogId";
				System.Data.OleDb.OleDbCommand oleDbCommand=new System.Data.OleDb.OleDbCommand(sqlText,oleDbCon);
				// OleDbCommand binds parameters by position, so these Add calls must stay in the
				// same order as the placeholders in the update text, with @LogId last.
				oleDbCommand.Parameters.Add("@StartDate",System.Data.SqlDbType.DateTime);
				oleDbCommand.Parameters.Add("@EndDate",System.Data.SqlDbType.DateTime);
				oleDbCommand.Parameters.Add("@Rway",System.Data.SqlDbType.NVarChar);
				oleDbCommand.Parameters.Add("@Rplace",System.Data.SqlDbType.NVarChar);
				oleDbCommand.Parameters.Add("@Rmethod",System.Data.SqlDbType.NVarChar);
				oleDbCommand.Parameters.Add("@Rlost",System.Data.SqlDbType.NVarChar);
				oleDbCommand.Parameters.Add("@LogId",System.Data.SqlDbType.Int);
			
				// Dates go through as typed text for the provider to convert; the four other
				// fields are trimmed first.
				oleDbCommand.Parameters["@StartDate"].Value=StartDateTextBox.Text; 
				oleDbCommand.Parameters["@EndDate"].Value=EndDateTextbox.Text;
				oleDbCommand.Parameters["@Rway"].Value=RwayTextBox.Text.Trim();
				oleDbCommand.Parameters["@Rplace"].Value=RplaceTextbox.Text.Trim();
				oleDbCommand.Parameters["@Rmethod"].Value=RmethodTextbox.Text.Trim();
				oleDbCommand.Parameters["@Rlost"].Value=RLostTextBox.Text.Trim();
				oleDbCommand.Parameters["@LogId"].Value=LogIdLabel.Text;

				// Success shows a green message; an OleDbException is caught and its message is
				// shown in red, and the connection is closed after either path.
				try 
				{
					oleDbCommand.ExecuteNonQuery(); 
					ShowMsg.Text="新工作记录提交成功"; 
					ShowMsg.Style["color"]="green";
				} 
				catch(System.Data.OleDb.OleDbException psException) 
				{
					ShowMsg.Text = "提交未成功，请稍后再试。原因："+psException.Message; 
					ShowMsg.Style["color"]="red";
				} 
				oleDbCon.Close();
			}
		}
		


	}
}
