/*
 * Edits one employee record, chosen by the UserId query-string value. On first load Page_Load
 * reads the row from UsersInfo into the form fields, and UserIdLabel keeps the id across postbacks
 * in view state. Once the validators pass, Submit_Click writes every field back with one
 * parameterised UPDATE keyed on that id. It reports success or the database error in ShowMsg.
 * Gender is stored as the selected position in GenderList, and Type as the value of the selected
 * TypeList item.
 */
namespace JdglWeb.Modules {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;
	using System.Data.OleDb;
	
	
	public class UserEditModule : ModuleBase {
	
		protected System.Web.UI.WebControls.Label CreateLabel;
		protected System.Web.UI.WebControls.TextBox NameTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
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
		protected System.Web.UI.WebControls.Label UserIdLabel;
		protected System.Web.UI.WebControls.Button Submit;
		protected System.Web.UI.WebControls.HyperLink Return;
		protected System.Web.UI.WebControls.RadioButtonList GenderList;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label ShowMsg;
	
		private void Page_Load(object sender, System.EventArgs e) {
			//从连接串获邦员工信息编号
			if (!IsPostBack)
			{
				// The query string must carry UserId; without it the indexer returns null and
				// ToString throws.
				UserIdLabel.Text=Request.QueryString["UserId"].ToString();
				//读取相应的配置文件,从web.confif中得到数据库的连接串
				string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
				//建立Connection连接
				OleDbConnection objConn=new OleDbConnection(strCon);
				//开启连接
				objConn.Open();
				//SQL语句
				string strSql="select Name,Gender,Email,Address,Telephone,Department,Type from UsersInfo where UserId = @UserId";
				//建立Command对象
				OleDbCommand objCommand=new OleDbCommand(strSql,objConn);
				//使用带参数执行防止SQL注入
				objCommand.Parameters.Add("@UserId",SqlDbType.Int);
				// int.Parse throws if the UserId text is not an integer.
				objCommand.Parameters["@UserID"].Value=int.Parse(UserIdLabel.Text);
	
				//建立DataReader对象
				OleDbDataReader objReader=objCommand.ExecuteReader();
				//读取信息
				if(objReader.Read()){
							// When no row has this UserId, Read returns false and the form stays
							// empty.
							NameTextBox.Text=objReader["Name"].ToString();
							// The stored Gender number is used directly as the radio-button
							// position; for example, 1 selects the second item.
							GenderList.SelectedIndex=int.Parse(objReader["Gender"].ToString());
							EmailTextBox.Text=objReader["Email"].ToString();
							AddrTextBox.Text=objReader["Address"].ToString();
							PhoneTextBox.Text=objReader["Telephone"].ToString();
							DepartmentTextBox.Text=objReader["Department"].ToString();
							// FindByValue returns null when no item has the stored Type value, and
							// setting Selected on that null then throws.
							TypeList.Items.FindByValue(objReader["Type"].ToString()).Selected=true;
						}
				objReader.Close();
				objConn.Close();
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
			this.Submit.Click += new System.EventHandler(this.Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		 

		private void Submit_Click(object sender, System.EventArgs e) {
			// Nothing is written while any validator on the page has failed.
			if ( Page.IsValid)
			{
				//读取相应的配置文件,从web.confif中得到数据库的连接串
				string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
				//建立Connection连接
				OleDbConnection objConn=new OleDbConnection(strCon);
				//开启连接
				objConn.Open();
				//SQL语句
				string strSql="update UsersInfo set "+
					"Name = @Name"+
					",Gender=@Gender"+
					",Email=@Email"+
					",Address=@Address"+
					",Telephone=@Telephone"+
					",Department=@Department"+
					",Type=@Type"+
					" where UserId =@UserId";
				//建立Command对象
				OleDbCommand objCommand=new OleDbCommand(strSql,objConn);
				//使用带参数执行防止SQL注入
				objCommand.Parameters.Add("@Name",SqlDbType.NVarChar);
				// OleDb binds by position, so these Adds follow the placeholder order of the SQL
				// above, ending with @UserId for the WHERE clause.
				objCommand.Parameters.Add("@Gender",SqlDbType.Int);
				objCommand.Parameters.Add("@Email",SqlDbType.NVarChar);
				objCommand.Parameters.Add("@Address",SqlDbType.NVarChar);
				objCommand.Parameters.Add("@Telephone",SqlDbType.NVarChar);
				objCommand.Parameters.Add("@Department",SqlDbType.NVarChar);
				objCommand.Parameters.Add("@Type",SqlDbType.NVarChar);
				objCommand.Parameters.Add("@UserId",SqlDbType.Int);
				objCommand.Parameters["@Name"].Value=NameTextBox.Text.Trim();
				// Saved as the position in GenderList, the same convention Page_Load reads back.
				objCommand.Parameters["@Gender"].Value=GenderList.SelectedIndex;
				objCommand.Parameters["@Email"].Value=EmailTextBox.Text.Trim();
				objCommand.Parameters["@Address"].Value=AddrTextBox.Text.Trim();
				objCommand.Parameters["@Telephone"].Value=PhoneTextBox.Text.Trim();
				objCommand.Parameters["@Department"].Value=DepartmentTextBox.Text.Trim();
				objCommand.Parameters["@Type"].Value=TypeList.SelectedItem.Value;
				// The id comes from the label filled on first load, not from an editable field, so
				// the row updated is the one that was loaded.
				objCommand.Parameters["@UserId"].Value=int.Parse(UserIdLabel.Text);
				try{
					// An update that matches no row completes with zero rows affected and still
					// reports success.
					objCommand.ExecuteNonQuery();
					ShowMsg.Text="员工信息修改成功";
					ShowMsg.Style["color"]="green";
				}
				catch(Exception ex)//数据库操错异常
				{
					ShowMsg.Text="修改未成功，请稍后再试。原因："+ex.Message;
					ShowMsg.Style["color"]="red";
				}
				// Runs after both outcomes, since the catch does not rethrow. A failure in Open
				// above is not caught here.
				objConn.Close();
				}
			
		}
}
}
