/*
 * Mobile master page code-behind whose Page_Load handler is empty, so it adds no server-side
 * behavior.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Web
{
    public partial class Site_Mobile : MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
