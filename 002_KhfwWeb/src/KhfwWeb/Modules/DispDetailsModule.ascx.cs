/*
 * Shows one customer problem record with its dispatch details, read only. On the first load it
 * takes RecordId from the query string, joins Records with ReDispatch on that ID and copies the
 * single matching row into labels and text boxes. On postbacks the controls keep what view state
 * restores.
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
    ///		Summary description for DispDetailsModule.
    /// </summary>
    public class DispDetailsModule : ModuleBase
	{//变量声明
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label RecordIdLabel;
		protected System.Web.UI.WebControls.Label NowTimeLabel;
		protected System.Web.UI.WebControls.TextBox RDetailsTextBox;
		protected System.Web.UI.WebControls.Label ClientNameLabel;
		protected System.Web.UI.WebControls.Label CNameLabel;
		protected System.Web.UI.WebControls.Label PhoneLabel;
		protected System.Web.UI.WebControls.TextBox OpinionTextbox;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.Label SubmitDateLabel;
		protected System.Web.UI.WebControls.Label SubmitPersonLabel;
		protected System.Web.UI.WebControls.Label EngineerLabel;
		protected System.Web.UI.WebControls.Label DealWithDateLabel;
		protected System.Web.UI.WebControls.HyperLink Return;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				// The query string must carry RecordId: a missing key makes ToString throw, and a
				// non-numeric value makes int.Parse below throw.
				RecordIdLabel.Text=Request.QueryString["RecordId"].ToString();//需要查看的客户问题记录编号

				string strConn=ConfigurationSettings.AppSettings ["ConnectionString"];
				OleDbConnection myConnection=new OleDbConnection  (strConn);
				myConnection.Open ();
				// Because of the inner join, a record shows up only once it has a ReDispatch row;
				// without one, Read returns false and every field stays blank.
				String strSql="select r.RDetails,r.ClientName,r.CPerson,  r.CTel,r.LogPerson,r.CreateDate," +
					"r.FinishDate,d.Opinion,d.Engineer,d.DealWithDate,d.SubmitPerson,d.SubmitDate " +
					"from  Records r,ReDispatch d  where d.RecordId=r.RecordId and r.RecordId=@RecordId";
				OleDbCommand myCommand=new OleDbCommand (strSql,myConnection);
				myCommand.Parameters.Add("@RecordId",SqlDbType.Int);
				myCommand.Parameters["@RecordID"].Value=int.Parse(RecordIdLabel.Text);

				OleDbDataReader myReader=myCommand.ExecuteReader ();
				if ( myReader.Read ())
				{
					// Label text is rendered as raw HTML, so database text is encoded first;
					// TextBox controls encode their own content, which is why RDetails and Opinion
					// are assigned without encoding.
					ClientNameLabel.Text=Server.HtmlEncode(myReader["ClientName"].ToString ());//标签原样输出，先编码
					CNameLabel.Text=Server.HtmlEncode(myReader["CPerson"].ToString ());
					PhoneLabel.Text=Server.HtmlEncode(myReader["CTel"].ToString ());
					RDetailsTextBox.Text=myReader["RDetails"].ToString ();
					// Date values are shown as whatever text their ToString produces, with no
					// format applied.
					NowTimeLabel.Text=myReader["CreateDate"].ToString ();

					OpinionTextbox.Text=myReader["Opinion"].ToString ();
					EngineerLabel.Text=Server.HtmlEncode(myReader["Engineer"].ToString ());
					DealWithDateLabel.Text=myReader["DealWithDate"].ToString ();
					SubmitDateLabel.Text=myReader["SubmitDate"].ToString ();
					SubmitPersonLabel.Text=Server.HtmlEncode(myReader["SubmitPerson"].ToString ());
				}
				myReader.Close ();
				myConnection.Close ();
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
    }
}
