// Stand-in for Syncfusion's Grid web control (paid, not served): renders the bound rows as an HTML
// table of its visible columns.
namespace Syncfusion.JavaScript.Web
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Syncfusion.JavaScript.Models;

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class Grid : WebControl
    {
        private List<object> rows = new List<object>();

        public Grid()
            : base(HtmlTextWriterTag.Table)
        {
            this.Columns = new List<Column>();
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<Column> Columns { get; private set; }

        public object DataSource { get; set; }

        public override void DataBind()
        {
            base.DataBind();
            IEnumerable source = this.DataSource as IEnumerable;
            this.rows = source == null ? new List<object>() : source.Cast<object>().ToList();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            List<Column> visibles = this.Columns.Where(c => c.Visible).ToList();
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (Column c in visibles)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.WriteEncodedText(c.Field);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            foreach (object row in this.rows)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                foreach (Column c in visibles)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.WriteEncodedText(DataBinder.Eval(row, c.Field, "{0}"));
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
        }
    }
}
