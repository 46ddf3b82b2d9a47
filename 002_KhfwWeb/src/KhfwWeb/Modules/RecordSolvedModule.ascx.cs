/*
 * Marks a dispatched problem as solved. On the first request, Page_Load joins Records with
 * ReDispatch on RecordId to show the record alongside the dispatch opinion, engineer and handling
 * date. Submit_Click then sets the record's status code to 3 and stores the entered finish date.
 * Unlike its sibling modules, this class derives straight from UserControl. Status 3 is the code
 * the list page labels as solved and the code the details page uses to decide whether to show a
 * finish date.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace KhfwWeb.Modules
{
	/// <summary>
	///		RecordSolved 的摘要说明。
	/// </summary>
	public class RecordSolvedModule : System.Web.UI.UserControl
	{
		#region 控件设置
		//窗体

		protected System.Web.UI.WebControls.Label RecordIdLabel;
		protected System.Web.UI.WebControls.Label NowTimeLabel;
		protected System.Web.UI.WebControls.Label ClientNameLabel;
		protected System.Web.UI.WebControls.DropDownList LevelList;
		protected System.Web.UI.WebControls.TextBox RDetailsTextBox;
		protected System.Web.UI.WebControls.Label LogPersonLabel;
		protected System.Web.UI.WebControls.TextBox OpinionTextbox;
		protected System.Web.UI.WebControls.Label EngineerLabel;
		protected System.Web.UI.WebControls.TextBox FinishDateTextbox;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		//按钮
		protected System.Web.UI.WebControls.Button Submit;
		protected System.Web.UI.WebControls.HyperLink Return;
		//消息
		protected System.Web.UI.WebControls.Label ShowMsg;
        protected System.Web.UI.WebControls.Label TitleLabel;
        protected System.Web.UI.WebControls.Label DealWithDateLabel;

		#endregion

		#region 装载窗体
		private void Page_Load(object sender, System.EventArgs e)
		{
			//初始化窗体
			if (!IsPostBack)
			{
				// The id is held in RecordIdLabel so the Submit_Click postback can reuse it. A
				// missing or non-numeric value throws.
				RecordIdLabel.Text =Request.QueryString["RecordId"].ToString();
				string connectionStr=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection myConnection=new OleDbConnection(connectionStr);
				myConnection.Open();
				// The inner join returns nothing for a record with no ReDispatch row, so such a
				// record shows empty controls. If there are several dispatch rows, only the first
				// one read is shown, in no set order.
				string strSql="select r.RecordId,r.RDetails,r.RLevel,r.ClientName,r.CreateDate, "+
					"r.LogPerson, d.Opinion,d.Engineer,d.DealWithDate"+
					" from  Records r,ReDispatch d  "+
					" where d.RecordId=r.RecordId and r.RecordId=@RecordId";
				OleDbCommand myCommand=new OleDbCommand(strSql,myConnection);
				myCommand.Parameters.Add("@RecordId",SqlDbType.Int);
				myCommand.Parameters["@RecordID"].Value = int.Parse(RecordIdLabel.Text);
				OleDbDataReader myReader=myCommand.ExecuteReader();
				if (myReader.Read()==true)
				{
					ClientNameLabel.Text = Server.HtmlEncode(myReader["ClientName"].ToString());//标签原样输出，先编码
					// RLevel is a stored list index and is applied the way RecordAddModule saved
					// it.
					LevelList.SelectedIndex = int.Parse(myReader["RLevel"].ToString());
					RDetailsTextBox.Text = myReader["RDetails"].ToString();
					NowTimeLabel.Text=myReader["CreateDate"].ToString();
					LogPersonLabel.Text = myReader["LogPerson"].ToString();
					OpinionTextbox.Text = myReader["Opinion"].ToString();
					// The engineer name is HTML-encoded because a Label writes its text out as-is.
					EngineerLabel.Text = Server.HtmlEncode(myReader["Engineer"].ToString());
					DealWithDateLabel.Text = myReader["DealWithDate"].ToString();

				}
				myConnection.Close();
			}	
		}
		#endregion 

	#region Web 窗体设计器生成的代码
	/// <summary>
	/// InitializeComponent attaches Submit_Click and Page_Load before the Load phase.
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
			// Validation has already run on this postback; nothing is written when a validator on
			// the page failed.
			if(Page.IsValid==true)
			{
				//取得连接字符串
				string connectionStr=ConfigurationSettings.AppSettings["ConnectionString"];
				//建立连接
				OleDbConnection myConnection=new OleDbConnection(connectionStr);
				//打开连接
				myConnection.Open();
				//建立OleDbCommand对象
				string strSql="update Records set RStatus=3,FinishDate=@FinishDate where RecordId = @RecordId";
	
				// RStatus=3 is fixed in the SQL, so only @FinishDate and @RecordId are bound. They
				// are added in that order because OleDb matches them by position.
				OleDbCommand myCommand=new OleDbCommand(strSql,myConnection);

				//建立参数
				myCommand.Parameters.Add("@FinishDate",SqlDbType.DateTime);
				myCommand.Parameters.Add("@RecordId",SqlDbType.Int);
				// The finish date text is passed untrimmed, and the provider converts it to a
				// date.
				myCommand.Parameters["@FinishDate"].Value = FinishDateTextbox.Text;
				myCommand.Parameters["@RecordId"].Value = RecordIdLabel.Text.Trim();

				//执行语句
				try
				{
					// Success only means no OleDbException was thrown. A RecordId that matches no
					// row updates nothing but still shows the success message.
					myCommand.ExecuteNonQuery();
					ShowMsg.Text="问题解决手续办理成功"; 
					this.ShowMsg.Style["color"]="green"; 
				}
				catch (OleDbException err)
				{
					ShowMsg.Text ="处理未成功，请稍后再试。原因：" + err.Message; 
					ShowMsg.Style["color"]="red";
				}
				myConnection.Close();
			}
		}
		#endregion
	}
}
