/*
 * Edits an existing row of Records. On the first request, Page_Load reads the record named by the
 * RecordId query string into editable controls and keeps the id in RecordIdLabel. On postback, the
 * level and status validators reject index 0, and Submit_Click writes every editable field back
 * with an UPDATE keyed by that label. CreateDate is only displayed and is left out of the UPDATE,
 * so editing never changes it. List selections round-trip as the stored integer indexes used by
 * the add, details and list modules.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;

namespace KhfwWeb.Modules
{
	/// <summary>
	/// Records 的摘要说明。
	/// </summary>
	public class RecordEditModule : ModuleBase 
	{
		
       	//窗体
        protected System.Web.UI.WebControls.Label CreateLabel;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.Label     NowTimeLabel;

		protected System.Web.UI.WebControls.TextBox ClientIdTextbox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox CNameTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.TextBox PhoneTextBox;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.DropDownList LevelList;
		protected System.Web.UI.WebControls.CustomValidator LevelCustomvalidator;
		protected System.Web.UI.WebControls.TextBox RDetailsTextBox;
		protected System.Web.UI.WebControls.DropDownList StatusList;
		protected System.Web.UI.WebControls.CustomValidator StatusCustomvalidator;
		protected System.Web.UI.WebControls.TextBox FinishDateTextbox;
		protected System.Web.UI.WebControls.TextBox RemarksTextBox;
		protected System.Web.UI.WebControls.RadioButtonList ResearchList;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.TextBox LogPersonTextbox;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		//按钮
		protected System.Web.UI.WebControls.Button Submit;
		protected System.Web.UI.WebControls.HyperLink Return;
		//消息
		protected System.Web.UI.WebControls.Label ShowMsg;
		protected System.Web.UI.WebControls.Label RecordIdLabel;

		#region 装载窗体
		private void Page_Load(object sender, System.EventArgs e)
		{
			//初始化窗体
			if (!IsPostBack)
			{
				// The id is copied into a label so that the Submit_Click postback reuses it from
				// view state. A missing query value throws here, and a non-numeric one throws at
				// int.Parse.
				RecordIdLabel.Text =Request.QueryString["RecordId"].ToString();
				string connectionStr=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection myConnection=new OleDbConnection(connectionStr);
				myConnection.Open();
                string strSql = "select RecordId,RDetails,RLevel,RStatus,ClientName,CPerson,CTel,LogPerson,CreateDate,FinishDate,IsResearch,Remarks " +
					" from  Records where RecordId=@RecordId";
				OleDbCommand myCommand=new OleDbCommand(strSql,myConnection);
				myCommand.Parameters.Add("@RecordId",SqlDbType.Int);
				myCommand.Parameters["@RecordID"].Value = int.Parse(RecordIdLabel.Text);
				OleDbDataReader myReader=myCommand.ExecuteReader();
				// If no row matches, the controls stay at their defaults. A later submit then
				// updates zero rows and still reports success.
				if (myReader.Read()==true)
				{
					ClientIdTextbox.Text = myReader["ClientName"].ToString();
					CNameTextBox.Text = myReader["CPerson"].ToString();
					PhoneTextBox.Text = myReader["CTel"].ToString();
					// The stored index is applied directly. For example, RLevel 2 selects the
					// third item, the same item whose index RecordAddModule stored.
					LevelList.SelectedIndex = int.Parse(myReader["RLevel"].ToString());
					RDetailsTextBox.Text = myReader["RDetails"].ToString();
					StatusList.SelectedIndex = int.Parse(myReader["RStatus"].ToString());
					LogPersonTextbox.Text = myReader["LogPerson"].ToString();
					// CreateDate is shown in a label only; Submit_Click never sends it back.
					NowTimeLabel.Text=myReader["CreateDate"].ToString();
					// The date is turned into text in the server's culture format. That text,
					// edited or not, is sent back as @FinishDate on submit. A record added without
					// a finish date shows the 2000-1-1 value stored for that case.
					FinishDateTextbox.Text=myReader["FinishDate"].ToString();
					RemarksTextBox.Text = myReader["Remarks"].ToString();
					ResearchList.SelectedIndex = int.Parse(myReader["IsResearch"].ToString());
				}
				myConnection.Close();
			}	
		}
		#endregion 
		#region 检验文本框填写
		/// <summary>
		/// Index 0 counts as no choice and fails validation, which keeps a saved RLevel at 1 or
		/// more. This is the same rule RecordAddModule uses.
		/// </summary>
		public void LevelNotNullValidate(object source, ServerValidateEventArgs args) 
		{
			if (LevelList.SelectedIndex ==0)
				args.IsValid =false;
			else
				args.IsValid =true;
		}
		/// <summary>
		/// Status index 0 fails the same way. Any other status may be saved here directly, without
		/// going through RecordSolvedModule.
		/// </summary>
		public void StatusNotNullValidate(object source, ServerValidateEventArgs args) 
		{
			if (StatusList.SelectedIndex ==0)
				args.IsValid =false;
			else
				args.IsValid =true;
		}
		#endregion

	#region Web 窗体设计器生成的代码
	/// <summary>
	/// InitializeComponent attaches Submit_Click and Page_Load. Return is a HyperLink and needs no
	/// server handler.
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
			this.Submit.Click += new System.EventHandler(this.Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 修改
		private void Submit_Click(object sender, System.EventArgs e)
		{
			// Validation has already run on this postback; when any validator failed, the record
			// is left unchanged.
			if(Page.IsValid==true)
			{
				//取得连接字符串
				string connectionStr=ConfigurationSettings.AppSettings["ConnectionString"];
				//建立连接
				OleDbConnection myConnection=new OleDbConnection(connectionStr);
				//打开连接
				myConnection.Open();
				//建立OleDbCommand对象

					string strSql="update Records set RDetails=@RDetails,RLevel=@RLevel,RStatus=@RStatus, ClientName=@ClientName,CPerson=@CPerson,CTel=@CTel,LogPerson=@LogPerson, "+
					"FinishDate=@FinishDate,IsResearch=@IsResearch, "+
					"Remarks=@Remarks where RecordId = @RecordId";

				// OleDb binds by position, so the eleven parameters are added in exactly the order
				// their placeholders appear in the UPDATE. The last one is @RecordId, for the
				// WHERE clause.
				OleDbCommand myCommand=new OleDbCommand(strSql,myConnection);


				//建立参数
				myCommand.Parameters.Add("@RDetails",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@RLevel",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@RStatus",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@ClientName",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@CPerson",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@CTel",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@LogPerson",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@FinishDate",SqlDbType.DateTime);
				myCommand.Parameters.Add("@IsResearch",SqlDbType.Int);
				myCommand.Parameters.Add("@Remarks",SqlDbType.NVarChar);
				myCommand.Parameters.Add("@RecordId",SqlDbType.Int);


				myCommand.Parameters["@RDetails"].Value = RDetailsTextBox.Text.Trim();
				// The list indexes are written back as they were read in Page_Load, keeping the
				// same index-as-code scheme.
				myCommand.Parameters["@RLevel"].Value = LevelList.SelectedIndex;
				myCommand.Parameters["@RStatus"].Value = StatusList.SelectedIndex;
				myCommand.Parameters["@ClientName"].Value = ClientIdTextbox.Text.Trim();
				myCommand.Parameters["@CPerson"].Value = CNameTextBox.Text.Trim();
				myCommand.Parameters["@CTel"].Value = PhoneTextBox.Text.Trim();
				myCommand.Parameters["@LogPerson"].Value = LogPersonTextbox.Text.Trim();
				// FinishDate is sent untrimmed, as the text shown or edited in the box.
				myCommand.Parameters["@FinishDate"].Value = FinishDateTextbox.Text;
				myCommand.Parameters["@IsResearch"].Value = ResearchList.SelectedIndex;
				myCommand.Parameters["@Remarks"].Value = RemarksTextBox.Text.Trim();
				// The id comes from the label filled on the first request, not from the query
				// string.
				myCommand.Parameters["@RecordId"].Value = RecordIdLabel.Text.Trim();



				//执行语句
				try
				{
					// Any run without an OleDbException is treated as success; the affected-row
					// count is ignored.
					myCommand.ExecuteNonQuery();
					ShowMsg.Text="客户记录修改成功"; 
					this.ShowMsg.Style["color"]="green"; 
				}
				catch (OleDbException err)
				{
					ShowMsg.Text ="修改未成功，请稍后再试。原因：" + err.Message; 
					ShowMsg.Style["color"]="red";
				}
				myConnection.Close();
			}
		}
		#endregion

	}
}
