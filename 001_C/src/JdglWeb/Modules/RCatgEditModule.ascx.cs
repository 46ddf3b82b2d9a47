/*
 * Edits one room category, chosen by the RCategoryId query-string value. The first request loads
 * that row into the form and keeps the id in RCategoryIdLabel, whose text survives postbacks and
 * becomes the key for the later update. Submit_Click runs only when the page validators pass. It
 * parses the numeric fields and writes every column back with one UPDATE, showing either success
 * or the exception message in ShowMsg.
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
	/// RCatgEditModule 的摘要说明。
	/// </summary>
	public class RCatgEditModule : ModuleBase
	{
		protected System.Web.UI.WebControls.Label CreateLabel;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Button Submit;
		protected System.Web.UI.WebControls.HyperLink Return;
		protected System.Web.UI.WebControls.Label RCategoryIdLabel;
		protected System.Web.UI.WebControls.TextBox RCatgNameTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox AreaTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox BedNumTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox PriceTextBox;
		protected System.Web.UI.WebControls.RadioButtonList AirConditionList;
		protected System.Web.UI.WebControls.RadioButtonList TvList;
		protected System.Web.UI.WebControls.Label ShowMsg;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// The query-string value must be present and must be an integer. A missing key
				// makes ToString throw, and a non-number makes int.Parse below throw, in both
				// cases before any data is read.
				RCategoryIdLabel.Text =Request.QueryString["RCategoryId"].ToString();

				string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection thisConnection=new OleDbConnection(connectionString);
				thisConnection.Open();

				string myCommandString=  "select Name,Area,BedNum,Price,AirCondition,TV from RoomCategory where RCategoryId = @RCategoryId";
				OleDbCommand myCommand = new OleDbCommand(myCommandString,thisConnection);

				myCommand.Parameters.Add( "@RCategoryId", System.Data.SqlDbType.Int);
				myCommand.Parameters["@RCategoryId"].Value = int.Parse(RCategoryIdLabel.Text);

				OleDbDataReader myReader=myCommand.ExecuteReader();
				// If no row matches, the form stays blank. A later submit then updates no row
				// without raising an error.
				if(myReader.Read())
				{
					RCatgNameTextBox.Text=myReader["Name"].ToString();
					AreaTextBox.Text=myReader["Area"].ToString();
					BedNumTextBox.Text=myReader["BedNum"].ToString();
					PriceTextBox.Text=myReader["Price"].ToString();
					// The stored integers are radio indices written by RCatgAddModule. A stored
					// value below -1 or past the last item makes the SelectedIndex assignment
					// throw.
					AirConditionList.SelectedIndex = int.Parse(myReader["AirCondition"].ToString());
					TvList.SelectedIndex = int.Parse(myReader["TV"].ToString());
				}
				// The reader is closed before the connection so that the data reader and the
				// connection are released in order.
				myReader.Close();
				thisConnection.Close();


			}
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
			// Only the required-field validators guard this update; unlike the add form, no check
			// for duplicate names runs here.
			if(Page.IsValid)
			{
				string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection thisConnection=new OleDbConnection(connectionString);
				thisConnection.Open();
				string myCommandString;
				myCommandString = "update RoomCategory set Name=@Name,Area=@Area"+
					",BedNum=@BedNum,Price=@Price"+
					",AirCondition=@AirCondition,TV=@TV  where RCategoryId =@RCategoryId";

				// Values are added in placeholder order with @RCategoryId last, matching the WHERE
				// clause, because OleDb binds parameters by position rather than by name.
				OleDbCommand myCommand = new OleDbCommand(myCommandString,thisConnection);
				try	//面积、床位数、价格不是数字时也在这里报告
				{
				myCommand.Parameters.Add( "@Name", RCatgNameTextBox.Text.Trim());
				myCommand.Parameters.Add( "@Area", Convert.ToDouble(AreaTextBox.Text.Trim()));
				myCommand.Parameters.Add( "@BedNum", int.Parse(BedNumTextBox.Text.Trim()));
				myCommand.Parameters.Add( "@Price", Convert.ToDouble(PriceTextBox.Text.Trim()));
				myCommand.Parameters.Add( "@AirCondition", AirConditionList.SelectedIndex);
				myCommand.Parameters.Add( "@TV", TvList.SelectedIndex);
				myCommand.Parameters.Add( "@RCategoryId", int.Parse(RCategoryIdLabel.Text));

					// On success, the form keeps the edited values and the id stays in the label,
					// so the user can change the category again and resubmit.
					myCommand.ExecuteNonQuery();
					ShowMsg.Text  = "房间类型信息修改成功";
					ShowMsg.Style["color"]="green";

				}
				catch(Exception eP)
				{
					ShowMsg.Text  = "修改未成功，请稍后再试。原因：" + eP.Message;
					ShowMsg.Style["color"]="red";
				}
				// The connection is closed after both outcomes, because the catch block handles
				// every exception from parsing and from the update.
				thisConnection.Close();

			}
		}
	}
}
