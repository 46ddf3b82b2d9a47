/*
 * Lists rows of Records in a DataList and turns the status and level codes into display text.
 * Page_Load fills the list with every record, on the first request only. search_Click refills it
 * with records whose ClientName exactly equals the trimmed search text, and ShowAll_Click restores
 * the full list. Both fill paths rely on the DataList creating one item per DataSet row, in the
 * same order, so that item i can be labelled from row i.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;

namespace KhfwWeb.Modules
{
	/// <summary>
	/// RecordsMan 的摘要说明。
	/// </summary>
	public class RecordsManModule : ModuleBase
	{

        protected System.Web.UI.WebControls.TextBox ClientNameTextBox;
        protected System.Web.UI.WebControls.Button search;
        protected System.Web.UI.WebControls.Button ShowAll;
        protected System.Web.UI.WebControls.DataList dl_RecordsList;


    private void Page_Load(object sender, System.EventArgs e)
		{
			// On postbacks the DataList is restored from view state, so it keeps showing whichever
			// list the last button produced.
			if (!IsPostBack)
			{
				Show_RecordsList();
			}
		}
		#region 显示客户记录
		protected void Show_RecordsList()
		{
			string connectionStr=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection myConnection=new OleDbConnection(connectionStr);
			string strSql="select RecordId ,RLevel,RStatus,ClientName,CreateDate,RDetails,RLevel from Records";

			OleDbDataAdapter myAdapter=new OleDbDataAdapter(strSql,myConnection);
			DataSet myDataSet=new DataSet();
			// Fill opens the connection itself when it is closed and closes it again afterwards,
			// which is why there is no explicit Open.
			myAdapter.Fill(myDataSet);
			dl_RecordsList.DataSource=myDataSet;
			dl_RecordsList.DataBind();
			// Codes other than "1", "2" and "3", including an empty value, leave StatusLabel or
			// LevelLabel with its template text. Each lookup assumes the item template contains a
			// Label with that ID.
			for (int i=0; i<dl_RecordsList.Items.Count; i++)
			{
				DataRow row = myDataSet.Tables[0].Rows[i];
				// Status codes are 1 for waiting to be assigned, 2 for assigned and 3 for solved,
				// the last being the value RecordSolvedModule writes. The same mapping is repeated
				// in search_Click, so both places must change together.
				if (row["RStatus"].ToString() == "1" ) 
					((Label)dl_RecordsList.Items[i].FindControl("StatusLabel")).Text = "待分配";
				else if (row["RStatus"].ToString() == "2" ) 
					((Label)dl_RecordsList.Items[i].FindControl("StatusLabel")).Text = "已分配";	
				else if (row["RStatus"].ToString() == "3" ) 
					((Label)dl_RecordsList.Items[i].FindControl("StatusLabel")).Text = "已解决";	
				if (row["RLevel"].ToString() == "1" ) 
					((Label)dl_RecordsList.Items[i].FindControl("LevelLabel")).Text = "级别一";
				else if (row["RLevel"].ToString() == "2" ) 
					((Label)dl_RecordsList.Items[i].FindControl("LevelLabel")).Text = "级别二";
				else if (row["RLevel"].ToString() == "3" ) 
					((Label)dl_RecordsList.Items[i].FindControl("LevelLabel")).Text = "级别三";
			}
			myConnection.Close();
		}
		#endregion

		#region Web 窗体设计器生成的代码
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
			this.search.Click += new System.EventHandler(this.search_Click);
			this.ShowAll.Click += new System.EventHandler(this.ShowAll_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 查找
		/// <summary>
		/// An empty search box matches only records whose ClientName is empty, not all records;
		/// there is no partial matching.
		/// </summary>
		private void search_Click(object sender, System.EventArgs e)
		{
			string connectionStr=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection myConnection=new OleDbConnection(connectionStr);
			string strSql="select RecordId,RDetails,RLevel,RStatus,ClientName,"+
				"CreateDate,FinishDate " +
				" from  Records  where ClientName=@ClientName";

			OleDbDataAdapter myAdapter=new OleDbDataAdapter(strSql,myConnection);

			myAdapter.SelectCommand.Parameters.Add("@ClientName",SqlDbType.NVarChar);
			myAdapter.SelectCommand.Parameters["@ClientName"].Value =ClientNameTextBox.Text.Trim();

			DataSet myDataSet=new DataSet();
			myAdapter.Fill(myDataSet);
			dl_RecordsList.DataSource=myDataSet;
			dl_RecordsList.DataBind();
			// This uses the same code-to-text mapping as Show_RecordsList, with row i feeding item
			// i of the freshly bound list.
			for (int i=0; i<dl_RecordsList.Items.Count; i++)
			{
				DataRow row = myDataSet.Tables[0].Rows[i];
				if (row["RStatus"].ToString() == "1" ) 
					((Label)dl_RecordsList.Items[i].FindControl("StatusLabel")).Text = "待分配";
				else if (row["RStatus"].ToString() == "2" ) 
					((Label)dl_RecordsList.Items[i].FindControl("StatusLabel")).Text = "已分配";	
				else if (row["RStatus"].ToString() == "3" ) 
					((Label)dl_RecordsList.Items[i].FindControl("StatusLabel")).Text = "已解决";	
				if (row["RLevel"].ToString() == "1" ) 
					((Label)dl_RecordsList.Items[i].FindControl("LevelLabel")).Text = "级别一";
				else if (row["RLevel"].ToString() == "2" ) 
					((Label)dl_RecordsList.Items[i].FindControl("LevelLabel")).Text = "级别二";
				else if (row["RLevel"].ToString() == "3" ) 
					((Label)dl_RecordsList.Items[i].FindControl("LevelLabel")).Text = "级别三";
			}
			myConnection.Close();
		}
		#endregion

		#region 浏览所有客户记录
		/// <summary>
		/// Reruns the same unfiltered query as the first load, which replaces any search result.
		/// </summary>
		private void ShowAll_Click(object sender, System.EventArgs e)
		{
			Show_RecordsList();
		}
		#endregion
	}
}
