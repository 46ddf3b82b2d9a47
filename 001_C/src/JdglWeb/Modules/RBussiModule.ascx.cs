/*
 * Shows rooms with their category and status in a DataList, lets the user filter by category and
 * status, and shows one room's details in a Repeater when an item is selected. The first request
 * fills the category dropdown from RoomCategory and lists all rooms. search_Click and
 * ShowAll_Click rebind the list, each first clearing any selection. Both list methods read the
 * status codes 1 and 2 from RoomStatus and rewrite each row's StatusLabel from them.
 */
namespace JdglWeb.Modules{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;	
	using System.Data.OleDb; 
	
	public class RBussiModule : ModuleBase{
		protected System.Web.UI.WebControls.Button search;
		protected System.Web.UI.WebControls.DataList dl_RoomsList;
		protected System.Web.UI.WebControls.DropDownList RCategoryNameList;
		protected System.Web.UI.WebControls.Repeater rp_RoomDetails;
		protected System.Web.UI.WebControls.Button ShowAll;
		protected System.Web.UI.WebControls.DropDownList StatusList;

		protected string Status;

		private void Page_Load(object sender, System.EventArgs e){
			if (!this.IsPostBack){
				//显示房间种类下拉框
				//连接到数据库
				string connectString=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection myConnection=new OleDbConnection(connectString);
				myConnection.Open();
				string selectCmdText="select RCategoryId,Name "+
					"from RoomCategory ";
				OleDbCommand myCommand=new OleDbCommand(selectCmdText,myConnection); 
				OleDbDataReader reader=myCommand.ExecuteReader();
				// Categories are added after any items the list already holds, with the category
				// id as the value; search_Click reads index 0 as no category filter.
				while(reader.Read())
				{
					ListItem item=new ListItem(reader["Name"].ToString(),reader["RCategoryId"].ToString());
					this.RCategoryNameList.Items.Add(item);
				}
				myConnection.Close();

				//显示DataList
				this.Show_RoomsList();
			}
		}


		/// <summary>
		/// Rebinds the full room list; SelectedIndex is first reset to -1 so that the rebound list
		/// has no selected item.
		/// </summary>
		protected void Show_RoomsList(){
			//使房间列表处在刷新之前的初始状态
			if(this.dl_RoomsList.SelectedIndex>-1)
				this.dl_RoomsList.SelectedIndex=-1;

			//连接到数据库
			string connectString=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection myConnection=new OleDbConnection(connectString);
			//建立RoomsList数据集
			string selectCmdText="select "+
				" r.RoomId, c.Name,s.Status "+
				"from "+
				" RoomsInfo r,RoomCategory c,RoomStatus s "+
				"where "+
				" s.RoomId=r.RoomId and c.RCategoryId=r.RCategoryId";
			OleDbCommand myCommand=new OleDbCommand(selectCmdText,myConnection);
			OleDbDataAdapter myAdapter=new OleDbDataAdapter();	
			myAdapter.SelectCommand=myCommand;
			DataSet myDataset=new DataSet();			
			myAdapter.Fill(myDataset,"RoomsList");
			this.dl_RoomsList.DataSource=myDataset;
			this.dl_RoomsList.DataBind();	
			//格式化状态显示（此处在代码中来完成格式化，也可以在数据库中进行格式化）
			for(int i=0;i<dl_RoomsList.Items.Count;i++)
			{
				// Pairs DataList item i with table row i, which holds because the list shows every
				// row of the single table in query order. Code 2 shows 否, code 1 shows 有, and
				// other codes leave the label as bound.
				DataRow roomRow=myDataset.Tables[0].Rows[i];
				if(roomRow["Status"].ToString()=="2")
				{
					Label statusLabel=(Label)dl_RoomsList.Items[i].FindControl("StatusLabel");
					statusLabel.Text="否";
					// Status is overwritten on each match, so after the loop it holds the value
					// set for the last row with code 1 or 2.
					this.Status="否";
				}else if(roomRow["Status"].ToString()=="1")
				{
					Label statusLabel=(Label)dl_RoomsList.Items[i].FindControl("StatusLabel");
					statusLabel.Text="有";
					this.Status="是";
				}
			}
			
			myConnection.Close();
		}
		
