// Stand-in for Syncfusion's Chart web control (paid, not served). The code only declares it, so it
// renders an empty placeholder element.
namespace Syncfusion.JavaScript.Web
{
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Chart : WebControl
    {
        public Chart()
            : base(HtmlTextWriterTag.Div)
        {
        }
    }
}
