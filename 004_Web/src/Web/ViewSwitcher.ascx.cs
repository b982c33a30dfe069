/*
 * Supplies the current view, the alternate view and a switch URL for toggling between the mobile
 * and desktop views. On load it asks the FriendlyUrls resolver which view is active and records
 * the other view as the alternate. It then builds SwitchUrl from the FriendlyUrls switch-view
 * route. If that route is not registered, the control hides itself and SwitchUrl stays null.
 */
using Microsoft.AspNet.FriendlyUrls;
using Microsoft.AspNet.FriendlyUrls.Resolvers;
using System;
using System.Web;
using System.Web.Routing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web
{
    public partial class ViewSwitcher : System.Web.UI.UserControl
    {
        protected string CurrentView { get; private set; }
        protected string AlternateView { get; private set; }
        protected string SwitchUrl { get; private set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            bool isMobile = WebFormsFriendlyUrlResolver.IsMobileView(new HttpContextWrapper(Context));
            CurrentView = isMobile ? "Mobile" : "Desktop";
            AlternateView = isMobile ? "Desktop" : "Mobile";

            // Get the Switch URL
            string switchRouteName = "AspNet.FriendlyUrls.SwitchView";

            var route = RouteTable.Routes[switchRouteName];
            if (route == null)
            {
                // The route hasn't been set, so we presume Friendly URLs are disabled
                Visible = false;
            }
            else
            {
                // The route values request the alternate view and mark the request as a view
                // switch.
                string switchUrl = GetRouteUrl(switchRouteName, new { view = AlternateView, __FriendlyUrls_SwitchViews = true });
                // The raw URL, query string included, is URL-encoded into ReturnUrl so the visitor
                // can be sent back to the same page after switching.
                switchUrl += "?ReturnUrl=" + HttpUtility.UrlEncode(Request.RawUrl);

                SwitchUrl = switchUrl;
            }
        }
    }
}
