/*
 * Lists room categories in a DataGrid and lets the user page through them, delete one, search by
 * exact name, or reload the whole list. Show_RCategoryList is the shared loader: the first
 * request, a page change, a deletion and the show-all button all end by calling it. The search
 * handler binds its own filtered result instead. No rows are cached in fields, so every rebind
 * queries RoomCategory again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.OleDb;


namespace JdglWeb.Modules
{
	/// <summary>
	/// RCategoryModule 的摘要说明。
	/// </summary>
	public class RCategoryModule : ModuleBase
	{
		protected System.Web.UI.WebControls.Button search;
		protected System.Web.UI.WebControls.TextBox RNameTextBox;
		protected System.Web.UI.WebControls.DataGrid dg_RCategoryList;
		protected System.Web.UI.WebControls.Button ShowAll;

		/// <summary>
		/// Only the first request loads the grid. On postbacks the grid rebuilds its rows from view
		/// state, and the handlers rebind whenever the data changes.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack )
				Show_RCategoryList();
		}
		/// <summary>
		/// Fills a DataSet with every category and binds it to the grid. The adapter's Fill opens
		/// the connection and closes it again, so no Open call is needed here.
		/// </summary>
		protected void Show_RCategoryList()
		{

			string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection thisConnection=new OleDbConnection(connectionString);

			string myCommandString=  "select RCategoryId,Name,BedNum,Price from RoomCategory";
			OleDbCommand myCommand = new OleDbCommand(myCommandString,thisConnection);
			OleDbDataAdapter myAdapter = new OleDbDataAdapter();
			myAdapter.SelectCommand = myCommand;

			DataSet myDataSet = new DataSet();
			myAdapter.Fill(myDataSet);
			
			dg_RCategoryList.DataSource = myDataSet; 
			dg_RCategoryList.DataBind();
			
			thisConnection.Close();

		}
		/// <summary>
		/// Deletes the row whose key is the text of the clicked item's first cell, so the grid's
		/// first column must show RCategoryId. Clearing EditItemIndex and reloading then shows the
		/// list without the removed row.
		/// </summary>
		protected void DataGrid_Delete(Object sender, DataGridCommandEventArgs E)
		{

			string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection thisConnection=new OleDbConnection(connectionString);

			thisConnection.Open();

			string myCommandString=  "delete from RoomCategory where RCategoryId = @RCategoryId";
			OleDbCommand myCommand = new OleDbCommand(myCommandString,thisConnection);

			myCommand.Parameters.Add( "@RCategoryId", System.Data.SqlDbType.VarChar);
			myCommand.Parameters["@RCategoryId"].Value = E.Item.Cells[0].Text.ToString();
			myCommand.ExecuteNonQuery();
			thisConnection.Close();

			
			dg_RCategoryList.EditItemIndex = -1;
			Show_RCategoryList();

		}

		/// <summary>
		/// The grid keeps no data source between requests, so after the new page index is set the
		/// full list is bound again. A filtered search result is therefore replaced by the
		/// unfiltered list when the page changes.
		/// </summary>
		protected void DataGrid_Page(Object sender,DataGridPageChangedEventArgs E)
		{
			dg_RCategoryList.CurrentPageIndex = E.NewPageIndex;
			Show_RCategoryList();
		}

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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.search.Click += new System.EventHandler(this.btn_search_Click);
			this.ShowAll.Click += new System.EventHandler(this.ShowAll_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Discards any search filter by binding the complete category list again.
		/// </summary>
		private void ShowAll_Click(object sender, System.EventArgs e)
		{
			Show_RCategoryList();
		}
		private void btn_search_Click(object sender, System.EventArgs e)
		{
			string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection thisConnection=new OleDbConnection(connectionString);

			// Matches the trimmed text exactly, so a partial name finds nothing and an empty box
			// matches only categories whose name is empty.
			string myCommandString=  "select RCategoryId,Name,BedNum,Price from RoomCategory where Name = @Name";
			OleDbCommand myCommand = new OleDbCommand(myCommandString,thisConnection);

			OleDbDataAdapter myAdapter = new OleDbDataAdapter();
			myAdapter.SelectCommand = myCommand;

			myAdapter.SelectCommand.Parameters.Add( "@Name", System.Data.SqlDbType.VarChar);
			myAdapter.SelectCommand.Parameters["@Name"].Value = RNameTextBox.Text.Trim();

			DataSet myDataSet = new DataSet();
			myAdapter.Fill(myDataSet);
			
			dg_RCategoryList.DataSource = myDataSet; 
			dg_RCategoryList.DataBind();
		
			thisConnection.Close();
		}

	}
}
