/*
 * Application-level hooks for start, end, error and session events; every handler is empty, so
 * none of these events changes how the site behaves.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace WebConsumer
{
    public class Global : System.Web.HttpApplication
    {

        void Application_Start(object sender, EventArgs e)
        {
        }

        void Application_End(object sender, EventArgs e)
        {
        }

        void Application_Error(object sender, EventArgs e)
        {
        }

        void Session_Start(object sender, EventArgs e)
        {
        }

        void Session_End(object sender, EventArgs e)
        {
        }
    }
}
