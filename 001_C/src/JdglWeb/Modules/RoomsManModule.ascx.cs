/*
 * Lists rooms with their category name and price in a paged DataGrid, finds one room by number,
 * and deletes rooms. Show_RoomsList is the shared rebinding routine. First load, paging, deletes
 * and the show-all button all end by calling it, while search_Click binds a one-room result
 * instead.
 */
namespace JdglWeb.Modules {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;
	using System.Data.OleDb;
	
	
	public class RoomsManModule : ModuleBase {
	
		protected System.Web.UI.WebControls.Button search;
		protected System.Web.UI.WebControls.DataGrid dg_RoomsList;
		protected System.Web.UI.WebControls.TextBox RoomIdTextBox;
		protected System.Web.UI.WebControls.Button ShowAll;
	
		private void Page_Load(object sender, System.EventArgs e) {
			if (!IsPostBack)
			{
			//设置初始显示
				Show_RoomsList();
			}
	
		}
		/// <summary>
		/// Joins each room to its category on RCategoryId, so a room whose category id has no match
		/// in RoomCategory is left out of the list.
		/// </summary>
		protected void Show_RoomsList()
		{
			//读取相应的配置文件,从web.confif中得到数据库的连接串
			string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
			//建立Connection连接
			OleDbConnection objConn=new OleDbConnection(strCon);
			//SQL语句
			string strSql="select r.RoomId, c.Name, c.Price, r.RPosition from "+ 
				" RoomsInfo r, RoomCategory c where "
				+"  c.RCategoryId=r.RCategoryId";
			//建立Command对象
			OleDbCommand objCommand=new OleDbCommand(strSql,objConn);
			//建立DataAdapet
			OleDbDataAdapter da=new OleDbDataAdapter();
			da.SelectCommand=objCommand;
			//建立并填充DataSet
			DataSet ds=new DataSet();
			// Fill opens the closed connection itself and closes it again afterwards, so no
			// explicit Open is needed.
			da.Fill(ds);
			//设置DataGrid的数据绑定
			dg_RoomsList.DataSource=ds;
			//DataGrid的数据绑定
			dg_RoomsList.DataBind();
			objConn.Close();
		}
	
	 
		/// <summary>
		/// Takes the room number from the first cell of the clicked row, which holds RoomId because
		/// it is the first selected column. It removes that room from RoomsInfo and then from
		/// RoomStatus, and rebinds the grid.
		/// </summary>
		protected void DataGrid_Delete(object sender, DataGridCommandEventArgs E)
		{
			string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection objConn=new OleDbConnection(strCon);
			objConn.Open();
			string strSql="delete from RoomsInfo where RoomId = @RoomId";
			string strSql2="delete from RoomStatus where RoomId = @RoomId";
			OleDbCommand objCommand=new OleDbCommand(strSql,objConn);
			OleDbCommand objCommand2=new OleDbCommand(strSql2,objConn);
			objCommand.Parameters.Add("@RoomId",SqlDbType.Int);
			objCommand2.Parameters.Add("@RoomId",SqlDbType.Int);
			// Cell text that is not an integer makes int.Parse throw before either delete runs.
			objCommand.Parameters["@RoomId"].Value=int.Parse(E.Item.Cells[0].Text.ToString());
			objCommand2.Parameters["@RoomId"].Value=int.Parse(E.Item.Cells[0].Text.ToString());
			objCommand.ExecuteNonQuery();
			objCommand2.ExecuteNonQuery();
			objConn.Close();
			// Clears any row left in edit mode before the grid is rebound.
			dg_RoomsList.EditItemIndex=-1;
			Show_RoomsList();
		}
	
		protected void DataGrid_Page(object sender, DataGridPageChangedEventArgs E)
		{
			// The DataGrid does not re-page by itself, so the new index must be set and the data
			// bound again. Paging always rebinds the full list, so changing page after a search
			// shows all rooms again.
			dg_RoomsList.CurrentPageIndex=E.NewPageIndex;
			Show_RoomsList();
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
			this.search.Click += new System.EventHandler(this.search_Click);
			this.ShowAll.Click += new System.EventHandler(this.ShowAll_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		 

		private void search_Click(object sender, System.EventArgs e) {
			//读取相应的配置文件,从web.confif中得到数据库的连接串
			string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
			//建立Connection连接
			OleDbConnection objConn=new OleDbConnection(strCon);
			//SQL语句
			string strSql="select  r.RoomId,c.Name, c.Price, r.RPosition,r.Description from "+ 
				" RoomsInfo r, RoomCategory c where "
				+"  c.RCategoryId=r.RCategoryId"+" AND r.RoomId=@RoomId";
			//建立Command对象
			OleDbCommand objCommand=new OleDbCommand(strSql,objConn);
			//建立DataAdapet
			OleDbDataAdapter da=new OleDbDataAdapter();
			da.SelectCommand=objCommand;
			//使用带参数的命令
			da.SelectCommand.Parameters.Add("@RoomId",SqlDbType.Int);
            // Matches RoomId exactly. Unlike the full list, this result also carries the
            // Description column.
            da.SelectCommand.Parameters["@RoomId"].Value=RoomIdTextBox.Text.Trim();
			//建立并填充DataSet
			DataSet ds=new DataSet();
			da.Fill(ds);
			//设置DataGrid的数据绑定
			dg_RoomsList.DataSource=ds;
			//DataGrid的数据绑定
			dg_RoomsList.DataBind();
			objConn.Close();
		}

		private void ShowAll_Click(object sender, System.EventArgs e) {
			Show_RoomsList();
		}
}
}
