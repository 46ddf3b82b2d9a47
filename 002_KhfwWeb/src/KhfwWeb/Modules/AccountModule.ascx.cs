/*
 * Registers a new user account. IsIdValidate looks up the typed UserId in UsersInfo and reports a
 * duplicate through its ServerValidateEventArgs, which feeds Page.IsValid. ProcessChanges then
 * inserts the form's seven fields only when the page is valid, and shows either success or the
 * database error text in ShowMsg. Each method opens its own connection from the ConnectionString
 * app setting.
 */
namespace KhfwWeb.Modules
{
    using System;
    using System.Data.OleDb;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Configuration;

    /// <summary>
    ///    Summary description for AccountModule.
    /// </summary>
    public class AccountModule : ModuleBase
	{
		protected System.Web.UI.WebControls.Label CreateLabel;
		protected System.Web.UI.WebControls.TextBox UserIdTextbox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
		protected System.Web.UI.WebControls.CustomValidator IdUniqueCustomValidator;
		protected System.Web.UI.WebControls.TextBox NameTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.TextBox PasswordTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.TextBox ConfirmPasswordTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
		protected System.Web.UI.WebControls.RadioButtonList GenderList;
		protected System.Web.UI.WebControls.TextBox AddrTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.TextBox PhoneTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.DropDownList TypeList;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label ShowMsg;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
		}

		//方法说明：判断是用户账号是否存在
		public void IsIdValidate(object source, ServerValidateEventArgs args)
		{
			// Shaped as a CustomValidator ServerValidate handler: any matching row means the ID is
			// taken, so args.IsValid becomes false and so does Page.IsValid.
			string strConn=ConfigurationSettings.AppSettings ["ConnectionString"];//从数据源配置前台连接数据库
			OleDbConnection myConnection = new OleDbConnection(strConn); //根据数据库连接字符串进行数据库连接
			myConnection.Open();//打开数据库

			string strSQL="select * from UsersInfo where UserId=@UserId";
			OleDbCommand myCommand=new OleDbCommand(strSQL,myConnection);//执行查询语句
			// The trimmed text is compared, so " 7" and "7" count as the same ID.
			myCommand.Parameters.Add("@UserId", UserIdTextbox.Text.Trim());
			OleDbDataReader myReader=myCommand.ExecuteReader();
			// Only existence matters here: the first row is enough and none of its columns is
			// read.
			if(myReader.Read())//判断选择的记录是否为空
				args.IsValid = false;
			else
				args.IsValid = true;

			myReader.Close();
			myConnection.Close();//关闭数据库
		}

		/// <summary>
		/// Page.IsValid is read, so validation must already have run in this request; when any
		/// validator has failed, including the uniqueness check, nothing is written.
		/// </summary>
		public void ProcessChanges()
		{
			if (this.Page.IsValid==true)//判断系统做验证工作
			{
				String strConn=ConfigurationSettings.AppSettings ["ConnectionString"];
				OleDbConnection myConnection = new OleDbConnection(strConn);
				myConnection.Open();
				// No column list is given, so the seven values must follow the column order of
				// UsersInfo.
				String strSQL="INSERT INTO UsersInfo VALUES(@Id, @Name, @Pwd , @Gender,@Address,@Telephone ,@Type)";
				
				OleDbCommand myCommand=new OleDbCommand(strSQL,myConnection);
				// OleDb binds parameters by position, not by name, so they are added in the same
				// order as the placeholders in the INSERT.
				myCommand.Parameters.Add("@Id", SqlDbType.Int);
				myCommand.Parameters.Add("@Name", SqlDbType.VarChar);
				myCommand.Parameters.Add("@Pwd", SqlDbType.VarChar);
				myCommand.Parameters.Add("@Gender", SqlDbType.Int);
				myCommand.Parameters.Add("@Address", SqlDbType.VarChar);
				myCommand.Parameters.Add("@Telephone", SqlDbType.VarChar);
				myCommand.Parameters.Add("@Type", SqlDbType.Int);
		
				// int.Parse throws on text that is not a whole number, and only the page's
				// validators stand in front of it here.
				myCommand.Parameters["@Id"].Value=int.Parse(this.UserIdTextbox.Text.Trim());//赋值
				myCommand.Parameters["@Name"].Value=this.NameTextBox.Text.Trim();
				myCommand.Parameters["@Pwd"].Value=this.PasswordTextBox.Text.Trim();
				// Gender is stored as the selected item's zero-based position, so the second radio
				// button gives 1; with nothing selected the value is -1.
				myCommand.Parameters["@Gender"].Value=this.GenderList.SelectedIndex;
				myCommand.Parameters["@Address"].Value=this.AddrTextBox.Text.Trim();
				myCommand.Parameters["@Telephone"].Value=this.PhoneTextBox.Text.Trim();
				// The type is stored as the selected item's Value string, not as its position as
				// Gender is.
				myCommand.Parameters["@Type"].Value=this.TypeList.SelectedItem.Value;

				try
				{
				    myCommand.ExecuteNonQuery();	//执行增加操作		
					ShowMsg.Text="新用户注册成功";
					ShowMsg.Style["color"]="green";
				}
				catch(OleDbException error) //如果出现错误后的处理
				{
					// An OleDbException is turned into a red message carrying the provider's text
					// instead of propagating.
					ShowMsg.Text = "注册未成功，请稍后再试。原因："+error.Message;
					ShowMsg.Style["color"] ="red";
				}
				myConnection.Close(); //关闭数据库
			}
		}
	
		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
    }
}
