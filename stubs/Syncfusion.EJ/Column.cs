// Stand-in for Syncfusion's grid column (paid, not served): the bound field and whether it is shown.
namespace Syncfusion.JavaScript.Models
{
    public class Column
    {
        public Column()
        {
            this.Visible = true;
        }

        public string Field { get; set; }

        public bool Visible { get; set; }
    }
}
