/*
 * Holds an operator's ID, code and name with no table or length attributes, so no attribute limits
 * the strings.
 */
namespace EntitiesControlOperaciones.Gas.Otros
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class Operario
    {
        public int ID { get; set; }

        public string Codigo { get; set; }

        public string Nombre { get; set; }
    }
}
