/*
 * Edits a room's category, position and description. The first request fills the category
 * drop-down from RoomCategory, reads the room named by the RoomId query-string value, and
 * preselects its category by name. Submit_Click then writes the chosen category id and the text
 * fields back with one UPDATE, keyed by the room number held in RoomIdLabel.
 */
using System;
using System.ComponentModel;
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
	/// RoomEditModule 的摘要说明。
	/// </summary>
	public class RoomEditModule : ModuleBase
	{
		protected System.Web.UI.WebControls.Label CreateLabel;
		protected System.Web.UI.WebControls.DropDownList RCategoryNameList;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.CustomValidator RCategoryCustomvalidator;
		protected System.Web.UI.WebControls.TextBox RPositionTextBox;
		protected System.Web.UI.WebControls.TextBox DescriptionTextBox;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Button Submit;
		protected System.Web.UI.WebControls.HyperLink Return;
		protected System.Web.UI.WebControls.Label RoomIdLabel;
		protected System.Web.UI.WebControls.Label ShowMsg;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				
				// All list loading and the room lookup happen only on the first request. On
				// postbacks the drop-down and the text boxes keep their values through view state.
				string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection thisConnection=new OleDbConnection(connectionString);
				thisConnection.Open();

				string myCommandString = "select RCategoryId,Name from RoomCategory ";
				OleDbCommand myCommand=new OleDbCommand(myCommandString,thisConnection);
				OleDbDataReader myReader=myCommand.ExecuteReader();
				ListItem  item;  
				while(myReader.Read())
				{  
					item   =   new   ListItem(myReader["Name"].ToString(),myReader["RCategoryId"].ToString());  
					RCategoryNameList.Items.Add(item);   
				} 

				thisConnection.Close();

				// The room number is read after the list is filled and kept in RoomIdLabel. It
				// survives postbacks and is the key for the update.
				RoomIdLabel.Text =Request.QueryString["RoomId"].ToString();

				OleDbConnection thisConnection2=new OleDbConnection(connectionString);

				thisConnection2.Open();
				// The inner join returns a room only if its RCategoryId exists in RoomCategory.
				// With no row, the form keeps the list's default selection and empty text boxes.
				string myCommandString2 = " select  r.RoomId,c.Name, c.Price, r.RPosition,r.Description from  RoomsInfo r, RoomCategory c where   c.RCategoryId=r.RCategoryId AND r.RoomId=@RoomId";
				OleDbCommand myCommand2 = new OleDbCommand(myCommandString2,thisConnection2);

				myCommand2.Parameters.Add("@RoomId",System.Data.SqlDbType.Int);
				myCommand2.Parameters["@RoomID"].Value = int.Parse(RoomIdLabel.Text);
				
				OleDbDataReader myReader2=myCommand2.ExecuteReader();
				if(myReader2.Read())
				{
					// Selects the item whose text equals the room's category name. FindByText
					// returns the first match, so the name must appear in the list; if no item has
					// that name, this line throws. If several items share the name, the first
					// one's id is the one later saved.
					RCategoryNameList.Items.FindByText(myReader2["Name"].ToString()).Selected=true;
					
					RPositionTextBox.Text = myReader2["RPosition"].ToString();
					DescriptionTextBox.Text = myReader2["Description"].ToString();
				}
				thisConnection2.Close();
			}
		}

		/// <summary>
		/// Same rule as in RoomAddModule: index 0 counts as no category chosen.
		/// </summary>
		public void NotNullValidate(object source,  ServerValidateEventArgs args) 
		{
			if( RCategoryNameList.SelectedIndex == 0)
				args.IsValid = false;
			else
				args.IsValid = true;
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
			this.Submit.Click += new System.EventHandler(this.Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit_Click(object sender, System.EventArgs e)
		{
			if(Page.IsValid)
			{
				string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection thisConnection=new OleDbConnection(connectionString);
				thisConnection.Open();
				string myCommandString;
				myCommandString = "update RoomsInfo set RCategoryId=@RCategoryId,RPosition=@RPosition"+
					",Description=@Description where RoomId =@RoomId";

				OleDbCommand myCommand = new OleDbCommand(myCommandString,thisConnection);
				// Added in placeholder order with @RoomId last for the WHERE clause, since OleDb
				// binds by position. The category id and room number go in as the strings taken
				// from the list and the label.
				myCommand.Parameters.Add("@RCategoryId",RCategoryNameList.SelectedValue);
				myCommand.Parameters.Add("@RPosition",RPositionTextBox.Text.Trim());
				myCommand.Parameters.Add("@Description",DescriptionTextBox.Text.Trim());
				myCommand.Parameters.Add("@RoomId",RoomIdLabel.Text);

				try
				{
					myCommand.ExecuteNonQuery();
					ShowMsg.Text  = "房间信息修改成功";
					ShowMsg.Style["color"]="green";

				}
				catch(Exception eP)
				{
					ShowMsg.Text  = "修改未成功，请稍后再试。原因：" + eP.Message;
					ShowMsg.Style["color"]="red";
				}
				thisConnection.Close();

			}
		}
	}
}
