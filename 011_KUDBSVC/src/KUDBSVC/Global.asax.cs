/*
 * Sets one AppDomain-wide flag when the web application starts; the other application and session
 * event handlers are empty.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace KUDBSVC
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // SQL Server Compact refuses to run under ASP.NET unless this AppDomain flag is true,
            // so it must be set before any data access.
            AppDomain.CurrentDomain.SetData("SQLServerCompactEditionUnderWebHosting", true);

        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {
        }
    }
}
