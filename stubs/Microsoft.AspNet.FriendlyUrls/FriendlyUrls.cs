// Stand-in for Microsoft.AspNet.FriendlyUrls (not served), written from the Web site's calls:
// extensionless URLs for the site's .aspx pages, the SwitchView route that records the chosen view,
// and the mobile view, in which a page whose master is X.master renders with X_Mobile.master.
namespace Microsoft.AspNet.FriendlyUrls
{
    using System.Web;
    using System.Web.Compilation;
    using System.Web.Hosting;
    using System.Web.Routing;
    using System.Web.UI;
    using Microsoft.AspNet.FriendlyUrls.Resolvers;

    /// <summary>
    /// Off leaves a request that names the .aspx file served as it is.
    /// </summary>
    public enum RedirectMode
    {
        Off = 0
    }

    public class FriendlyUrlSettings
    {
        public RedirectMode AutoRedirectMode { get; set; }
    }

    public static class FriendlyUrlsRouteCollectionExtensions
    {
        public const string SwitchViewRouteName = "AspNet.FriendlyUrls.SwitchView";

        public static void EnableFriendlyUrls(this RouteCollection routes, FriendlyUrlSettings settings)
        {
            routes.Add(SwitchViewRouteName, new Route("__FriendlyUrls_SwitchView/{view}",
                new RouteValueDictionary { { "__FriendlyUrls_SwitchViews", true } }, new SwitchViewHandler()));
            routes.Add(new Route("{*path}", null, new RouteValueDictionary { { "path", new PageExists() } }, new PageHandler()));
        }
    }

    /// <summary>
    /// Matches a URL when the site holds a page of that name plus .aspx.
    /// </summary>
    internal class PageExists : IRouteConstraint
    {
        public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            string path = values[parameterName] as string;
            return !string.IsNullOrEmpty(path) && HostingEnvironment.VirtualPathProvider.FileExists("~/" + path + ".aspx");
        }
    }

    internal class PageHandler : IRouteHandler
    {
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            string virtualPath = "~/" + requestContext.RouteData.Values["path"] + ".aspx";
            return (IHttpHandler)BuildManager.CreateInstanceFromVirtualPath(virtualPath, typeof(Page));
        }
    }

    /// <summary>
    /// Records the chosen view in a cookie and sends the browser back to ReturnUrl.
    /// </summary>
    internal class SwitchViewHandler : IRouteHandler, IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

        public void ProcessRequest(HttpContext context)
        {
            string view = (string)context.Request.RequestContext.RouteData.Values["view"];
            context.Response.Cookies.Add(new HttpCookie(WebFormsFriendlyUrlResolver.ViewCookieName, view) { Path = "/" });
            context.Response.Redirect(context.Request.QueryString["ReturnUrl"] ?? "~/", false);
        }
    }

    /// <summary>
    /// Registered in Web.config: in the mobile view, a page on X.master renders with X_Mobile.master
    /// where the site has one.
    /// </summary>
    public class FriendlyUrlsModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.PreRequestHandlerExecute += (sender, e) =>
            {
                HttpContext context = application.Context;
                Page page = context.Handler as Page;
                if (page != null && WebFormsFriendlyUrlResolver.IsMobileView(new HttpContextWrapper(context)))
                    page.PreInit += (s, a) =>
                    {
                        if (string.IsNullOrEmpty(page.MasterPageFile))
                            return;
                        string mobile = page.MasterPageFile.Substring(0, page.MasterPageFile.Length - ".master".Length) + "_Mobile.master";
                        if (HostingEnvironment.VirtualPathProvider.FileExists(mobile))
                            page.MasterPageFile = mobile;
                    };
            };
        }

        public void Dispose()
        {
        }
    }
}

namespace Microsoft.AspNet.FriendlyUrls.Resolvers
{
    using System.Web;

    public static class WebFormsFriendlyUrlResolver
    {
        internal const string ViewCookieName = "__FriendlyUrls_View";

        /// <summary>
        /// The view chosen through the switch route, else the browser's own mobile flag.
        /// </summary>
        public static bool IsMobileView(HttpContextBase httpContext)
        {
            HttpCookie chosen = httpContext.Request.Cookies[ViewCookieName];
            if (chosen != null)
                return chosen.Value == "Mobile";
            return httpContext.Request.Browser.IsMobileDevice;
        }
    }
}
