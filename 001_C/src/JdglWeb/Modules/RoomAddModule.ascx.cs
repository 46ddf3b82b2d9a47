/*
 * Adds a room. The first request fills the category drop-down with each category's name as the
 * text and its RCategoryId as the value. Two server-side validation handlers reject a room number
 * already in RoomsInfo and a category left at the first list entry. When the page is valid, the
 * submit handler inserts the room into RoomsInfo and then a matching RoomStatus row with status 1,
 * and reports the result in ShowMsg.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Configuration;

namespace JdglWeb.Modules
{
	/// <summary>
	/// RoomAddModule 的摘要说明。
	/// </summary>
	public class RoomAddModule : ModuleBase
	{
		protected System.Web.UI.WebControls.Label CreateLabel;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Button SubmitButton;
		protected System.Web.UI.WebControls.Button ReturnButton;
		protected System.Web.UI.WebControls.DropDownList RCategoryNameList;
		protected System.Web.UI.WebControls.TextBox RPositionTextBox;
		protected System.Web.UI.WebControls.TextBox DescriptionTextBox;
		protected System.Web.UI.WebControls.CustomValidator RCategoryCustomvalidator;
		protected System.Web.UI.WebControls.TextBox RoomIdTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
		protected System.Web.UI.WebControls.CustomValidator IdUniqueCustomValidator;
		protected System.Web.UI.WebControls.Label ShowMsg;

		/// <summary>
		/// The list is built only once. On postbacks the drop-down keeps its items and selection
		/// through view state, which SubmitButton_Click relies on to read SelectedValue.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection thisConnection=new OleDbConnection(connectionString);
				thisConnection.Open();

				string myCommandString = "select RCategoryId,Name from RoomCategory ";
				OleDbCommand myCommand=new OleDbCommand(myCommandString,thisConnection);
				OleDbDataReader myReader=myCommand.ExecuteReader();
				ListItem  item;  
				while(myReader.Read())
				{  
					 // Items.Add appends, so these entries follow any items the markup declares.
					 // NotNullValidate treats index 0 as no choice.
					 item   =   new   ListItem(myReader["Name"].ToString(),myReader["RCategoryId"].ToString());  
					 RCategoryNameList.Items.Add(item);   
				} 

				thisConnection.Close();
			}
		}

		/// <summary>
		/// A room number is accepted only when no RoomsInfo row already has it. The comparison uses
		/// the trimmed text, the same value SubmitButton_Click later parses as the new RoomId.
		/// </summary>
		public void IsIdValidate(object source,  ServerValidateEventArgs args) 
		{
			string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection thisConnection=new OleDbConnection(connectionString);
			thisConnection.Open();

			string myCommandString = "select * from RoomsInfo where RoomId=@RoomId";
			OleDbCommand myCommand=new OleDbCommand(myCommandString,thisConnection);
			myCommand.Parameters.Add("@RoomId",RoomIdTextBox.Text.Trim());
			OleDbDataReader myReader=myCommand.ExecuteReader();
			if (myReader.Read()) 
				args.IsValid = false;
			else
				args.IsValid = true;
			
			thisConnection.Close();
		}

		/// <summary>
		/// Fails only when the first list entry is selected; any other index passes.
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
			this.SubmitButton.Click += new EventHandler(SubmitButton_Click);
			this.ReturnButton.Click += new EventHandler(ReturnButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void SubmitButton_Click(object sender, System.EventArgs e)
		{
			if(Page.IsValid)
			{
				string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection thisConnection=new OleDbConnection(connectionString);

				thisConnection.Open();

				// Neither INSERT names its columns, so the values must follow the table's column
				// order. OleDb also fills the placeholders by position, in the order of the Add
				// calls below.
				string myCommandString = "insert into RoomsInfo values(@RoomId,@RCategoryId,@RPosition,@Description)";
				
				// Every new room starts with status 1 in RoomStatus, keyed by the same room
				// number. RoomCheckOutModule writes this same value at check-out.
				string myCommandString2=  " insert into RoomStatus values(@RoomId,1)" ;

				

				OleDbCommand myCommand = new OleDbCommand(myCommandString,thisConnection);
				OleDbCommand myCommand2 = new OleDbCommand(myCommandString2,thisConnection);

				 myCommand.Parameters.Add("@RoomId",System.Data.SqlDbType.Int);
				 myCommand.Parameters.Add("@RCategoryId",System.Data.SqlDbType.Int);
				 myCommand.Parameters.Add("@RPosition",System.Data.SqlDbType.NVarChar);
				 myCommand.Parameters.Add("@Description",System.Data.SqlDbType.NVarChar);

				 // The room number is parsed once for each command. Both rows therefore carry the
				 // same integer key.
				 myCommand.Parameters["@RoomId"].Value = int.Parse(RoomIdTextBox.Text.Trim());
				 // SelectedValue is the category id string taken from the selected list item's
				 // value.
				 myCommand.Parameters["@RCategoryId"].Value = RCategoryNameList.SelectedValue;
				 myCommand.Parameters["@RPosition"].Value = RPositionTextBox.Text.Trim();
				 myCommand.Parameters["@Description"].Value = DescriptionTextBox.Text.Trim();

				myCommand2.Parameters.Add("@RoomId",System.Data.SqlDbType.Int);
				myCommand2.Parameters["@RoomId"].Value = int.Parse(RoomIdTextBox.Text.Trim());

				try
				{
					// The RoomsInfo row is inserted first and the RoomStatus row second, on the
					// same open connection, with no transaction around them.
					myCommand.ExecuteNonQuery();
					myCommand2.ExecuteNonQuery();

					ShowMsg.Text  = "新房间信息添加成功";
					ShowMsg.Style["color"]="green";
				}
				catch(Exception eP)
				{
					ShowMsg.Text  = "添加未成功，请稍后再试。原因：" + eP.Message;
					ShowMsg.Style["color"]="red";
				}
				thisConnection.Close();

			}
		}

		/// <summary>
		/// Navigates to the room list page under PathPrefix without saving the form.
		/// </summary>
		private void ReturnButton_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(PathPrefix+ "/RoomsMan.aspx");
		}
	}
}
