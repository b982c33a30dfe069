/*
 * Wraps a Syncfusion grid of per-week figures. SetDataSource rebinds the grid to a list of Orders
 * and then shows only the week columns up to a given number. On load, the grid is registered as a
 * postback control so its requests cause full postbacks rather than partial updates.
 */
using Syncfusion.JavaScript.Models;
using Syncfusion.JavaScript.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Web.UserControls
{
    public partial class ucDatosInformeResumenMI : System.Web.UI.UserControl
    {

        public Grid Grid
        {
            get
            {
                return gridResumenMI;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            ScriptManager scriptMgr = ScriptManager.GetCurrent(this.Page);
            scriptMgr.RegisterPostBackControl(this.FindControl("gridResumenMI"));
        }

        public void SetDataSource(IEnumerable<Orders> listaDatos, int indexWeekVisible)
        {
            gridResumenMI.DataSource = null;
            gridResumenMI.DataSource = listaDatos;
            gridResumenMI.DataBind();

            foreach (var c in gridResumenMI.Columns.Where(x => x.Field.StartsWith("Week")))
            {
                int nWeek = 0;
                // Strips the four-character "Week" prefix, so "Week7" parses to 7 and is shown
                // only if 7 <= indexWeekVisible. A non-numeric suffix leaves that column's
                // visibility unchanged.
                if (int.TryParse(c.Field.Remove(0, 4), out nWeek))
                    c.Visible = nWeek <= indexWeekVisible;
            }
        }
    }
}
