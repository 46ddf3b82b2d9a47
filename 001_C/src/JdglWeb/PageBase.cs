/*
 * A Page base class with static helpers for the current user's type, the application's base URL,
 * and a login check against UsersInfo. When the name and password match, CheckUser sets UserType
 * for the current request. On later requests the getter reads the type from the forms
 * authentication ticket's user data.
 */
namespace JdglWeb {
	
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Security;
	using System.Configuration;
	using System.Data.OleDb;
	
	public class PageBase : System.Web.UI.Page {

        public static string UserType	//用户的类型：登录时记在本次请求里，以后从该用户的身份验证票据读出
		{
			get
			{
				// Null when there is no user or the identity is not forms-based.
				FormsIdentity identity = HttpContext.Current.User == null ? null : HttpContext.Current.User.Identity as FormsIdentity;
				// A per-request value wins when present. Otherwise, with a forms identity, the
				// ticket's UserData is returned, and with neither the result is null.
				return identity == null || HttpContext.Current.Items.Contains("UserType") ? (string)HttpContext.Current.Items["UserType"] : identity.Ticket.UserData;
			}
			// Stored only in HttpContext.Items, which lasts for the current request alone.
			set { HttpContext.Current.Items["UserType"] = value; }
		}

		private static string UrlSuffix
		{
			get { return HttpContext.Current.Request.Url.Authority + HttpContext.Current.Request.ApplicationPath; }
		}

		public static string UrlBase
		{
			// Scheme, "://", the host (with port when present) and then the application path, in
			// that order.
			get { return HttpContext.Current.Request.Url.Scheme + "://" + UrlSuffix; }
		}

        #region User

		/// <summary>
		/// Returns true when at least one UsersInfo row matches the trimmed name and password, and
		/// then sets UserType from the first row's Type.
		/// </summary>
		public static bool CheckUser(string name, string pwd)
		{
			bool ok = false;
			try
			{
				//读取配置文件
				string connectionString=ConfigurationSettings.AppSettings["ConnectionString"];
				//建立连接
                OleDbConnection conn = new OleDbConnection(connectionString); 
				//编写sql语句
                string sql="select Type from UsersInfo where Name=@name and Password=@pwd";
                OleDbCommand cmd = new OleDbCommand(sql,conn);
                OleDbDataAdapter sda = new OleDbDataAdapter();
                sda.SelectCommand = cmd;

				//获取参数
                OleDbParameter parameterName = new OleDbParameter("@name",OleDbType.VarChar,20);
                // A null name or password throws here, and the catch below passes the exception on
                // to the caller.
                parameterName.Value = name.Trim();
                sda.SelectCommand.Parameters.Add(parameterName);

                OleDbParameter parameterPwd = new OleDbParameter("@pwd",OleDbType.VarChar,15);
                parameterPwd.Value = pwd.Trim();
                // OleDb binds by position, so the name must be added before the password to match
                // the SQL.
                sda.SelectCommand.Parameters.Add(parameterPwd);

                DataSet ds= new DataSet();
                sda.Fill(ds,"table");
                if(ds.Tables[0].Rows.Count>0){
                    ok = true;
                    DataRow objRow =ds.Tables[0].Rows[0];
                    UserType = objRow["Type"].ToString();
                }
				
			}
			catch(Exception ee)
			{
				throw ee;
			}
			return ok;
		}
        #endregion
    }
}
