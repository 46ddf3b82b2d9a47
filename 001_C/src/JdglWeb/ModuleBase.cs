/*
 * Base for the site's user controls: it supplies a URL prefix taken lazily from PageBase.UrlBase,
 * a credential check that delegates to PageBase.CheckUser, and the current user type read from
 * PageBase.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JdglWeb
{
    public class ModuleBase : UserControl
    {
        private string basePathPrefix;
        public string PathPrefix
        {
            get
            {
                //lazy init is required
                if (basePathPrefix == null)
                {
                    // Outside a request the prefix stays null, so a later get tries again; once a
                    // value is set, either here or by the setter, it is returned from then on.
                    if((HttpContext.Current != null)) basePathPrefix = PageBase.UrlBase;
                }
                return basePathPrefix;
            }
            set { basePathPrefix = value; }
        }

        private bool authenticated = false;

        public bool Authenticate(string name, string pwd)
        {
            authenticated = PageBase.CheckUser(name, pwd);
            return authenticated;
        }

        public string UserType  //{"1","2"}
        {
            get { return PageBase.UserType; }
        }
    }
}
