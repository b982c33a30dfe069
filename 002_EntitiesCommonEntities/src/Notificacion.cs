/*
 * Maps a notification with a required description of up to 255 characters and its notification
 * type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EntitiesCommon.Entities
{
    [Table("Notificacion")]
    public class Notificacion
    {        
        public int ID { get; set; }        
        [Required]
        [StringLength(255)]
        public string Descripcion { get; set; }
        
        public int IdTipoNotificacion { get; set; }

        /// <summary>
        /// Virtual, so a proxy can load the type lazily.
        /// </summary>
        public virtual TipoNotificacion TipoNotificacion { get; set; }
    }
}
