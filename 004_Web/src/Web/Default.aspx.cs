/*
 * On every request, postbacks included, the page rebuilds a fixed list of six Orders rows and
 * hands it to the ucData user control. That control binds its grid to the rows and limits which
 * week columns are visible.
 */
using Syncfusion.JavaScript.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.UserControls;

namespace Web
{
    public partial class _Default : Page
    {
        protected ucDatosInformeResumenMI ucData;
        private List<Orders> order = new List<Orders>();

        protected void Page_Load(object sender, EventArgs e)
        {
            BindDataSource();
        }

        private void BindDataSource()
        {
            // Emptying the list first means a repeated call binds exactly these six rows instead
            // of piling up duplicates.
            order.Clear();

            order.Add(new Orders("ALFKI", 10, 20, 30, 40, 50, 60, 70, 80, 90, 100));
            order.Add(new Orders("ANATR", 15, 25, 35, 45, 55, 65, 75, 85, 95, 105));
            order.Add(new Orders("ANTON", 20, 30, 40, 50, 60, 70, 80, 90, 100, 110));
            order.Add(new Orders("BLONP", 25, 35, 45, 55, 65, 75, 85, 95, 105, 115));
            order.Add(new Orders("BOLID", 30, 40, 50, 60, 70, 80, 90, 100, 110, 120));
            order.Add(new Orders("TARTS", 40, 50, 60, 70, 80, 90, 100, 110, 120, 130));
            
            // Passing 5 keeps columns Week1 through Week5 visible and hides any Week column
            // numbered above 5.
            ucData.SetDataSource(order, 5);
        }
    }
}
