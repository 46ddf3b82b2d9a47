/*
 * Lets a user change a password in the UsersInfo table. Page_Load shows the name taken from the
 * UserName query string. The IsPwdValidate server-validate handler checks the old password against
 * the stored row. ModifyButton_Click writes the new password only when Page.IsValid holds. On a
 * postback, ASP.NET runs validators before a button's click handler, so the old-password check is
 * already part of Page.IsValid when the update runs. The name is kept HTML-encoded in
 * UserNameLabel between steps and is decoded before each query.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;

namespace KhfwWeb.Modules
{
	public class PwdModifyModule : ModuleBase
	{
		protected System.Web.UI.WebControls.Label       UserNameLabel;
		protected System.Web.UI.WebControls.TextBox     OldPwdTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator OldPwdRequiredFieldValidator;
		protected System.Web.UI.WebControls.CustomValidator ValidateCustomValidator;
		protected System.Web.UI.WebControls.TextBox     NewPwdTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.TextBox     ConfirmPwdTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
		protected System.Web.UI.WebControls.ValidationSummary LogonValidationSummary;
		//按钮
		protected System.Web.UI.WebControls.Button		ModifyButton;
		//消息
		protected System.Web.UI.WebControls.Label   ShowMsg;

		//装载窗体
		private void Page_Load(object sender, System.EventArgs e)
		{
			//显示用户名
			UserNameLabel.Text=Server.HtmlEncode(Request.QueryString["UserName"]); //标签原样输出，先编码
		}
	#region 验证问题
		//验证密码
		public void IsPwdValidate(object source , ServerValidateEventArgs args) 
		{
			// A match on both the decoded, trimmed name and the trimmed old password is enough.
			// The reader only has to return one row, and its columns are never read.
			string connectionStr=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection myConnection=new OleDbConnection(connectionStr);
			myConnection.Open();
			string strSql="select * from UsersInfo where Name=@Name and Password=@Password";
			OleDbCommand myCommand=new OleDbCommand(strSql,myConnection);
			// OleDb binds parameters by position, not by name, so the Add order must follow the
			// placeholder order in the SQL. Here @Name comes first in both.
			myCommand.Parameters.Add("@Name",OleDbType.VarWChar);
			myCommand.Parameters.Add("@Password",OleDbType.VarWChar);
			// HtmlDecode undoes the encoding done in Page_Load, so the query sees the raw
			// query-string name. For example, label text a&amp;b becomes a&b.
			myCommand.Parameters["@Name"].Value =Server.HtmlDecode(UserNameLabel.Text).Trim();
			myCommand.Parameters["@Password"].Value =OldPwdTextBox.Text.Trim();
			OleDbDataReader reader=myCommand.ExecuteReader();
			// Evaluate the user name and password
			if (reader.Read()==true) {
					args.IsValid=true;
				}
				else {
					// Invalid credentials; display an error.
					args.IsValid=false;
				}
			//关闭数据连接
			reader.Close();
			myConnection.Close();
		}
		#endregion

		#region 修改密码
		/// <summary>
		/// Validation has already run on this postback. If IsPwdValidate or any other validator on
		/// the page set IsValid to false, nothing is written.
		/// </summary>
		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			if(Page.IsValid==true)
			{
				//取得连接字符串
				string connectionStr=ConfigurationSettings.AppSettings["ConnectionString"];
				//建立连接
				OleDbConnection myConnection=new OleDbConnection(connectionStr);
				//打开连接
				myConnection.Open();
				//创建OleDbCommand对象
				string strSql="update UsersInfo set UsersInfo.Password= @Password where Name = @Name";
				// The UPDATE names @Password before @Name, and the parameters below are added in
				// that same order because OleDb matches them by position.
				OleDbCommand myCommand=new OleDbCommand(strSql,myConnection);
			
				//建立参数
				myCommand.Parameters.Add("@Password",SqlDbType.VarChar);
				myCommand.Parameters.Add("@Name",SqlDbType.VarChar);
				myCommand.Parameters["@Password"].Value =NewPwdTextBox.Text.Trim();
				myCommand.Parameters["@Name"].Value =Server.HtmlDecode(UserNameLabel.Text);
				//执行语句
				try
				{
					// The affected-row count is not checked, so the green message means only that
					// no OleDbException was thrown. A name that matches no row also reaches it.
					myCommand.ExecuteNonQuery();
					ShowMsg.Text="密码修改成功,请注销后验证新密码"; 
					ShowMsg.Style["color"]="green";
				}
				catch (OleDbException err)
				{
					// Only OleDbException is caught here, and the provider's message is appended
					// to the failure text shown to the user.
					ShowMsg.Text = "密码修改未成功，请稍后再试。原因：" + err.Message; 
					ShowMsg.Style["color"]="red";
				}
				myConnection.Close();
			}
		}
		#endregion	
		
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches the Load and Click handlers here, before the Load phase,
		/// which is what makes Page_Load and ModifyButton_Click run at all.
		/// </summary>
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

	}
}
