/*
 * Base page with static helpers that read the current HttpContext: the user's type, the
 * application's base URL and a login check against UsersInfo. CheckUser sets UserType for the
 * current request when a name and password match, and later requests read it from the forms
 * authentication ticket.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace KhfwWeb
{
	/// <summary>
	/// 页面基类
	/// </summary>
	public class PageBase:System.Web.UI.Page
	{
		/// <summary>
		/// 用户的类型：登录时记在本次请求里，以后从该用户的身份验证票据读出
		/// </summary>
		public static string UserType
		{
			get
			{
				FormsIdentity identity=HttpContext.Current.User==null ? null : HttpContext.Current.User.Identity as FormsIdentity;
				// Request items win: during login CheckUser stores the type there before any
				// ticket exists, while on later requests the item is absent and the ticket's
				// UserData is returned. With no forms identity and no item, the result is null.
				return identity==null || HttpContext.Current.Items.Contains("UserType") ? (string)HttpContext.Current.Items["UserType"] : identity.Ticket.UserData;
			}
			set
			{
				HttpContext.Current.Items["UserType"]=value;
			}
		}
		
		public PageBase()
		{
		}	

		/// <summary>
		/// 当前应用程序的Url地址
		/// </summary>
		private static string UrlSuffix
		{
			get
			{
				// Authority includes the port only when it is not the scheme's default; at the
				// site root ApplicationPath is "/", so the result ends in a slash.
				return HttpContext.Current.Request.Url.Authority + HttpContext.Current.Request.ApplicationPath ;
			}
		}

		/// <summary>
		/// 完整的URL
		/// </summary>
		public static string UrlBase
		{
			get
			{
				return HttpContext.Current.Request.Url.Scheme+"://"+ UrlSuffix;
			}
		}





		/// <summary>
		/// 检查是否为合法用户,并返回该用户所属类型
		/// </summary>
		/// <param name="name"></param>
		/// <param name="pwd"></param>
		/// <returns></returns>
		public static bool CheckUser(string name,string pwd)
		{
			bool bFound=false;
			try
			{
				string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
				OleDbConnection oleDbCon=new OleDbConnection(connectionString);
				string selectSql="select Type from UsersInfo where Name=@name and Password=@pwd";
				OleDbCommand oleDbCom=new OleDbCommand(selectSql,oleDbCon);
				OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter();
				oleDbDataAdapter.SelectCommand = oleDbCom;
				OleDbParameter param1=new OleDbParameter("@name",OleDbType.VarChar,20);
				param1.Value=name.Trim();
				oleDbDataAdapter.SelectCommand.Parameters.Add(param1);
				OleDbParameter param2=new OleDbParameter("@pwd",OleDbType.VarChar,15);
				param2.Value=pwd.Trim();
				oleDbDataAdapter.SelectCommand.Parameters.Add(param2);
				DataSet ds = new DataSet();
				oleDbDataAdapter.Fill(ds,"table");
				if(ds.Tables[0].Rows.Count>0)
				{
					bFound=true;
					// Only the first matching row's Type is used.
					DataRow dr=ds.Tables[0].Rows[0];
					UserType=dr["Type"].ToString();
				}
			}
			catch(System.Exception ex)
			{
				throw ex;
			}
			return bFound;
		}


	}
}
