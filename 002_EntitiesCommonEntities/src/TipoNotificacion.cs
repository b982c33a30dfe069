/*
 * Maps a notification type with required Tipo and Color, each at most 50 characters, plus the
 * notifications of that type.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EntitiesCommon.Entities
{
    [Table("TipoNotificacion")]
    public class TipoNotificacion
    {
        public TipoNotificacion()
        {
            // Empty set, so adding notifications needs no null check.
            this.Notificacion = new HashSet<Notificacion>();
        }
       
        /// <summary>
        /// The database assigns no key; callers must set ID.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ID { get; set; }

        [Required]
        [StringLength(50)]
        public string Tipo { get; set; }

        [Required]
        [StringLength(50)]
        public string Color { get; set; }

        public virtual ICollection<Notificacion> Notificacion { get; set; }
    }
}
