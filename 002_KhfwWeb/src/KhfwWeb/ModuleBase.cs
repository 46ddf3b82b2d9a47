/*
 * Shared base for the user controls. It exposes a URL prefix, a credential check and the current
 * user type, and each of these is handed off to static members of PageBase.
 */
namespace KhfwWeb
{
    using System;
    using System.Data.OleDb;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
	
    public class ModuleBase : UserControl
	{
		string basePathPrefix;
		bool authenticated;
	
		public string PathPrefix
		{ //获取路径
			get
			{
				// The prefix is fetched once, only while an HTTP context exists, and then cached;
				// a value set through the setter is kept instead.
				if (this.basePathPrefix == null && HttpContext.Current != null)
				{
					this.basePathPrefix = KhfwWeb.PageBase.UrlBase;
				}
				return this.basePathPrefix;
			}
			set
			{
				this.basePathPrefix = value;
			}
		}

		public bool Authenticate(String name, String pwd)
		{
			authenticated = KhfwWeb.PageBase.CheckUser (name, pwd);
			return authenticated;
		}

		public string UserType
		{
			get
			{
				return KhfwWeb.PageBase.UserType; //获取当前用户类型
			}
		}
    }
}
