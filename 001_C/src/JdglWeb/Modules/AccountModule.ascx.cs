/*
 * Registers a new employee account in the UsersInfo table over an OLE DB connection named by the
 * ConnectionString app setting. IsIdValidate has the signature of a custom-validator server
 * handler and rejects an id already present in UsersInfo. ProcessChanges writes only when
 * Page.IsValid is true, so such a validator check has to pass before the insert. It then reports
 * either success or the database error in ShowMsg.
 */
namespace JdglWeb.Modules{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;	
	using System.Data.OleDb; 

	public class AccountModule : ModuleBase
	{
		protected System.Web.UI.WebControls.Label CreateLabel;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.Label ShowMsg;
		protected System.Web.UI.WebControls.TextBox NameTextBox;		
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RadioButtonList GenderList;
		protected System.Web.UI.WebControls.TextBox EmailTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox AddrTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.TextBox PhoneTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.TextBox DepartmentTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.DropDownList TypeList;
		protected System.Web.UI.WebControls.TextBox PasswordTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.TextBox ConfirmPasswordTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
		protected System.Web.UI.WebControls.TextBox UserIdTextbox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
		protected System.Web.UI.WebControls.CustomValidator IdUniqueCustomValidator;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Looks up UsersInfo rows whose UserId equals the trimmed UserIdTextbox text; a row found
		/// means the id is taken and validation fails, and no row means it passes.
		/// </summary>
		public void IsIdValidate(object source,ServerValidateEventArgs args)
		{
			string connectString=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection myConnection=new OleDbConnection(connectString);
			myConnection.Open();
			string newUserSql="select * from UsersInfo where UserId=@UserId";
			OleDbCommand myCommand=new OleDbCommand(newUserSql,myConnection);
			myCommand.Parameters.Add("@UserId", OleDbType.VarWChar).Value=UserIdTextbox.Text.Trim();
			OleDbDataReader myReader=myCommand.ExecuteReader();  
			if(myReader.Read())         //判断此员工工号是否已经注册过，true已经注册
				args.IsValid=false;      //已经注册过
			else	
				args.IsValid=true; //尚未注册，可以进行注册操作
			myConnection.Close();
		}


		/// <summary>
		/// Builds an INSERT with no column list, so the nine values must stay in the table's column
		/// order. OLE DB binds the placeholders by position, so the Parameters.Add calls below must
		/// keep the same order as the VALUES list.
		/// </summary>
		public void ProcessChanges() 
		{
			if (this.Page.IsValid) //检查是否有通过验证的控件，再进行后续操作
			{   
				//连接到数据库
				string connectString=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection myConnection=new OleDbConnection(connectString);
				myConnection.Open();
				//建立Insert字符串
				string insertStr = "INSERT INTO UsersInfo VALUES (@Id, @Name, @Pwd , @Gender, @Email,@Address,@Telephone ,@Department,@Type)";                                              
				// The id text is parsed with int.Parse, which throws on text that is not a whole
				// number; that happens before the try block, so such an error does not become a
				// ShowMsg message.
				OleDbCommand myCommand = new OleDbCommand(insertStr, myConnection);
				// 添加参数
				myCommand.Parameters.Add("@Id", SqlDbType.Int);
				myCommand.Parameters.Add("@Name", SqlDbType.VarChar);
				myCommand.Parameters.Add("@Pwd", SqlDbType.VarChar);
				myCommand.Parameters.Add("@Gender", SqlDbType.Int);
				myCommand.Parameters.Add("@Email", SqlDbType.VarChar);
				myCommand.Parameters.Add("@Address", SqlDbType.VarChar);
				myCommand.Parameters.Add("@Telephone", SqlDbType.VarChar);
				myCommand.Parameters.Add("@Department", SqlDbType.VarChar);
				myCommand.Parameters.Add("@Type", SqlDbType.Int);
				//赋值
				myCommand.Parameters["@Id"].Value=int.Parse(this.UserIdTextbox.Text.Trim());
				myCommand.Parameters["@Name"].Value=this.NameTextBox.Text.Trim();
				myCommand.Parameters["@Pwd"].Value=this.PasswordTextBox.Text.Trim();
				// Stores the position of the chosen gender, not its text: the first item gives 0,
				// the second 1, and no selection gives -1.
				myCommand.Parameters["@Gender"].Value=this.GenderList.SelectedIndex;
				myCommand.Parameters["@Email"].Value=this.EmailTextBox.Text.Trim();
				myCommand.Parameters["@Address"].Value=this.AddrTextBox.Text.Trim();
				myCommand.Parameters["@Telephone"].Value=this.PhoneTextBox.Text.Trim();
				myCommand.Parameters["@Department"].Value=this.DepartmentTextBox.Text.Trim();
				// The selected option's Value string is sent for the type, not its index.
				myCommand.Parameters["@Type"].Value= this.TypeList.SelectedItem.Value;
				
				//执行操作
				try
				{
					// Any exception from the insert is caught and shown in red with its message;
					// the connection is closed after either branch.
					myCommand.ExecuteNonQuery();
					ShowMsg.Text = "新员工注册成功";
					ShowMsg.Style["color"] = "green";
				}               
				catch(Exception ex)
				{
					ShowMsg.Text = "注册未成功，请稍后再试。原因：" + ex.Message;
					ShowMsg.Style["color"] = "red";
				}
				myConnection.Close();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
