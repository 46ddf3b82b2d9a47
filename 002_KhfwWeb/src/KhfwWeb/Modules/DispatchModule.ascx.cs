/*
 * Assigns or reassigns one customer problem record to an engineer. The first load reads Type and
 * RecordId from the query string, sets the title and return link, stamps the submit date and shows
 * the record's client details. Submit then sets the record to status 2 and either inserts or
 * updates its ReDispatch row, running both writes in one transaction.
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
    ///		Summary description for DispatchModule.
    /// </summary>
    public class DispatchModule : ModuleBase
	{//变量声明
		protected System.Web.UI.WebControls.Label CreateLabel;
		protected System.Web.UI.WebControls.Label RecordIdLabel;
		protected System.Web.UI.WebControls.Label NowTimeLabel;
		protected System.Web.UI.WebControls.TextBox RDetailsTextBox;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Button Submit;
		protected System.Web.UI.WebControls.HyperLink Return;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator5;
		protected System.Web.UI.WebControls.Label ClientNameLabel;
		protected System.Web.UI.WebControls.Label CNameLabel;
		protected System.Web.UI.WebControls.Label PhoneLabel;
		protected System.Web.UI.WebControls.TextBox OpinionTextbox;
		protected System.Web.UI.WebControls.TextBox EngineerTextbox;
		protected System.Web.UI.WebControls.TextBox DealWithDateTextbox;
		protected System.Web.UI.WebControls.TextBox SubmitPersonTextbox;
		protected System.Web.UI.WebControls.Label SubmitDateLabel;
		protected System.Web.UI.WebControls.Label ShowMsg;
		protected System.Web.UI.WebControls.Label TitleLabel;
		/// <summary>
		/// Read from the query string only on the first load; as a plain field it is not kept
		/// across postbacks.
		/// </summary>
		protected string Type; //Type表示问题分配类型，值为1表示问题记录的分配，值为2表示进行重新问题分配
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				// A missing Type or RecordId key makes ToString throw, and a Type other than 1 or
				// 2 leaves the title and return link as the markup has them.
				Type=Request.QueryString["Type"].ToString ();
				if (Type=="1")
				{
					TitleLabel.Text="问题记录分配";
					Return.NavigateUrl=PathPrefix+"/ReDispatchMan.aspx?RStatus=1";
				}
				else if(Type=="2")
				{
					TitleLabel.Text="重新记录分配";
					Return.NavigateUrl=PathPrefix+"/ReDispatchMan.aspx?RStatus=2";	
				}

				RecordIdLabel.Text=Request.QueryString["RecordId"].ToString();//需要进行分配的客户问题记录编号
				// Set once, on the first load, and the label keeps this text through view state.
				// The submitted date is therefore when the form was opened, not when Submit was
				// pressed.
				SubmitDateLabel.Text=DateTime.Now.ToString ();//提交日期


				string strConn=ConfigurationSettings.AppSettings ["ConnectionString"];
				OleDbConnection myConnection=new OleDbConnection  (strConn);
				myConnection.Open ();
				String strSql="select RecordId,RDetails,RLevel,RStatus,ClientName,CPerson,CTel,LogPerson," +
					"CreateDate,FinishDate,IsResearch,Remarks  from Records where RecordId=@RecordId";
				OleDbCommand myCommand=new OleDbCommand (strSql,myConnection);
				myCommand.Parameters.Add("@RecordId",SqlDbType.Int);
				// int.Parse throws if RecordId is not a whole number; if no record has that ID,
				// the client fields stay blank.
				myCommand.Parameters["@RecordID"].Value=int.Parse(RecordIdLabel.Text);

				OleDbDataReader myReader=myCommand.ExecuteReader ();
				if ( myReader.Read ())
				{
					ClientNameLabel.Text=Server.HtmlEncode(myReader["ClientName"].ToString ());//标签原样输出，先编码
					CNameLabel.Text=Server.HtmlEncode(myReader["CPerson"].ToString ());
					PhoneLabel.Text=Server.HtmlEncode(myReader["CTel"].ToString ());
					RDetailsTextBox.Text=myReader["RDetails"].ToString ();
					NowTimeLabel.Text=myReader["CreateDate"].ToString ();
				}
				myReader.Close ();
				myConnection.Close ();
			}
		}

		private void Submit_Click(object sender, System.EventArgs e)//提交 事件方法
		{
			// Nothing is written unless every validator passed.
			if (this.Page.IsValid)
			{
				String strConn=ConfigurationSettings.AppSettings ["ConnectionString"];
				OleDbConnection myConnection=new OleDbConnection  (strConn);
				myConnection.Open ();

				//声明两条SQL语句，用于修改Records表的状态为，同时增加数据到ReDispatch表中
				String strSql="update Records set RStatus=2 where RecordId=@RecordId";
				// Whether this is a first assignment or a reassignment, the record's status
				// becomes 2.
				OleDbCommand myCommand=new OleDbCommand (strSql,myConnection);
				myCommand.Parameters.Add("@RecordId",SqlDbType.Int);
				myCommand.Parameters["@RecordId"].Value=RecordIdLabel.Text;
	
				//查询ReDispatch表中该记录是否存在，存在进行修改，不存在进行增加
				String strRedispatchSql="select * from ReDispatch where RecordId=@RecordId";
				OleDbCommand myRedispatchCommand=new OleDbCommand (strRedispatchSql,myConnection);
				myRedispatchCommand.Parameters.Add("@RecordId",SqlDbType.Int);
				myRedispatchCommand.Parameters["@RecordId"].Value=RecordIdLabel.Text;		
			
				// Only the presence of a row is checked. No row means a first assignment (flag 1,
				// insert), and a row means a reassignment (flag 0, update).
				OleDbDataReader myReader=myRedispatchCommand.ExecuteReader ();
				int flag=0;
				OleDbCommand myInsertCommand=null;
				OleDbCommand myUpdateCommand=null;
				if ( !myReader.Read ())//如果ReDispatch表中不存在记录
				{
					flag=1;	//置为1
					// No column list is given, so the six values must follow the column order of
					// ReDispatch.
					String strInsertSql="insert into ReDispatch values (" +
						"  @RecordId," +
						"@Opinion,@Engineer," +
						" @DwDate, @SPerson,@SDate)";
					myInsertCommand=new OleDbCommand (strInsertSql,myConnection);
					// Parameters are added in placeholder order because OleDb binds them by
					// position, not by name.
					myInsertCommand.Parameters.Add("@RecordId",SqlDbType.Int);
					myInsertCommand.Parameters.Add("@Opinion",SqlDbType.NVarChar);
					myInsertCommand.Parameters.Add("@Engineer",SqlDbType.NVarChar);
					myInsertCommand.Parameters.Add("@DwDate",SqlDbType.DateTime);
					myInsertCommand.Parameters.Add("@SPerson",SqlDbType.NVarChar);
					myInsertCommand.Parameters.Add("@SDate",SqlDbType.DateTime);

					myInsertCommand.Parameters["@RecordId"].Value=RecordIdLabel.Text;
					myInsertCommand.Parameters["@Opinion"].Value=OpinionTextbox.Text.Trim ();
					myInsertCommand.Parameters["@Engineer"].Value=EngineerTextbox.Text.Trim ();
					myInsertCommand.Parameters["@DwDate"].Value=DealWithDateTextbox.Text.Trim ();
					myInsertCommand.Parameters["@SPerson"].Value=SubmitPersonTextbox.Text.Trim ();
					myInsertCommand.Parameters["@SDate"].Value=SubmitDateLabel.Text.Trim ();
				}
				else //如果ReDispatch表中存在记录，进行修改
				{
					String strUpdateSql="update ReDispatch set Opinion= @Opinion,Engineer=@Engineer, DealWithDate= @DwDate,"+
						"SubmitPerson= @SPerson,SubmitDate=@SDate  where RecordId = @RecordId ";
					myUpdateCommand=new OleDbCommand (strUpdateSql,myConnection);
					// Here RecordId goes last, to match its place in the WHERE clause; adding it
					// first would shift every value by one slot.
					myUpdateCommand.Parameters.Add("@Opinion",SqlDbType.NVarChar);
					myUpdateCommand.Parameters.Add("@Engineer",SqlDbType.NVarChar);
					myUpdateCommand.Parameters.Add("@DwDate",SqlDbType.DateTime);
					myUpdateCommand.Parameters.Add("@SPerson",SqlDbType.NVarChar);
					myUpdateCommand.Parameters.Add("@SDate",SqlDbType.DateTime);
					myUpdateCommand.Parameters.Add("@RecordId",SqlDbType.Int);
					myUpdateCommand.Parameters["@Opinion"].Value=OpinionTextbox.Text.Trim ();
					myUpdateCommand.Parameters["@Engineer"].Value=EngineerTextbox.Text.Trim ();
					myUpdateCommand.Parameters["@DwDate"].Value=DealWithDateTextbox.Text.Trim ();
					myUpdateCommand.Parameters["@SPerson"].Value=SubmitPersonTextbox.Text.Trim ();
					myUpdateCommand.Parameters["@SDate"].Value=SubmitDateLabel.Text.Trim ();
					myUpdateCommand.Parameters["@RecordId"].Value=RecordIdLabel.Text;
				}
				// Closing the reader ends the existence check, which runs before the transaction
				// begins and is not part of it.
				myReader.Close ();
				//两条命令在同一事务中：一条出错，全部撤销
				OleDbTransaction myTransaction=myConnection.BeginTransaction ();
				// Commands created before BeginTransaction must be given the transaction
				// explicitly, because ADO.NET refuses to run a command without it while the
				// connection has a pending local transaction. The ternary picks the same command
				// that the if below executes.
				myCommand.Transaction=myTransaction;
				(flag==1 ? myInsertCommand : myUpdateCommand).Transaction=myTransaction;
				//捕获异常
				try
				{
					//执行插入或修改操作
					myCommand.ExecuteNonQuery ();
					// For example, record 15 with no ReDispatch row gets RStatus 2 and a new row;
					// submitting again for 15 updates that row instead.
					if ( flag==1)
						myInsertCommand.ExecuteNonQuery ();
					else
						myUpdateCommand.ExecuteNonQuery ();
					// Commit makes both writes visible together.
					myTransaction.Commit ();
					ShowMsg.Text ="分配提交成功";
					ShowMsg.Style["color"]="green";
				}
				catch(OleDbException error)
				{
					// An OleDbException from either write rolls both back, so the record's status
					// and its dispatch row stay in step; the error text is shown in red.
					myTransaction.Rollback ();
					ShowMsg.Text = "提交未成功，请稍后再试。原因："+error.Message;
					ShowMsg.Style["color"] ="red";
				}
				myConnection.Close ();//关闭数据库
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
			this.Submit.Click += new System.EventHandler(this.Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
    }
}
