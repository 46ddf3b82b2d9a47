/*
 * Lists customer problem records by status and lets the user filter them by exact client name. The
 * status comes from the RStatus query string on the first load and is kept in view state, so the
 * search and show-all postbacks reuse it. Both paths fill a DataSet, bind it to the repeater, then
 * walk the items to set a level caption and reveal the links that fit the status.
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
    ///		Summary description for DispatchManModule.
    /// </summary>
    public class DispatchManModule : ModuleBase
	{
		//声明控件变量
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.TextBox ClientNameTextBox;
		protected System.Web.UI.WebControls.Button search;
		protected System.Web.UI.WebControls.Button ShowAll;
		protected System.Web.UI.WebControls.Repeater rp_RecordDispatch;
		/// <summary>
		/// Backed by ViewState, so it survives postbacks on which the query string is not read
		/// again.
		/// </summary>
		protected string status//用于存放页面传入的RStatus参数，各页面各自保存在视图状态中
		{
			get { return (string)ViewState["status"]; }
			set { ViewState["status"]=value; }
		}
		/// <summary>
		/// Set only on the first load and only for status 1, 2 or 3; as a plain field it is not
		/// carried across postbacks.
		/// </summary>
		protected string RDetailsLink;//定义字符串RDetailsLink为ReDispatchMan.aspx?RStatus=分配状态


		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页面的用户代码
			if (!IsPostBack) //如果页面不往服务器返回数据则做下列操作
			{
				// A missing RStatus makes ToString throw. Values other than 1, 2 or 3 leave the
				// title as the markup has it but still drive the query.
				status=Request.QueryString["RStatus"].ToString ();		
				if(status=="1")			
				{	
					TitleLabel.Text="待分配的客户记录";
					RDetailsLink=PathPrefix+"/ReDispatchMan.aspx?RStatus=1";
				} 				
 				else if (status=="2")				
				{
					TitleLabel.Text="已分配的客户记录";
					RDetailsLink=PathPrefix+"/ReDispatchMan.aspx?RStatus=2";
				}
				else if(status=="3")				
				{
					TitleLabel.Text="已解决的客户记录";
					RDetailsLink=PathPrefix+"/ReDispatchMan.aspx?RStatus=3";
				} 
 				//方法调用
				Show_RecordDispatch ();
			}
		}
		
		//方法说明：按状态得到客户问题记录
		protected void Show_RecordDispatch()
		{
			string strConn=ConfigurationSettings.AppSettings ["ConnectionString"];
			OleDbConnection myConnection = new OleDbConnection(strConn); //根据数据库连接字符串进行数据库连接
			//声明变量strSql，用来存放查询语句
			string strSql="select RecordId,RDetails,RLevel,CreateDate from records where RStatus=@RStatus";	
			//根据查询语法和数据库连接获得数据库中需取得数据的操作接口
			OleDbDataAdapter myAdapter=new OleDbDataAdapter(strSql,myConnection);
			// The adapter opens and closes the connection itself during Fill, so no explicit Open
			// is needed.
			myAdapter.SelectCommand.Parameters.Add("@RStatus", status);
			//声明变量为DataSet类型，用来存放从数据库中取出的数据
			DataSet myDataSet=new DataSet();
			//把数据中中读出的数据通过数据操作接口放到myDataset变量中
			myAdapter.Fill (myDataSet);

			//数据绑定注册跟踪表
			this.rp_RecordDispatch.DataSource=myDataSet;
			this.rp_RecordDispatch.DataBind();

			//以下为进行判断进入此页面的链接的来源，从而适当地显示超连接的HyperLink
			for(int i=0;i<rp_RecordDispatch.Items.Count ;i++)
			{
				// Repeater items and DataSet rows are paired by index, which holds because
				// DataBind creates one item per row in table order; item 0 gets row 0's level.
				DataRow myRow=myDataSet.Tables[0].Rows[i];//获得当前行记录
				// RLevel 1, 2 or 3 gets a caption, and any other value leaves LevelLabel as the
				// template set it. Each item template must contain the controls looked up by ID
				// here, because FindControl returns null for a missing ID and the property access
				// then fails.
				if(myRow["RLevel"].ToString() =="1")
					((Label)rp_RecordDispatch.Items[i].FindControl("LevelLabel")).Text="级别一";
				else if(myRow["RLevel"].ToString() =="2")
					((Label)rp_RecordDispatch.Items[i].FindControl("LevelLabel")).Text="级别二";
				else if(myRow["RLevel"].ToString() =="3")
					((Label)rp_RecordDispatch.Items[i].FindControl("LevelLabel")).Text="级别三";

				// Status 1 shows DispatchLink, status 2 shows DispDetailsLink and ReDispatchlink,
				// and status 3 shows WorkLogLink.
				if(status=="1") //如果从分配客户记录链接而来，则Edit超链接显示
					((HyperLink)rp_RecordDispatch.Items[i].FindControl("DispatchLink")).Visible=true;
				else if(status=="2")//如果从已分配客户记录链接而来，则Edit超链接显示
				{
					((HyperLink)rp_RecordDispatch.Items[i].FindControl("DispDetailsLink")).Visible=true;
					((HyperLink)rp_RecordDispatch.Items[i].FindControl("ReDispatchlink")).Visible=true;
				}
				else if(status=="3")//如果从处理客户问题记录链接而来，则DealWith超链接显示
					((HyperLink)rp_RecordDispatch.Items[i].FindControl("WorkLogLink")).Visible=true;
			}
			myConnection.Close();//最后关闭数据库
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
			this.search.Click += new System.EventHandler(this.search_Click);
			this.ShowAll.Click += new System.EventHandler(this.ShowAll_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Shows only records whose ClientName equals the trimmed text exactly and whose status
		/// matches the stored one; an empty box matches only records with an empty name.
		/// </summary>
		private void search_Click(object sender, System.EventArgs e)
		{//搜索方法，可以根据该用户进入此页面时所进入连接的不同，从而进行不同的处理
			String strConn=ConfigurationSettings.AppSettings ["ConnectionString"];
			OleDbConnection myConnection = new OleDbConnection(strConn);
			String strSql=" select RecordId,RDetails,RLevel,RStatus,ClientName,CreateDate,FinishDate  from "+
				" Records where ClientName=@ClientName and RStatus=@RStatus";//根据客户名称进行查询

			
			//根据查询语法和数据库连接获得数据库中需取得数据的操作接口
			OleDbDataAdapter myAdapter=new OleDbDataAdapter(strSql,myConnection);
			// These are added in placeholder order because OleDb binds parameters by position.
			myAdapter.SelectCommand.Parameters.Add("@ClientName", ClientNameTextBox.Text.Trim());
			myAdapter.SelectCommand.Parameters.Add("@RStatus", status);
			//声明变量为DataSet类型，用来存放从数据库中取出的数据
			DataSet myDataSet=new DataSet();
			myAdapter.Fill (myDataSet);

			//数据绑定注册跟踪表
			this.rp_RecordDispatch.DataSource=myDataSet;
			this.rp_RecordDispatch.DataBind();

			//以下为进行判断进入此页面的链接的来源，从而适当地显示超连接的HyperLink  (与上同)
			for(int i=0;i<rp_RecordDispatch.Items.Count ;i++)
			{
				DataRow myRow=myDataSet.Tables[0].Rows[i];//获得当前行记录
				if(myRow["RLevel"].ToString() =="1")
					((Label)rp_RecordDispatch.Items[i].FindControl("LevelLabel")).Text="级别一";
				else if(myRow["RLevel"].ToString() =="2")
					((Label)rp_RecordDispatch.Items[i].FindControl("LevelLabel")).Text="级别二";
				else if(myRow["RLevel"].ToString() =="3")
					((Label)rp_RecordDispatch.Items[i].FindControl("LevelLabel")).Text="级别三";

				// Same link rules as Show_RecordDispatch, except that status 3 reveals DetailsLink
				// here rather than WorkLogLink.
				if(status=="1") //如果从分配客户记录链接而来，则Edit超链接显示
					((HyperLink)rp_RecordDispatch.Items[i].FindControl("DispatchLink")).Visible=true;
				else if(status=="2")//如果从已分配客户记录链接而来，则重新分配
				{//和已处里客户问题记录的超连接显示
					((HyperLink)rp_RecordDispatch.Items[i].FindControl("DispDetailsLink")).Visible=true;
					((HyperLink)rp_RecordDispatch.Items[i].FindControl("ReDispatchlink")).Visible=true;
				}
				else if(status=="3")//如果从已解决客户记录链接而来，则Details超链接显示
					((HyperLink)rp_RecordDispatch.Items[i].FindControl("DetailsLink")).Visible=true;
			}
			myConnection.Close();	//关闭数据库
		}

		/// <summary>
		/// Reloads every record of the current status, which removes a client-name filter.
		/// </summary>
		private void ShowAll_Click(object sender, System.EventArgs e)
		{//显示全部方法，直接调用数据显示方法
			Show_RecordDispatch ();
		}
    }
}
