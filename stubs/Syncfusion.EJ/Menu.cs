// Stand-in for Syncfusion's Menu web control (paid, not served): renders the markup written inside
// it, such as a list of links, in a div.
namespace Syncfusion.JavaScript.Web
{
    using System.Web.UI;
    using System.Web.UI.WebControls;

    [ParseChildren(false)]
    [PersistChildren(true)]
    public class Menu : WebControl
    {
        public Menu()
            : base(HtmlTextWriterTag.Div)
        {
        }
    }
}
