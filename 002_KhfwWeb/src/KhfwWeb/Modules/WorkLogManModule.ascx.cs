/*
 * Lists dispatched records of one status, each with its work logs nested inside. Page_Load reads
 * RStatus and RecordId from the query string into fields, sets the title and RDetailsLink, then
 * calls Show_WorkLogList. That method binds the record rows to the DataList and, item by item,
 * labels the level, shows action links for status 2 and binds a Repeater with that record's
 * WorkLogs rows. The fields are not kept across requests, so the list is only built on the first
 * request.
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
	///		Summary description for WorkLogManModule.
	/// </summary>
	public class WorkLogManModule : ModuleBase
	{
		
		protected System.Web.UI.WebControls.Label TitleLabel;
		
		protected System.Web.UI.WebControls.TextBox ClientNameTextBox;
		
		protected System.Web.UI.WebControls.Button search;
		
		protected System.Web.UI.WebControls.DataList dl_DispatchList;
		
		protected System.Web.UI.WebControls.Button ShowAll;
			
		protected string RDetailsLink;

		/// <summary>
		/// Both are set from the query string on the first request only and are null on postbacks.
		/// </summary>
		protected string status;
		protected string recordId;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				status=Request.QueryString["RStatus"].ToString(); 
				recordId=Request.QueryString["RecordId"].ToString(); 
				// Only status "2" and "3" set the title and link; any other value leaves them
				// unset, but the list is still queried.
				if (status=="2")
				{
					TitleLabel.Text="待解决问题的工作记录";	
					RDetailsLink=this.PathPrefix+"/WorkLogMan.aspx?RStatus=2&RecordId=0";
				}
				else if (status=="3")
				{
					TitleLabel.Text="已解决问题的工作记录";
					// With recordId "15" this gives RStatus=3&RecordId=15; with "0" the first
					// branch gives RecordId=0, the same text the second branch would build.
					if (recordId=="0")
						RDetailsLink=this.PathPrefix+"/WorkLogMan.aspx?RStatus=3&RecordId=0";
				    else
					RDetailsLink=this.PathPrefix+"/WorkLogMan.aspx?RStatus=3&RecordId="+recordId+"";
				}

				Show_WorkLogList();
			}
		}


		/// <summary>
		/// 显示工作记录列表
		/// </summary>
		protected void Show_WorkLogList()
		{
			string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection oleDbCon=new OleDbConnection(strCon);
			oleDbCon.Open();        
			OleDbDataAdapter da=null;
			// "0" means no record filter: every record in the status joined with its dispatch row;
			// otherwise only the given record.
			if(recordId=="0")
			{
				string sqlStmt="select r.RecordId,r.RDetails,r.RLevel,d.Opinion,d.Engineer,d.DealWithDate" +
					" from Records r,ReDispatch d " +
					" where d.RecordId=r.RecordId and r.RStatus=@RStatus"; 
				da = new OleDbDataAdapter(sqlStmt, oleDbCon);
				da.SelectCommand.Parameters.Add("@RStatus",System.Data.SqlDbType.Int);
                da.SelectCommand.Parameters["@RStatus"].Value = status;
			}
			else
			{
				string sqlStmt="select r.RecordId,r.RDetails,r.RLevel,d.Opinion,d.Engineer,d.DealWithDate" +
					" from Records r,ReDispatch d" +
					" where d.RecordId=r.RecordId and r.RStatus=@RStatus  and r.RecordId=@RecordId"; 
				da = new OleDbDataAdapter(sqlStmt, oleDbCon);
				da.SelectCommand.Parameters.Add("@RStatus",System.Data.SqlDbType.Int);
				da.SelectCommand.Parameters["@RStatus"].Value = status;
				da.SelectCommand.Parameters.Add("@RecordId",System.Data.SqlDbType.Int);
				da.SelectCommand.Parameters["@RecordId"].Value = recordId;
			}
			DataSet ds = new DataSet();
			da.Fill(ds,"table");
			dl_DispatchList.DataSource=ds;
			dl_DispatchList.DataBind();

			// Item i is paired with row i of the data set, which holds while the DataList shows
			// every row in source order.
			for(int i=0;i<dl_DispatchList.Items.Count;i++)
			{
				DataRow dr=ds.Tables[0].Rows[i];
				// Levels 1 to 3 get a label text; any other value leaves the template's label as
				// it is.
				if(dr["RLevel"].ToString()=="1")
					((Label)(dl_DispatchList.Items[i].FindControl("LevelLabel"))).Text="级别一";
				else if (dr["RLevel"].ToString()=="2")
					((Label)(dl_DispatchList.Items[i].FindControl("LevelLabel"))).Text="级别二";
				else if (dr["RLevel"].ToString()=="3")
					((Label)(dl_DispatchList.Items[i].FindControl("LevelLabel"))).Text="级别三";
				if (status=="2")
				{
					((HyperLink)(dl_DispatchList.Items[i].FindControl("NewLogLink"))).Visible=true; 
					((HyperLink)(dl_DispatchList.Items[i].FindControl("Solvedlink"))).Visible=true; 
				}

				// One extra query runs per listed record, so three records mean four queries in
				// all; Fill opens the closed connection itself and closes it again.
				Repeater rpWorkLogList=(Repeater)(dl_DispatchList.Items[i].FindControl("rp_WorkLogList"));
				string strConn=ConfigurationSettings.AppSettings["ConnectionString"];
				string sqlStmtWorkLog="select LogId,StartDate,EndDate,Rmethod from WorkLogs where RecordId=@RecordId"; 
				System.Data.OleDb.OleDbConnection oleDbConWorkLog=new System.Data.OleDb.OleDbConnection(strConn);
				OleDbDataAdapter daWorkLog = new OleDbDataAdapter(sqlStmtWorkLog, oleDbConWorkLog);
				daWorkLog.SelectCommand.Parameters.Add("@RecordId",System.Data.SqlDbType.Int);
				daWorkLog.SelectCommand.Parameters["@RecordId"].Value = int.Parse(dr["RecordId"].ToString()) ;
				DataSet dsWorkLog = new DataSet();
				daWorkLog.Fill(dsWorkLog);
				rpWorkLogList.DataSource=dsWorkLog;
				rpWorkLogList.DataBind();
				oleDbConWorkLog.Close(); 
			}
			oleDbCon.Close(); 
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
