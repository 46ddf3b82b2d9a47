/*
 * Lists customers with their room and check-in time by joining RoomOperation and CustomersInfo on
 * the identity number, and binds the result to a paged DataGrid. The first request shows every
 * row, and search_Click narrows the list by a check-in date range and, optionally, by name or
 * identity number. A ViewState flag records that a search is active, so DataGrid_Page re-runs the
 * same search on each page change. ShowAll_Click clears the flag and goes back to the full list.
 */
namespace JdglWeb.Modules{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;	
	using System.Data.OleDb;  
	
	public class CustomersManModule : ModuleBase{
		protected System.Web.UI.WebControls.Button search;
		protected System.Web.UI.WebControls.DataGrid dg_CustomersList;
		protected System.Web.UI.WebControls.DropDownList StatusList;
		protected System.Web.UI.WebControls.TextBox InputTextBox;
		protected System.Web.UI.WebControls.DropDownList MouthFromList;
		protected System.Web.UI.WebControls.DropDownList DayFromList;
		protected System.Web.UI.WebControls.DropDownList MouthToList;
		protected System.Web.UI.WebControls.DropDownList DayToList;
		protected System.Web.UI.WebControls.DropDownList YearFromList;
		protected System.Web.UI.WebControls.DropDownList YearToList;
		protected System.Web.UI.WebControls.Button ShowAll;

		private void Page_Load(object sender, System.EventArgs e){
			if (!this.IsPostBack)
				Show_CustomersList();			
		}

		/// <summary>
		/// No explicit Open is needed: the data adapter's Fill opens the closed connection itself
		/// and closes it again when done.
		/// </summary>
		protected void Show_CustomersList(){
			//连接到数据库
			string connectString=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection myConnection=new OleDbConnection(connectString);
            //建立Select命令文本
            string selectCmdText="select c.CName,c.CIdentityId,r.RoomId,r.BeginTime,c.CPhone " +
                            "from RoomOperation r,CustomersInfo c " +
                            "where c.CIdentityId=r.CIdentityId";
            //建立适配器
            OleDbDataAdapter myAdapter=new OleDbDataAdapter(selectCmdText,myConnection);
			//填充DataSet
			DataSet myDataset=new DataSet();
			myAdapter.Fill(myDataset);		
			//设置DataGrid的DataSource属性并绑定
			dg_CustomersList.DataSource=myDataset;
			dg_CustomersList.DataBind();
			myConnection.Close();
		}

		/// <summary>
		/// The new page index is set before rebinding, because both list methods bind the grid at
		/// whatever CurrentPageIndex it holds.
		/// </summary>
		protected void DataGrid_Page(Object sender,DataGridPageChangedEventArgs E){
			dg_CustomersList.CurrentPageIndex=E.NewPageIndex;
			// When a search is active, the grid rather than the search button is passed as sender,
			// so search_Click keeps the page index just set instead of resetting it to 0.
			if(ViewState["Searched"]==null)
				Show_CustomersList();
			else //查找过：翻页时仍按查找的条件显示
				search_Click(sender,E);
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
			this.search.Click += new System.EventHandler(this.search_Click);
			this.ShowAll.Click += new System.EventHandler(this.ShowAll_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ShowAll_Click(object sender, System.EventArgs e){
			ViewState["Searched"]=null;
			Show_CustomersList();
		}

		private void search_Click(object sender, System.EventArgs e){
			if(sender==search) //重新查找时从第一页显示
				this.dg_CustomersList.CurrentPageIndex=0;
			ViewState["Searched"]=true;
			//连接到数据库
			string connectString=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection myConnection=new OleDbConnection(connectString);
            //建立Select命令文本
            string selectCmdText="select c.CName,c.CIdentityId,r.RoomId,r.BeginTime,c.CPhone "+
                        "from RoomOperation r,CustomersInfo c "+
                        "where c.CIdentityId=r.CIdentityId";
            
			// Builds date strings from the dropdowns; year Y, month M and day D give "Y-M-D". The
			// end date adds " 23:59:59", so a stay that begins at any time on the last day still
			// falls inside BETWEEN.
			string datefrom=this.YearFromList.SelectedItem.Value.ToString()+"-"+this.MouthFromList.SelectedItem.Value.ToString()+"-"+this.DayFromList.SelectedItem.Value.ToString();
			string dateto=this.YearToList.SelectedItem.Value.ToString()+"-"+this.MouthToList.SelectedItem.Value.ToString()+"-"+this.DayToList.SelectedItem.Value.ToString()+" 23:59:59"; //截止日当天都算在内
            //建立根据入住时间查找
            selectCmdText=selectCmdText+" and r.BeginTime between @datefrom and @dateto";

			// Only a non-empty box adds a clause: index 1 matches the name, index 2 matches the
			// identity number, and any other index leaves the text unused.
			if(this.InputTextBox.Text!="")
				if(this.StatusList.SelectedIndex==1) //按客户姓名查询
                    selectCmdText=selectCmdText+" and c.CName=@Input";
				else if(this.StatusList.SelectedIndex==2)//按照身份证号查询
                    selectCmdText=selectCmdText+" and c.CIdentityId=@Input";
            //建立适配器
            OleDbCommand myCommand=new OleDbCommand(selectCmdText,myConnection);
			OleDbDataAdapter myAdapter=new OleDbDataAdapter();
			myAdapter.SelectCommand=myCommand;
			myAdapter.SelectCommand.Parameters.Add("@datefrom",SqlDbType.DateTime);
			myAdapter.SelectCommand.Parameters.Add("@dateto",SqlDbType.DateTime);
			myAdapter.SelectCommand.Parameters["@datefrom"].Value=datefrom;
			myAdapter.SelectCommand.Parameters["@dateto"].Value=dateto;
			// The @Input parameter is added only when its clause was appended, and it is added
			// after the two dates, because OLE DB binds parameters by position in the order the
			// placeholders appear.
			if(selectCmdText.EndsWith("@Input"))
				myAdapter.SelectCommand.Parameters.Add("@Input",OleDbType.VarWChar).Value=this.InputTextBox.Text.Trim();
            
            //填充DataSet
			DataSet myDataset=new DataSet();	
			myAdapter.Fill(myDataset);
			
			//设置DataGrid的DataSource属性
			this.dg_CustomersList.DataSource=myDataset;
			this.dg_CustomersList.DataBind();
			myConnection.Close();
		}
	}
}
