/*
 * Changes a user's password. The user name comes from the UserName query value, and IsPwdValidate
 * checks that name and the old password against UsersInfo. ModifyButton_Click writes the new
 * password only when every validator on the page has passed.
 */
namespace JdglWeb.Modules{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;	
	using System.Data.OleDb;  

	public class PwdModifyModule : ModuleBase
	{
		protected System.Web.UI.WebControls.TextBox OldPwdTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator OldPwdRequiredFieldValidator;
		protected System.Web.UI.WebControls.TextBox NewPwdTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.TextBox ConfirmPwdTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
		protected System.Web.UI.WebControls.ValidationSummary LogonValidationSummary;
		protected System.Web.UI.WebControls.Label UserNameLabel;
		protected System.Web.UI.WebControls.Button ModifyButton;
		protected System.Web.UI.WebControls.CustomValidator ValidateCustomValidator;
		protected System.Web.UI.WebControls.Label ShowMsg;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included, so the label is refilled from the query
			// string before validation and the click handler read it.
			UserNameLabel.Text=Server.HtmlEncode(Request.QueryString["UserName"]);	//标签原样输出，先编码
		}

		public void IsPwdValidate(object source,ServerValidateEventArgs args)
		{
			string connectString=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection myConnection=new OleDbConnection(connectString);
			myConnection.Open(); 
			string userSql="select * from UsersInfo where Name=@Name and Password=@Password";
			OleDbCommand myCommand=new OleDbCommand(userSql,myConnection);
			// HtmlDecode undoes the encoding done in Page_Load: a name a&b is shown as a&amp;b and
			// is decoded back to a&b for the query.
			myCommand.Parameters.Add("@Name", OleDbType.VarWChar).Value=Server.HtmlDecode(UserNameLabel.Text).Trim();
			myCommand.Parameters.Add("@Password", OleDbType.VarWChar).Value=OldPwdTextBox.Text.Trim();
			OleDbDataReader myReader=myCommand.ExecuteReader(); 
			// A matching row means the old password is correct; no row means the validator fails.
			if(myReader.Read())
				args.IsValid=true;
			else	
				args.IsValid=false;
			myConnection.Close();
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
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			if (this.Page.IsValid) //检查是否有通过验证的控件，再进行后续操作
			{   
				//连接到数据库
				string connectString=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection myConnection=new OleDbConnection(connectString);
				myConnection.Open();
				//建立Update字符串
				string updateCmdText="update UsersInfo set UsersInfo.Password=@Password where Name=@Name";
				OleDbCommand myCommand = new OleDbCommand(updateCmdText, myConnection);
				// 添加参数
				myCommand.Parameters.Add("@Password", OleDbType.VarWChar).Value=this.NewPwdTextBox.Text.Trim();
				myCommand.Parameters.Add("@Name", OleDbType.VarWChar).Value=Server.HtmlDecode(this.UserNameLabel.Text);
				//执行修改
				try
				{
					// An update error is caught and shown in red, and the connection is closed
					// after either branch; the success text asks the user to sign out and test the
					// new password.
					myCommand.ExecuteNonQuery();
					ShowMsg.Text = "密码修改成功,请注销后验证新密码";
					ShowMsg.Style["color"] = "green";
				}
				catch(Exception ex)
				{
					ShowMsg.Text = "密码修改未成功，请稍后再试。原因：" + ex.Message;
					ShowMsg.Style["color"] = "red";
				}
				myConnection.Close();
			}			
		}
	}
}
