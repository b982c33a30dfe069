/*
 * Turns on extensionless friendly URLs with automatic redirects off, so requests using the .aspx
 * extension are served without being redirected.
 */
using Microsoft.AspNet.FriendlyUrls;
using System.Web.Routing;

namespace Web
{
    public static class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            var settings = new FriendlyUrlSettings();
            settings.AutoRedirectMode = RedirectMode.Off;

            routes.EnableFriendlyUrls(settings);
        }
    }
}
