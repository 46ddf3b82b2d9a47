/*
 * User-management control for the Khfw site. It fills dg_UsersList from UsersInfo on first load,
 * on Show All, and after a delete or a page change. A search narrows the grid to one UserId. Each
 * handler opens its own OleDb connection from the ConnectionString app setting, and every path
 * ends in DataBind on the grid. Delete and paging change grid state (EditItemIndex,
 * CurrentPageIndex) before calling Show_UsersList, so the rebound grid reflects the change.
 */
namespace KhfwWeb.Modules {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;
	using System.Data.OleDb;
	
	
	public class UsersManModule : ModuleBase {
	
		protected System.Web.UI.WebControls.DataGrid dg_UsersList;
		protected System.Web.UI.WebControls.Button search;
		protected System.Web.UI.WebControls.TextBox UserIdTextBox;
		protected System.Web.UI.WebControls.Button ShowAll;
		protected System.Web.UI.WebControls.HyperLink AddUserLink;
	
		/// <summary>
		/// Page_Load is wired up in InitializeComponent. Only the first GET binds here; later
		/// requests rely on the handlers that call Show_UsersList.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {
			if(!IsPostBack)
			{
			Show_UsersList();
			}
		}

		protected void Show_UsersList()
		{
			//读取相应的配置文件,从web.confif中得到数据库的连接串
			string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
			//建立Connection连接
			OleDbConnection objConn=new OleDbConnection(strCon);
			//SQL语句
			string strSql="select UserId,Name,Telephone,Type from UsersInfo";
			//建立Command对象
			OleDbCommand objCommand=new OleDbCommand(strSql,objConn);
			//建立DataAdapet
			OleDbDataAdapter da=new OleDbDataAdapter();
			da.SelectCommand=objCommand;
			//建立并填充DataSet
			DataSet ds=new DataSet();
			da.Fill(ds);
			//设置DataGrid的数据绑定
			dg_UsersList.DataSource=ds;
			//DataGrid的数据绑定
			dg_UsersList.DataBind();
			objConn.Close();
		}
	
		protected void DataGrid_Delete(object sender, DataGridCommandEventArgs E)
		{
			string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection objConn=new OleDbConnection(strCon);
			objConn.Open();
			string strSql="delete from UsersInfo where UserId = @UserId";
			OleDbCommand objCommand=new OleDbCommand(strSql,objConn);
			objCommand.Parameters.Add("@UserId",SqlDbType.VarChar);
			// The key is read from the displayed text of the first cell of the clicked row.
			objCommand.Parameters["@UserId"].Value=E.Item.Cells[0].Text.ToString();
			objCommand.ExecuteNonQuery();
			objConn.Close();
			// Setting -1 leaves no row in edit mode before the grid is rebound.
			dg_UsersList.EditItemIndex=-1;
			Show_UsersList();
		}
	
		protected void DataGrid_Page(object sender, DataGridPageChangedEventArgs E)
		{
			// NewPageIndex must be set before rebinding, so the DataGrid shows that page of the
			// freshly filled set.
			dg_UsersList.CurrentPageIndex=E.NewPageIndex;
			Show_UsersList();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.search.Click += new System.EventHandler(this.btn_search_Click);
			this.ShowAll.Click += new System.EventHandler(this.ShowAll_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		 

		private void ShowAll_Click(object sender, System.EventArgs e) {
			// Rebinds the unfiltered list, undoing a previous search.
			Show_UsersList();
		}

		private void btn_search_Click(object sender, System.EventArgs e) {
			//读取相应的配置文件,从web.confif中得到数据库的连接串
			string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
			//建立Connection连接
			OleDbConnection objConn=new OleDbConnection(strCon);
			//SQL语句
			string strSql="select UserId,Name,Telephone,Type from UsersInfo where UserId = @UserId";
			//建立Command对象
			OleDbCommand objCommand=new OleDbCommand(strSql,objConn);
			//建立DataAdapet
			OleDbDataAdapter da=new OleDbDataAdapter();
			da.SelectCommand=objCommand;
			//使用带参数的命令
			da.SelectCommand.Parameters.Add("@UserId",SqlDbType.VarChar);
			// The typed ID is trimmed. An empty box still queries UserId = '' and does not give
			// the full list; ShowAll does that.
			da.SelectCommand.Parameters["@UserId"].Value=UserIdTextBox.Text.Trim();
			//建立并填充DataSet
			DataSet ds=new DataSet();
			da.Fill(ds);
			//设置DataGrid的数据绑定
			dg_UsersList.DataSource=ds;
			//DataGrid的数据绑定
			dg_UsersList.DataBind();
			objConn.Close();
		}
}
}
