/*
 * Shows one row of the Records table read-only. On the first request, Page_Load takes RecordId
 * from the query string, reads that record and copies its fields into labels and lists. Free-text
 * fields that go into labels are HTML-encoded first. The stored integer codes for level, status
 * and research choice are applied directly as SelectedIndex values. Postbacks do no database work,
 * so the controls keep whatever view state restored.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Web.UI.WebControls;

namespace KhfwWeb.Modules
{
	/// <summary>
	/// ReDetails 的摘要说明。
	/// </summary>
	public class ReDetailsModule : ModuleBase
	{
        protected System.Web.UI.WebControls.Label RecordIdLabel;
        protected System.Web.UI.WebControls.Label NowTimeLabel;
        protected System.Web.UI.WebControls.DropDownList LevelList;
        protected System.Web.UI.WebControls.TextBox RDetailsTextBox;
        protected System.Web.UI.WebControls.DropDownList StatusList;
        protected System.Web.UI.WebControls.RadioButtonList ResearchList;
        protected System.Web.UI.WebControls.Label ClientNameLabel;
        protected System.Web.UI.WebControls.Label CNameLabel;
        protected System.Web.UI.WebControls.Label PhoneLabel;
        protected System.Web.UI.WebControls.Label LogPersonLabel;
        protected System.Web.UI.WebControls.Label FinishDateLabel;
        protected System.Web.UI.WebControls.Label RemarksLabel;
        protected System.Web.UI.WebControls.LinkButton Shutdown;
        protected System.Web.UI.WebControls.Label ShowMsg;

    private void Page_Load(object sender, System.EventArgs e)
		{
			//初始化窗体
			if (!IsPostBack)
			{
				// A missing RecordId makes ToString throw a NullReferenceException, and a
				// non-numeric one makes int.Parse below throw a FormatException.
				RecordIdLabel.Text =Request.QueryString["RecordId"].ToString();
				string connectionStr=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection myConnection=new OleDbConnection(connectionStr);
				myConnection.Open();
                string strSql = "select RecordId,RDetails,RLevel,RStatus,ClientName,CPerson,CTel,LogPerson,CreateDate,FinishDate,IsResearch,Remarks" +
					" from  Records where RecordId=@RecordId";
				OleDbCommand myCommand=new OleDbCommand(strSql,myConnection);
				myCommand.Parameters.Add("@RecordId",SqlDbType.Int);
				myCommand.Parameters["@RecordID"].Value = int.Parse(RecordIdLabel.Text);
				OleDbDataReader myReader=myCommand.ExecuteReader();

                // When no row matches, every control stays at its markup default and nothing
                // signals the miss.
                if (myReader.Read() == true)
                {
                    ClientNameLabel.Text = Server.HtmlEncode(myReader["ClientName"].ToString());//标签原样输出，先编码
                    CNameLabel.Text = Server.HtmlEncode(myReader["CPerson"].ToString());
                    PhoneLabel.Text = Server.HtmlEncode(myReader["CTel"].ToString());
                    // RLevel holds a list index, the LevelList.SelectedIndex that RecordAddModule
                    // stored, so a stored 2 selects the third item.
                    LevelList.SelectedIndex = int.Parse(myReader["RLevel"].ToString());
                    RDetailsTextBox.Text = myReader["RDetails"].ToString();
                    StatusList.SelectedIndex = int.Parse(myReader["RStatus"].ToString());
                    LogPersonLabel.Text = myReader["LogPerson"].ToString();
                    NowTimeLabel.Text = myReader["CreateDate"].ToString();
                    // Index 3 is the solved status that RecordSolvedModule writes. For any other
                    // status the finish date is blanked, which also hides the 2000-1-1 value
                    // RecordAddModule stores when no date was entered.
                    if (StatusList.SelectedIndex == 3)
                        FinishDateLabel.Text = myReader["FinishDate"].ToString();
                    else
                        FinishDateLabel.Text = "";
                    RemarksLabel.Text = Server.HtmlEncode(myReader["Remarks"].ToString());
                    // IsResearch is also a stored RadioButtonList index, saved from
                    // ResearchList.SelectedIndex when the record was added or edited.
                    ResearchList.SelectedIndex = int.Parse(myReader["IsResearch"].ToString());
                }
				myConnection.Close();
			}	
		}
	
	
	#region Web 窗体设计器生成的代码
	/// <summary>
	/// InitializeComponent attaches Page_Load before the Load phase; without this call the record
	/// is never loaded.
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
