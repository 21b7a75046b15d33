// Stand-in for Anthem.NET, which no registry serves: only the member the pages call.
// Full postbacks stand in for Anthem's callbacks, so the script runs as a startup script of the current page.
using System;
using System.Web;
using System.Web.UI;

namespace Anthem
{
    public class Manager
    {
        public static void RegisterClientScriptBlock(Type type, string key, string script, bool addScriptTags)
        {
            ((Page)HttpContext.Current.Handler).ClientScript.RegisterStartupScript(type, key, script, true);
        }
    }
}
