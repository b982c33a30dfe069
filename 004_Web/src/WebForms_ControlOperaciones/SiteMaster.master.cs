/*
 * Master page code-behind whose logout handler ends the user's session and forms authentication.
 */
using Syncfusion.JavaScript.Models;
using Syncfusion.JavaScript.Web;
using System;
using System.Web;
using System.Web.Routing;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebForms_ControlOperaciones
{
    public partial class SiteMaster : MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        protected void Unnamed_LoggingOut(object sender, LoginCancelEventArgs e)
        {
            Session.Clear();
            FormsAuthentication.SignOut();
            // Passing true ends the response right after the redirect, so no further page
            // processing runs once the session and ticket are gone.
            Context.Response.Redirect("~/Account/Login.aspx", true);
        }
    }
}
