using System;
using System.Web;
using System.Web.Routing;

namespace Web
{
    public class Global : HttpApplication
    {
        /// <summary>
        /// Registers the friendly URLs once, when the site starts.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