		protected void dl_RoomsList_Select(Object sender,EventArgs e)
		{
			// The selected row's data key is parsed as the room id, so a key of 101 becomes the
			// @RoomId value; int.Parse throws on a key that is not numeric.
			int selectedIndex=this.dl_RoomsList.SelectedIndex;
			int RoomId=int.Parse(this.dl_RoomsList.DataKeys[selectedIndex].ToString());
			
			//连接到数据库
			string connectString=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection myConnection=new OleDbConnection(connectString);
			//建立RoomsList数据集
			string selectCmdText="select "+
				" r.RoomId, s.Status,c.Name,c.Area,c.BedNum,c.Price,r.RPosition "+
				"from "+
				" RoomsInfo r,RoomCategory c,RoomStatus s "+
				"where "+
				" c.RCategoryId=r.RCategoryId and s.RoomId=r.RoomId and r.RoomId=@RoomId";
			OleDbCommand myCommand=new OleDbCommand(selectCmdText,myConnection);
			OleDbDataAdapter myAdapter=new OleDbDataAdapter();	
			myAdapter.SelectCommand=myCommand;
			myAdapter.SelectCommand.Parameters.Add("@RoomId",SqlDbType.Int);
			myAdapter.SelectCommand.Parameters["@RoomId"].Value=RoomId;			
			
			DataSet myDataset=new DataSet();			
			myAdapter.Fill(myDataset,"Rooms");

			//格式化状态显示（此处在代码中来完成格式化，也可以在数据库中进行格式化）
			DataRow detailsRow=myDataset.Tables[0].Rows[0];

			// The detail row read just above decides which link stays usable after binding: code 2
			// disables OrderLink in the first repeater item, and code 1 disables CheckOutLink. An
			// empty result makes Rows[0] throw before any binding.
			this.rp_RoomDetails.DataSource=myDataset;
			this.rp_RoomDetails.DataBind();
			if(detailsRow["Status"].ToString()=="2")
			{
				HyperLink CheckInLink=(HyperLink)rp_RoomDetails.Items[0].FindControl("OrderLink");
				CheckInLink.Enabled=false;
			}else if(detailsRow["Status"].ToString()=="1")
			{
				HyperLink CheckOutLink=(HyperLink)rp_RoomDetails.Items[0].FindControl("CheckOutLink");
				CheckOutLink.Enabled=false;
			}
			myConnection.Close();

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

		private void search_Click(object sender, System.EventArgs e){
			//使房间列表处在刷新之前的初始状态
			if(this.dl_RoomsList.SelectedIndex>-1)
				this.dl_RoomsList.SelectedIndex=-1;
			//连接到数据库
			string connectString=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection myConnection=new OleDbConnection(connectString);
			// Index 0 of either dropdown means no filter. The two flags choose one of four query
			// texts that differ only in their extra conditions; category index 3 with status index
			// 0 picks the category-only text.
			int RCategoryIdFlag=this.RCategoryNameList.SelectedIndex;
			int StatusFlag=this.StatusList.SelectedIndex;
			//建立RoomsList数据集
			string selectCmdText;
			if(RCategoryIdFlag==0 && StatusFlag==0)
				selectCmdText=" select " +
					" r.RoomId, c.Name,s.Status "+
					"from "+
					" RoomsInfo r, RoomCategory c, RoomStatus s "+
					"where "+
					" s.RoomId=r.RoomId " +
					" and c.RCategoryId=r.RCategoryId";
			else if(RCategoryIdFlag!=0 && StatusFlag==0)
				selectCmdText=" select " +
					" r.RoomId, c.Name,s.Status "+
					"from "+
					" RoomsInfo r, RoomCategory c, RoomStatus s "+
					"where "+
					" s.RoomId=r.RoomId " +
					" and c.RCategoryId=r.RCategoryId" + 
					" and r.RCategoryId=@RCategoryId" ;
			else if(RCategoryIdFlag==0 && StatusFlag!=0)
				selectCmdText="select " +
					" r.RoomId, c.Name,s.Status "+
					"from "+
					" RoomsInfo r, RoomCategory c, RoomStatus s "+
					"where "+
					" s.RoomId=r.RoomId " +
					" and c.RCategoryId=r.RCategoryId" +
					" and s.Status=@Status";
			else
				selectCmdText="select " +
					" r.RoomId, c.Name,s.Status "+
					"from "+
					" RoomsInfo r, RoomCategory c, RoomStatus s "+
					"where "+
					" s.RoomId=r.RoomId " +
					" and c.RCategoryId=r.RCategoryId" + 
					" and r.RCategoryId=@RCategoryId" + 
					" and s.Status=@Status";
			OleDbCommand myCommand=new OleDbCommand(selectCmdText,myConnection);
			OleDbDataAdapter myAdapter=new OleDbDataAdapter();	
			myAdapter.SelectCommand=myCommand;
			//设置其参数
			if(RCategoryIdFlag!=0)
			{
				// Parameters are added category first and then status, which matches the
				// placeholder order of the text that uses both, since OLE DB binds by position.
				myAdapter.SelectCommand.Parameters.Add("@RCategoryId",SqlDbType.Int);
				myAdapter.SelectCommand.Parameters["@RCategoryId"].Value=this.RCategoryNameList.SelectedValue;
			}
			if(StatusFlag!=0)
			{
				myAdapter.SelectCommand.Parameters.Add("@Status",SqlDbType.Int);
				// The status index itself is the code sent, so the list positions must line up
				// with the codes: index 1 filters code 1 and index 2 filters code 2.
				myAdapter.SelectCommand.Parameters["@Status"].Value=this.StatusList.SelectedIndex;
			}

			DataSet myDataset=new DataSet();			
			myAdapter.Fill(myDataset);
			this.dl_RoomsList.DataSource=myDataset;
			this.dl_RoomsList.DataBind();	
			//格式化状态显示（此处在代码中来完成格式化，也可以在数据库中进行格式化）
			for(int i=0;i<dl_RoomsList.Items.Count;i++)
			{
				// Uses the same item-to-row labelling as Show_RoomsList, but does not update the
				// Status field.
				DataRow roomRow=myDataset.Tables[0].Rows[i];
				if(roomRow["Status"].ToString()=="2")
				{
					Label statusLabel=(Label)dl_RoomsList.Items[i].FindControl("StatusLabel");
					statusLabel.Text="否";
				}else if(roomRow["Status"].ToString()=="1")
				{
					Label statusLabel=(Label)dl_RoomsList.Items[i].FindControl("StatusLabel");
					statusLabel.Text="有";
				}
			}
			
			myConnection.Close();
		}

		/// <summary>
		/// Clears any selection and rebinds the unfiltered list; the dropdown choices are left as
		/// they are.
		/// </summary>
		private void ShowAll_Click(object sender, System.EventArgs e){
			this.Show_RoomsList();
		}
	}
}
