/*
 * Books a room from a form. Page_Load shows the room number from the query string and the time the
 * form was first shown. Once the validators pass, Order_Click looks the customer up by identity
 * number and builds either an insert or an update for CustomersInfo. It then runs the room-status
 * update, that customer command and a RoomOperation insert in one transaction. The outcome,
 * success or the database error text, is shown in ShowMsg.
 */
namespace JdglWeb.Modules {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;
	using System.Data.OleDb;
	
	
	public class RoomOrderModule : ModuleBase {
	
		protected System.Web.UI.WebControls.Label CreateLabel;
		protected System.Web.UI.WebControls.TextBox NameTextBox;
		protected System.Web.UI.WebControls.TextBox PhoneTextBox;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Button Submit;
		protected System.Web.UI.WebControls.HyperLink Return;
		protected System.Web.UI.WebControls.Label RoomIdLabel;
		protected System.Web.UI.WebControls.TextBox IdentityTextBox;
		protected System.Web.UI.WebControls.Label NowTimeLabel;
		protected System.Web.UI.WebControls.Button Order;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.TextBox DescriptionTextBox;
		protected System.Web.UI.WebControls.TextBox RemarksTextBox;
		protected System.Web.UI.WebControls.Label ShowMsg;
	
		private void Page_Load(object sender, System.EventArgs e) {
			if (!IsPostBack)
			{
				// The page must be opened with a RoomId query-string value; without one the
				// indexer returns null and ToString throws. The label keeps this text in view
				// state, so Order_Click can read it back on postback.
				RoomIdLabel.Text=Request.QueryString["RoomId"].ToString(); //显示房间编号
				// Set only when the form is first shown. Order_Click stores this text as
				// BeginTime, so the booking time is when the form was displayed, not when it was
				// submitted.
				NowTimeLabel.Text=System.DateTime.Now.ToString();//显示当前时间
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
			this.Order.Click += new System.EventHandler(this.Order_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Order_Click(object sender, System.EventArgs e) {
			// No database work is done while any validator on the page has failed.
			if ( Page.IsValid)
			{
			//读取相应的配置文件,从web.confif中得到数据库的连接串
			string strCon=ConfigurationSettings.AppSettings["ConnectionString"];
			//建立Connection连接
			OleDbConnection objConn=new OleDbConnection(strCon);
			//开启连接
			objConn.Open();
			//SQL语句1
			string strSql1=" Update RoomStatus set Status=2 where RoomId=@RoomId";
			//建立Command对象
			OleDbCommand objCommand1=new OleDbCommand(strSql1,objConn);
			//使用带参数命令防止sql入侵
			objCommand1.Parameters.Add("@RoomId",SqlDbType.Int);
			// A RoomId that is not an integer makes int.Parse throw here, before the transaction
			// starts and outside the try below.
			objCommand1.Parameters["@RoomId"].Value=int.Parse(RoomIdLabel.Text.Trim());
			//SQL语句2
			string strSql2=" select * from CustomersInfo where CIdentityId=@CIdentityId";
			//建立Command对象
			OleDbCommand objCommand2=new OleDbCommand(strSql2,objConn);
			//使用带参数命令防止sql入侵
			objCommand2.Parameters.Add("@CIdentityId",SqlDbType.NVarChar);
			objCommand2.Parameters["@CIdentityId"].Value=IdentityTextBox.Text.Trim();
			// This lookup runs outside the transaction, and only whether a row exists is used.
			OleDbDataReader objReader=objCommand2.ExecuteReader();
			// 1 means no customer row was found, so objCommand3 (the insert) is used; 0 means
			// objCommand4 (the update) is used. Only the chosen command is built, and the other
			// stays null.
			int flag=0;//表示数据库中是否已有该顾客信息
			//如果顾客表中没有该顾客信息，则插入信息否则更担该顾客
			OleDbCommand objCommand3=null;
			OleDbCommand objCommand4=null;
			if(!objReader.Read())
			{
				//设置插入信息命令
				flag=1;
				//SQL语句3
				string strSql3="Insert into CustomersInfo values(@CIdentityId, @CName,@CPhone)";
				//建立Command对象
				objCommand3=new OleDbCommand(strSql3,objConn);
				//使用带参数命令防止sql入侵
				objCommand3.Parameters.Add("@CIdentityId",SqlDbType.NVarChar);
				// OleDb binds parameters by position, not by name, so these Adds must follow the
				// placeholder order CIdentityId, CName, CPhone. With no column list, the insert
				// fills the table's columns in their defined order.
				objCommand3.Parameters.Add("@CName",SqlDbType.NVarChar);
				objCommand3.Parameters.Add("@CPhone",SqlDbType.NVarChar);
				//赋值
				objCommand3.Parameters["@CIdentityId"].Value=IdentityTextBox.Text.Trim();
				objCommand3.Parameters["@CName"].Value=NameTextBox.Text.Trim();
				objCommand3.Parameters["@CPhone"].Value=PhoneTextBox.Text.Trim();
			}
			else
			{
				//设置修改信息命令
				//SQL语句4
				string strSql4="Update CustomersInfo set CName=@CName,CPhone=@CPhone where CIdentityId=@CIdentityId";
				//建立Command对象
				objCommand4=new OleDbCommand(strSql4,objConn);
				//使用带参数命令防止sql入侵
				objCommand4.Parameters.Add("@CName",SqlDbType.NVarChar);
				// The order here is CName, CPhone, CIdentityId because the UPDATE text names them
				// in that order. It differs from the insert above and must stay matched to the
				// SQL.
				objCommand4.Parameters.Add("@CPhone",SqlDbType.NVarChar);
				objCommand4.Parameters.Add("@CIdentityId",SqlDbType.NVarChar);
				//赋值
				objCommand4.Parameters["@CName"].Value=NameTextBox.Text.Trim();
				objCommand4.Parameters["@CPhone"].Value=PhoneTextBox.Text.Trim();
				objCommand4.Parameters["@CIdentityId"].Value=IdentityTextBox.Text.Trim();
			}
			// The reader must be closed before any other command runs on this connection, since an
			// open data reader keeps the connection busy.
			objReader.Close();
			//SQL语句5
			string strSql5="Insert into RoomOperation values(@RoomId,@BeginTime,@CIdentityId, @Remarks)";
			//建立Command对象
			OleDbCommand objCommand5=new OleDbCommand(strSql5,objConn);
			//使用带参数命令防止sql入侵
			objCommand5.Parameters.Add("@RoomId",SqlDbType.Int);
			objCommand5.Parameters.Add("@BeginTime",SqlDbType.DateTime);
			objCommand5.Parameters.Add("@CIdentityId",SqlDbType.NVarChar);
			objCommand5.Parameters.Add("@Remarks",SqlDbType.NVarChar);
			//赋值
			objCommand5.Parameters["@RoomId"].Value=int.Parse(RoomIdLabel.Text.Trim());
			// This is the label's text from first load, passed as a string to the DateTime
			// parameter.
			objCommand5.Parameters["@BeginTime"].Value=NowTimeLabel.Text;
			objCommand5.Parameters["@CIdentityId"].Value=IdentityTextBox.Text.Trim();
			objCommand5.Parameters["@Remarks"].Value=RemarksTextBox.Text.Trim();
			//三条命令在同一事务中：一条出错，全部撤销
			OleDbTransaction objTran=objConn.BeginTransaction();
			// Every command that runs must carry the transaction started on its connection. The
			// ternary below gives it to whichever customer command was built and skips the null
			// one.
			objCommand1.Transaction=objTran;
			(flag==1?objCommand3:objCommand4).Transaction=objTran;
			objCommand5.Transaction=objTran;
			try{
				objCommand1.ExecuteNonQuery();
				if(flag==1)
					objCommand3.ExecuteNonQuery();
				else
					objCommand4.ExecuteNonQuery();
				objCommand5.ExecuteNonQuery();
				// Commit happens only after all three statements succeed. For example, if the
				// RoomOperation insert fails, the status change and the customer write are rolled
				// back as well.
				objTran.Commit();
				ShowMsg.Text="房间"+RoomIdLabel.Text+"已成功订出";
				ShowMsg.Style["color"]="green";
			}
			catch(Exception ex)//数据库操错异常
			{
				// Any exception from the three statements lands here, and its message is shown to
				// the user.
				objTran.Rollback();
				ShowMsg.Text="订房未成功，请稍后再试。原因："+ex.Message;
				ShowMsg.Style["color"]="red";
			}
			// Reached after both success and failure, because the catch does not rethrow.
			objConn.Close();
			}
		}
}
}
