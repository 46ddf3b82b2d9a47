/*
 * Shows booking history joined to rooms and categories, and totals revenue for a date range and an
 * optional room category. Page_Load fills the category list and shows the unfiltered history.
 * Calculate_Click applies the filters, binds the grid and sums TotalPrice into TurnOverLabel.
 * ViewState["Calculated"] records whether a filtered view is active: Calculate_Click sets it,
 * ShowAll_Click clears it, and DataGrid_Page reads it to pick which query to rerun.
 */
namespace JdglWeb.Modules {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;
	using System.Data.OleDb;
	
	
	public class TurnOverStatModule : ModuleBase {
	
		protected System.Web.UI.WebControls.DropDownList YearFromList;
		protected System.Web.UI.WebControls.DropDownList MouthFromList;
		protected System.Web.UI.WebControls.DropDownList DayFromList;
		protected System.Web.UI.WebControls.DropDownList YearToList;
		protected System.Web.UI.WebControls.DropDownList MouthToList;
		protected System.Web.UI.WebControls.DropDownList DayToList;
		protected System.Web.UI.WebControls.Button ShowAll;
		protected System.Web.UI.WebControls.Label TurnOverLabel;
		protected System.Web.UI.WebControls.DataGrid dg_TurnOverList;
		protected System.Web.UI.WebControls.Button Calculate;
		protected System.Web.UI.WebControls.DropDownList RCategoryNameList;
	
		private void Page_Load(object sender, System.EventArgs e) {
			if (!IsPostBack)
			{
				//读取相应的配置文件,从web.confif中得到数据库的连接串
				string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
				//建立Connection连接
				OleDbConnection objConn=new OleDbConnection(strCon);
				//开启连接
				objConn.Open();
				//SQL语句
				string strSql="select RCategoryId,Name from RoomCategory ";
				//建立Command对象
				OleDbCommand objCommand=new OleDbCommand(strSql,objConn);
				OleDbDataReader objReader=objCommand.ExecuteReader();
				// Each category becomes a list item that shows its Name and carries its
				// RCategoryId as the value. The items are appended after any the list already
				// holds.
				while(objReader.Read())
				{
					ListItem lt=new ListItem(objReader["Name"].ToString(),objReader["RCategoryId"].ToString());
					RCategoryNameList.Items.Add(lt);
				}
				objReader.Close();
				objConn.Close();
				//设置初始显示
				Show_TurnOverList();
			}
	
		}
		/// <summary>
		/// Binds the unfiltered view. Unlike Calculate_Click, it leaves TurnOverLabel unchanged.
		/// </summary>
		protected void Show_TurnOverList()
		{
			//读取相应的配置文件,从web.confif中得到数据库的连接串
			string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
			//建立Connection连接
			OleDbConnection objConn=new OleDbConnection(strCon);
			//SQL语句
			string strSql="select h.BeginTime,h.EndTime,h.RoomId,c.Name,h.CName,h.CIdentityId,h.CPhone,h.TotalPrice from History h,RoomsInfo r,RoomCategory c where r.RoomId=h.RoomId and r.RCategoryId=c.RCategoryId";
			//建立DataAdapet
			OleDbDataAdapter da=new OleDbDataAdapter(strSql,objConn);
			//建立并填充DataSet
			DataSet ds=new DataSet();
			// Fill opens and closes the connection itself.
			da.Fill(ds);
			//设置DataGrid的数据绑定
			dg_TurnOverList.DataSource=ds;
			//DataGrid的数据绑定
			dg_TurnOverList.DataBind();
			objConn.Close();
		}
	
		protected void DataGrid_Page(object sender, DataGridPageChangedEventArgs E)
		{
			dg_TurnOverList.CurrentPageIndex=E.NewPageIndex;
			// Null means no filter is active, so the plain list is rebound. Otherwise the
			// calculation is rerun with the grid as sender, which keeps the new page index.
			if(ViewState["Calculated"]==null)
				Show_TurnOverList();
			else //统计过：翻页时仍按统计的条件显示
				Calculate_Click(sender,E);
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
			this.Calculate.Click += new System.EventHandler(this.Calculate_Click);
			this.ShowAll.Click += new System.EventHandler(this.ShowAll_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Calculate_Click(object sender, System.EventArgs e) {
			// Only a click on the Calculate button resets to the first page. When DataGrid_Page
			// calls in, sender is the grid, so the chosen page is kept.
			if(sender==Calculate) //重新统计时从第一页显示
				dg_TurnOverList.CurrentPageIndex=0;
			ViewState["Calculated"]=true;
			//读取相应的配置文件,从web.confif中得到数据库的连接串
			string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
			//建立Connection连接
			OleDbConnection objConn=new OleDbConnection(strCon);
			//SQL语句
			string strSql="select h.BeginTime,h.EndTime,h.RoomId,c.Name,h.CName,h.CIdentityId,h.CPhone,h.TotalPrice from History h,RoomsInfo r,RoomCategory c where r.RoomId=h.RoomId and r.RCategoryId=c.RCategoryId";
            // Joins the selected year, month and day values with hyphens, in that order.
            string datefrom=YearFromList.SelectedItem.Value.ToString()+"-"+MouthFromList.SelectedItem.Value.ToString()+"-"+DayFromList.SelectedItem.Value.ToString();
            // Appending 23:59:59 makes the BETWEEN bound include bookings that begin at any time
            // on the end day. Without it the bound would be midnight at the start of that day.
            string dateto=YearToList.SelectedItem.Value.ToString()+"-"+MouthToList.SelectedItem.Value.ToString()+"-"+DayToList.SelectedItem.Value.ToString()+" 23:59:59"; //截止日当天都算在内

			// Filters on BeginTime only, so a stay is counted by the day it began.
			strSql+=" and h.BeginTime between @datefrom and @dateto";
			// Index 0 means no category filter; any other selection adds a condition on its
			// RCategoryId value.
			if(RCategoryNameList.SelectedIndex!=0)
				strSql+=" and c.RCategoryId="+RCategoryNameList.SelectedValue;
			//建立Command对象
			OleDbCommand objCommand=new OleDbCommand(strSql,objConn);
			//建立DataAdapet
			OleDbDataAdapter da=new OleDbDataAdapter();
			da.SelectCommand=objCommand;
			//使用带参数的命令
			da.SelectCommand.Parameters.Add("@datefrom",SqlDbType.DateTime);
			da.SelectCommand.Parameters.Add("@dateto",SqlDbType.DateTime);
			// OleDb binds by position: @datefrom, then @dateto, matching their order in the
			// BETWEEN clause.
			da.SelectCommand.Parameters["@datefrom"].Value=datefrom;
			da.SelectCommand.Parameters["@dateto"].Value=dateto;
			//建立并填充DataSet
			DataSet ds=new DataSet();
			da.Fill(ds);
			//设置DataGrid的数据绑定
			dg_TurnOverList.DataSource=ds;
			//DataGrid的数据绑定
			dg_TurnOverList.DataBind();
			//统计总额
			double total=0;//储存总额
			for(int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				DataRow objRow =ds.Tables[0].Rows[i];
				total=total+Convert.ToDouble(objRow["TotalPrice"].ToString());
				}
			// When no row matches, the loop never runs and the label shows 0.
			TurnOverLabel.Text=total.ToString();
			objConn.Close();
		}
		private void ShowAll_Click(object sender, System.EventArgs e) {
			// Clearing the flag makes later page changes rebind the unfiltered list.
			ViewState["Calculated"]=null;
			Show_TurnOverList();
		}
}
}
