/*
 * Adds a new row to Records from a form. The first request fills in the current user's name and
 * the current time. On submit, two custom validators reject index 0 of the level and status lists,
 * and SubmitButton_Click inserts the trimmed form values once Page.IsValid holds. Level, status
 * and research choice are stored as list indexes, which is how the edit, details and list modules
 * read them back. ReturnButton_Click goes to the records list page without saving.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI.WebControls;

namespace KhfwWeb.Modules
{
	/// <summary>
	/// RecordAdd 的摘要说明。
	/// </summary>
	public class RecordAddModule : ModuleBase
	{
		
        protected System.Web.UI.WebControls.Label CreateLabel;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
        protected System.Web.UI.WebControls.CustomValidator IdUniqueCustomValidator;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected System.Web.UI.WebControls.TextBox PhoneTextBox;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        //按钮
        protected System.Web.UI.WebControls.Button SubmitButton;
        protected System.Web.UI.WebControls.Button ReturnButton;
        //窗体
        protected System.Web.UI.WebControls.TextBox ClientIdTextbox;
        protected System.Web.UI.WebControls.TextBox CNameTextBox;
        protected System.Web.UI.WebControls.DropDownList LevelList;
        protected System.Web.UI.WebControls.CustomValidator LevelCustomvalidator;
        protected System.Web.UI.WebControls.TextBox RemarksTextBox;
        protected System.Web.UI.WebControls.CustomValidator StatusCustomvalidator;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
        protected System.Web.UI.WebControls.TextBox RDetailsTextBox;
        protected System.Web.UI.WebControls.Label NowTimeLabel;
        protected System.Web.UI.WebControls.DropDownList StatusList;
        protected System.Web.UI.WebControls.RadioButtonList ResearchList;
        protected System.Web.UI.WebControls.TextBox FinishDateTextbox;
        protected System.Web.UI.WebControls.Label UserNameLabel;
		//消息
		protected System.Web.UI.WebControls.Label ShowMsg;

   #region 装载窗体
		private void Page_Load(object sender, System.EventArgs e)
		{
			//初始化窗体
			if (!IsPostBack)
			{
                // Both values are set only on the first request; on a postback they come back from
                // view state. They are later stored as LogPerson and CreateDate.
                UserNameLabel.Text =HttpContext.Current.User.Identity.Name;
                // The creation time is the moment the form was first shown, not the submit time.
                // It is kept as culture-formatted text and sent as that text in @CreateDate.
                NowTimeLabel.Text =DateTime.Now.ToString();
			} 	
		}
		#endregion 

	 #region 检验文本框填写
		/// <summary>
		/// Index 0 counts as no choice and fails validation. As a result, every inserted row has an
		/// RLevel of 1 or more, which fits the 1 to 3 codes the list page names.
		/// </summary>
		public void LevelNotNullValidate(object source, ServerValidateEventArgs args) 
		{
			if (LevelList.SelectedIndex ==0)
				args.IsValid =false;
			else
                args.IsValid =true;
		}
		/// <summary>
		/// Status follows the same rule: index 0 fails validation, so a new record starts with a
		/// status code of 1 or higher.
		/// </summary>
		public void StatusNotNullValidate(object source, ServerValidateEventArgs args) 
		{
			if (StatusList.SelectedIndex ==0)
				args.IsValid =false;
			else
                args.IsValid =true;
		}
		#endregion
	
		
	#region 添加客户记录
		private void SubmitButton_Click(object sender, System.EventArgs e)
		{
			// This is false when any validator on the page failed, including the two index-0
			// checks; in that case nothing is inserted.
			if(Page.IsValid==true)
			{
				//取得连接字符串
				string connectionStr=ConfigurationSettings.AppSettings["ConnectionString"];
				//建立连接
				OleDbConnection myConnection=new OleDbConnection(connectionStr);
				//打开连接
				myConnection.Open();
				//创建OleDbCommand对象
				string strSql="insert into Records(ClientName,CPerson,CTel,RLevel,"+
					"RDetails,RStatus,LogPerson,CreateDate,FinishDate,IsResearch,Researched,"+
					"Remarks)values(@ClientName,@CPerson,@CTel,@RLevel,"+
					"@RDetails,@RStatus,@LogPerson,@CreateDate,@FinishDate,@IsResearch,0,"+
					"@Remarks)";
				// Researched is written as the literal 0, so the SQL has twelve columns but only
				// eleven placeholders. OleDb binds the parameters added below by position, so
				// their Add order must match the placeholder order exactly.
				OleDbCommand myCommand=new OleDbCommand(strSql,myConnection);
			
				//建立参数
                myCommand.Parameters.Add("@ClientName",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@CPerson",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@CTel",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@RLevel",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@RDetails",SqlDbType.NVarChar);
                myCommand.Parameters.Add("@RStatus",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@LogPerson",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@CreateDate",SqlDbType.DateTime);
				myCommand.Parameters.Add("@FinishDate",SqlDbType.DateTime);
                myCommand.Parameters.Add("@IsResearch", SqlDbType.Int);
				myCommand.Parameters.Add("@Remarks",SqlDbType.NVarChar);
                
                myCommand.Parameters["@ClientName"].Value = ClientIdTextbox.Text.Trim();
				myCommand.Parameters["@CPerson"].Value = CNameTextBox.Text.Trim();
				myCommand.Parameters["@CTel"].Value =PhoneTextBox.Text.Trim();
                // Indexes are stored, not item values. For example, choosing the second level item
                // stores 1.
                myCommand.Parameters["@RLevel"].Value = LevelList.SelectedIndex;
				myCommand.Parameters["@RDetails"].Value =RDetailsTextBox.Text.Trim();
				myCommand.Parameters["@RStatus"].Value =StatusList.SelectedIndex;
				myCommand.Parameters["@LogPerson"].Value =UserNameLabel.Text.Trim(); 
				myCommand.Parameters["@CreateDate"].Value =NowTimeLabel.Text.Trim();
				// An empty box stores the fixed date 2000-1-1, which the details page hides unless
				// the status is 3. The test is on untrimmed text, so whitespace-only input takes
				// the else branch and sends an empty string.
				if (FinishDateTextbox.Text=="")
					myCommand.Parameters["@FinishDate"].Value ="2000-1-1"; 
				else
					myCommand.Parameters["@FinishDate"].Value =FinishDateTextbox.Text.Trim();
				myCommand.Parameters["@IsResearch"].Value =ResearchList.SelectedIndex;
				myCommand.Parameters["@Remarks"].Value =RemarksTextBox.Text.Trim();
				//执行语句
                try
				{
					// Success is reported whenever no OleDbException is thrown; the affected-row
					// count is not inspected.
					myCommand.ExecuteNonQuery();
					ShowMsg.Text="新客户记录添加成功"; 
					ShowMsg.Style["color"]="green"; 
				}
				catch (OleDbException err)
				{
					ShowMsg.Text ="添加未成功，请稍后再试。原因：" + err.Message; 
					ShowMsg.Style["color"]="red";
				}
				myConnection.Close();
			}
		}
	#endregion

		#region 返回序列
		/// <summary>
		/// Response.Redirect ends the current response, so nothing after it runs on this request.
		/// PathPrefix is inherited and is put in front of the target page.
		/// </summary>
		private void ReturnButton_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(PathPrefix+"/RecordsMan.aspx");  
		}
		#endregion

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent wires Page_Load and both button handlers before the Load phase, so
		/// they run on this request.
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
			this.SubmitButton.Click += SubmitButton_Click;
			this.ReturnButton.Click +=new System.EventHandler(ReturnButton_Click);
			this.Load += Page_Load;
		}
		#endregion

        
	}
}
