/*
 * Creates a room category from a form and reports the outcome in ShowMsg. IsNameValidate is a
 * server-side validation handler that refuses a name already present in RoomCategory.
 * SubmitButton_Click acts only when Page.IsValid is true, so that check and the required-field
 * validators decide before anything is inserted. Numeric fields are parsed inside the same try as
 * the insert, so bad numbers and database errors produce the same red message. The return button
 * goes back to the category list page.
 */
using System;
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
	/// RCatgAddModule 的摘要说明。
	/// </summary>
	public class RCatgAddModule : ModuleBase
	{
		protected System.Web.UI.WebControls.Label CreateLabel;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.CustomValidator IdUniqueCustomValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.TextBox RCatgNameTextBox;
		protected System.Web.UI.WebControls.TextBox AreaTextBox;
		protected System.Web.UI.WebControls.TextBox BedNumTextBox;
		protected System.Web.UI.WebControls.TextBox PriceTextBox;
		protected System.Web.UI.WebControls.RadioButtonList TvList;
		protected System.Web.UI.WebControls.RadioButtonList AirConditionList;
		protected System.Web.UI.WebControls.Button SubmitButton;
		protected System.Web.UI.WebControls.Button ReturnButton;
		protected System.Web.UI.WebControls.Label ShowMsg;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		}

		/// <summary>
		/// Any existing row with the trimmed name makes the argument invalid. SubmitButton_Click
		/// stores the name trimmed too, so this comparison matches how names are saved; for
		/// example, " Suite " collides with a stored "Suite".
		/// </summary>
		public void IsNameValidate(object source,  ServerValidateEventArgs args) 
		{
			string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection thisConnection=new OleDbConnection(connectionString);
			thisConnection.Open();

			string myCommandString = "select * from RoomCategory where Name=@Name";
			OleDbCommand myCommand=new OleDbCommand(myCommandString,thisConnection);
			// The name is the only value bound, so its single placeholder needs no ordering care.
			myCommand.Parameters.Add( "@Name", RCatgNameTextBox.Text.Trim());
			OleDbDataReader myReader=myCommand.ExecuteReader();
			if (myReader.Read()) 
				args.IsValid = false;
			else
				args.IsValid = true;
			
			thisConnection.Close();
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
			// Page.IsValid includes the result of IsNameValidate, so a duplicate name never
			// reaches the insert.
			if(Page.IsValid)
			{
				string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection thisConnection=new OleDbConnection(connectionString);
				thisConnection.Open();

				// OleDb binds parameters by position, not by name, so the Add calls below must
				// follow the column order of this statement.
				string myCommandString=  "insert into RoomCategory( Name,Area,BedNum,Price,AirCondition,TV) "   + 
					"values( @Name,@Area,@BedNum,@Price,@AirCondition,@TV)";
				OleDbCommand myCommand = new OleDbCommand(myCommandString,thisConnection);

				myCommand.Parameters.Add( "@Name", System.Data.SqlDbType.VarChar);
				myCommand.Parameters.Add( "@Area", System.Data.SqlDbType.Float);
				myCommand.Parameters.Add( "@BedNum", System.Data.SqlDbType.Int);
				myCommand.Parameters.Add( "@Price", System.Data.SqlDbType.Money);
				myCommand.Parameters.Add( "@AirCondition", System.Data.SqlDbType.Int);
				myCommand.Parameters.Add( "@TV", System.Data.SqlDbType.Int);

				try	//面积、床位数、价格不是数字时也在这里报告
				{
				myCommand.Parameters["@Name"].Value = RCatgNameTextBox.Text.Trim();
				// Area and Price parse as double using the server's current culture. BedNum must
				// be a whole number, so "2.0" makes int.Parse throw and the error lands in the
				// catch block.
				myCommand.Parameters["@Area"].Value = Convert.ToDouble(AreaTextBox.Text.Trim());
				myCommand.Parameters["@BedNum"].Value = int.Parse(BedNumTextBox.Text.Trim());
				myCommand.Parameters["@Price"].Value = Convert.ToDouble(PriceTextBox.Text.Trim());
				// AirCondition and TV store the selected radio index, which is -1 when nothing is
				// chosen. RCatgEditModule sets SelectedIndex from these values, so the radio items
				// must keep the same order in both forms.
				myCommand.Parameters["@AirCondition"].Value = AirConditionList.SelectedIndex;
				myCommand.Parameters["@TV"].Value = TvList.SelectedIndex;


					myCommand.ExecuteNonQuery();
					ShowMsg.Text  = "新房间类型添加成功";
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
		/// Navigates to the category list page under PathPrefix. The form is neither saved nor
		/// cleared by this button.
		/// </summary>
		private void ReturnButton_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(PathPrefix+ "/RCategoryMan.aspx");
		}
	}
}
