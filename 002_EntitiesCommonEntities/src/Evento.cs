/*
 * Maps a dated event to the Evento table; its description is required and limited to 255
 * characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EntitiesCommon.Entities
{
    [Table("Evento")]
    public class Evento
    {
        public int ID { get; set; }
        [Required]
        [StringLength(255)]
        public string Descripcion { get; set; }
        public DateTime Fecha { get; set; }
    }
}
