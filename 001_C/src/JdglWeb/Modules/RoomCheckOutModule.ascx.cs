/*
 * Checks a guest out of the room named by the RoomId query-string value. The first request shows
 * the booking from RoomOperation joined with CustomersInfo and stamps the current time into
 * NowTimeLabel. CheckOut_Click later reads these labels back as its inputs. It refuses when
 * History already holds a row for the same room and begin time. Otherwise it looks up the nightly
 * price and computes the charge. Then, in one transaction, it sets the room status, writes the
 * History row and deletes the RoomOperation booking.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.OleDb;


namespace JdglWeb.Modules
{
	/// <summary>
	/// RoomCheckOutModule 的摘要说明。
	/// </summary>
	public class RoomCheckOutModule : ModuleBase
	{
		protected System.Web.UI.WebControls.Label CreateLabel;
		protected System.Web.UI.WebControls.Label RoomIdLabel;
		protected System.Web.UI.WebControls.Label NowTimeLabel;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.HyperLink Return;
		protected System.Web.UI.WebControls.Label NameLabel;
		protected System.Web.UI.WebControls.Label IdentityLabel;
		protected System.Web.UI.WebControls.Label PhoneLabel;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Label OrderTimeLabel;
		protected System.Web.UI.WebControls.TextBox RemarksTextBox;
		protected System.Web.UI.WebControls.Button CheckOut;
		protected System.Web.UI.WebControls.Label TotalPriceLabel;
		protected System.Web.UI.WebControls.Label ShowMsg;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// RoomIdLabel, NowTimeLabel and the guest labels keep their text through view
				// state. The click handler works from what was displayed, not from fresh queries.
				RoomIdLabel.Text =Request.QueryString["RoomId"].ToString();
				// This time is taken when the page first loads and becomes the stay's end time.
				// The charge therefore counts days up to the page load rather than up to the
				// click.
				NowTimeLabel.Text = System.DateTime.Now.ToString();

				string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection thisConnection=new OleDbConnection(connectionString);

				thisConnection.Open();
				string myCommandString = " Select c.CName,c.CIdentityId,c.CPhone,r.BeginTime,r.Remarks  From RoomOperation r, CustomersInfo c Where  c.CIdentityId=r.CIdentityId and r.RoomId=@RoomId";
				OleDbCommand myCommand = new OleDbCommand(myCommandString,thisConnection);

				myCommand.Parameters.Add("@RoomId",System.Data.SqlDbType.Int);
				myCommand.Parameters["@RoomID"].Value = int.Parse(RoomIdLabel.Text);

				OleDbDataReader myReader=myCommand.ExecuteReader();
				// Only the first matching booking is shown. When there is none, the labels stay
				// empty.
				if(myReader.Read())
				{
					NameLabel.Text = myReader["CName"].ToString();
					IdentityLabel.Text = myReader["CIdentityId"].ToString();
					PhoneLabel.Text = myReader["CPhone"].ToString();
					OrderTimeLabel.Text = myReader["BeginTime"].ToString();
					RemarksTextBox.Text = myReader["Remarks"].ToString();
				}
				myReader.Close();
				thisConnection.Close();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.CheckOut.Click += new System.EventHandler(this.CheckOut_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Guards against checking out the same stay twice: a History row with this room and begin
		/// time means the stay was already closed, for example after a repeated click.
		/// </summary>
		private void CheckOut_Click(object sender, System.EventArgs e)
		{
			///检查是否已退
			bool NeedCheckOut=true;
			string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
			OleDbConnection thisConnection=new OleDbConnection(connectionString);
			thisConnection.Open();

			string checkCommandString = "select * from History where RoomId=@RoomId and BeginTime=@BeginTime";
			OleDbCommand checkCommand = new OleDbCommand(checkCommandString,thisConnection);

			checkCommand.Parameters.Add("@RoomId",System.Data.SqlDbType.Int);
			checkCommand.Parameters.Add("@BeginTime",System.Data.SqlDbType.DateTime);
			checkCommand.Parameters["@RoomId"].Value = RoomIdLabel.Text;
			checkCommand.Parameters["@BeginTime"].Value = OrderTimeLabel.Text;
			
			OleDbDataReader myReader3=checkCommand.ExecuteReader();
			if(myReader3.Read())
			{
				NeedCheckOut=false;
				ShowMsg.Text  = "该房间已退,请返回进行其它操作";
				ShowMsg.Style["color"]="red";
			}
			myReader3.Close();
			// The check uses its own connection, which is closed here; the state-changing commands
			// below open a fresh one.
			thisConnection.Close();
				
			if(NeedCheckOut)
			{
				///改变房间状态
				string connectionString2=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection thisConnection2=new OleDbConnection(connectionString2);

				thisConnection2.Open();
				// Status 1 is the same value RoomAddModule gives a newly added room.
				string myCommandString = " Update RoomStatus set Status=1 where RoomId=@RoomId";
				OleDbCommand myCommand = new OleDbCommand(myCommandString,thisConnection2);

				myCommand.Parameters.Add("@RoomId",System.Data.SqlDbType.Int);
				myCommand.Parameters["@RoomId"].Value = int.Parse(RoomIdLabel.Text.Trim());
				
				////计算总金额关于房间
			
			
				string myCommandString2 = " Select c.Price From RoomsInfo r, RoomCategory c  Where  c.RCategoryId=r.RCategoryId  and r.RoomId=@RoomId";
				// The price lookup runs before the transaction begins and is not part of it. With
				// no matching row, price stays 0.
				OleDbCommand myCommand2 = new OleDbCommand(myCommandString2,thisConnection2);

				myCommand2.Parameters.Add("@RoomId",System.Data.SqlDbType.Int);
				myCommand2.Parameters["@RoomId"].Value = int.Parse(RoomIdLabel.Text.Trim());

				OleDbDataReader myReader2=myCommand2.ExecuteReader();
				double price=0;
				if(myReader2.Read())
					price=Convert.ToDouble(myReader2["Price"].ToString());
				// The reader must be closed before the same connection runs any further command.
				myReader2.Close();
			

				//计算天数
				
				System.DateTime BeginTime = Convert.ToDateTime(OrderTimeLabel.Text);
				// Both label texts were written by DateTime.ToString, so parsing them back works
				// under the same culture.
				System.DateTime EndTime = Convert.ToDateTime(NowTimeLabel.Text);
			
				double totalprice=0;
				// Days counts calendar dates only. A stay that began two dates earlier at a price
				// of 200 gives 2 × 200 = 400, whatever the hours.
				totalprice=price*(EndTime.Date-BeginTime.Date).Days;
				// A same-day check-out gives 0 days, so one night's price is charged instead. With
				// a price of 0, the total stays 0.
				if(totalprice==0) 
					totalprice=price;
				
				
				////添加到历史表
				string myCommandString3 = "Insert Into History values(@BeginTime,@EndTime,@RoomId,@TotalPrice,@CIdentityId,@CName,@CPhone,@Remarks)";
				OleDbCommand myCommand3 = new OleDbCommand(myCommandString3,thisConnection2);

				myCommand3.Parameters.Add("@BeginTime",System.Data.SqlDbType.DateTime);
				myCommand3.Parameters.Add("@EndTime",System.Data.SqlDbType.DateTime);
				myCommand3.Parameters.Add("@RoomId",System.Data.SqlDbType.Int);
				myCommand3.Parameters.Add("@TotalPrice",System.Data.SqlDbType.Money);
				myCommand3.Parameters.Add("@CIdentityId",System.Data.SqlDbType.VarChar);
				myCommand3.Parameters.Add("@CName",System.Data.SqlDbType.VarChar);
				myCommand3.Parameters.Add("@CPhone",System.Data.SqlDbType.VarChar);
				myCommand3.Parameters.Add("@Remarks",System.Data.SqlDbType.VarChar);

				// The begin time is passed as the label text, the same value the duplicate check
				// compares. The new History row therefore stops any repeat attempt.
				myCommand3.Parameters["@BeginTime"].Value = OrderTimeLabel.Text;
				myCommand3.Parameters["@EndTime"].Value = NowTimeLabel.Text;
				myCommand3.Parameters["@RoomId"].Value = RoomIdLabel.Text;
				myCommand3.Parameters["@TotalPrice"].Value = totalprice;
				myCommand3.Parameters["@CIdentityId"].Value = IdentityLabel.Text;
				myCommand3.Parameters["@CName"].Value = NameLabel.Text;
				myCommand3.Parameters["@CPhone"].Value = PhoneLabel.Text;
				myCommand3.Parameters["@Remarks"].Value = RemarksTextBox.Text.Trim();

				  //清除订单表
				string myCommandString4 = "Delete from RoomOperation  Where RoomId=@RoomId";
				OleDbCommand myCommand4 = new OleDbCommand(myCommandString4,thisConnection2);

				myCommand4.Parameters.Add("@RoomId",System.Data.SqlDbType.Int);
				myCommand4.Parameters["@RoomId"].Value = int.Parse(RoomIdLabel.Text.Trim());

				//三条命令在同一事务中：一条出错，全部撤销
				OleDbTransaction myTransaction = thisConnection2.BeginTransaction();
				// OleDb requires every command run on a connection with a pending transaction to
				// carry that transaction. All three commands get it before any of them executes.
				myCommand.Transaction = myTransaction;
				myCommand3.Transaction = myTransaction;
				myCommand4.Transaction = myTransaction;
				try
				{
					myCommand.ExecuteNonQuery();
					myCommand3.ExecuteNonQuery();
					myCommand4.ExecuteNonQuery();
					myTransaction.Commit();

					// The total is shown only after Commit. On rollback, the label keeps its
					// previous text.
					TotalPriceLabel.Text = totalprice.ToString();
				
					ShowMsg.Text  = "操作成功,房间"+RoomIdLabel.Text.ToString()+"已退";
					ShowMsg.Style["color"]="green";
				}
				catch(Exception eP)
				{
					// Rollback undoes whichever of the status update, History insert and booking
					// delete had already run. The booking therefore remains, and a retry finds no
					// History row.
					myTransaction.Rollback();
					ShowMsg.Text  = "退房未成功，请稍后再试。原因：" + eP.Message;
					ShowMsg.Style["color"]="red";
				}

				thisConnection2.Close();
			}
		}
	}
}
