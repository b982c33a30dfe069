/*
 * Describes one row of a campaign report that names a centro, contrata and tipo by both Id and
 * display value. Fifty-two nullable week slots carry per-week counts, followed by non-nullable
 * totals and a decimal average. The class declares no mapping attributes and no key, so its
 * property names must match the incoming columns for values to land in the right place.
 */
namespace EntitiesControlOperaciones.Electricidad.SP
{
    using System;

    public class InformeMedidaIndustrialCampaña
    {
        /// <summary>
        /// The Id fields are non-nullable, so every row must name a centro, contrata and tipo.
        /// TipoOS is an int, while Centro and Contrata are strings.
        /// </summary>
        public int IdCentro { get; set; }
        public int IdContrata { get; set; }
        public int IdTipoOS { get; set; }
        public string Centro { get; set; }
        public string Contrata { get; set; }
        public int TipoOS { get; set; }
        /// <summary>
        /// Semana1 to Semana52 are separate properties, not an array, so code that picks a week by
        /// number must turn the number into a property name (week 7 becomes Semana7). A null slot
        /// means no value came back for that week, which differs from a count of 0.
        /// </summary>
        public Nullable<int> Semana1 { get; set; }
        public Nullable<int> Semana2 { get; set; }
        public Nullable<int> Semana3 { get; set; }
        public Nullable<int> Semana4 { get; set; }
        public Nullable<int> Semana5 { get; set; }
        public Nullable<int> Semana6 { get; set; }
        public Nullable<int> Semana7 { get; set; }
        public Nullable<int> Semana8 { get; set; }
        public Nullable<int> Semana9 { get; set; }
        public Nullable<int> Semana10 { get; set; }
        public Nullable<int> Semana11 { get; set; }
        public Nullable<int> Semana12 { get; set; }
        public Nullable<int> Semana13 { get; set; }
        public Nullable<int> Semana14 { get; set; }
        public Nullable<int> Semana15 { get; set; }
        public Nullable<int> Semana16 { get; set; }
        public Nullable<int> Semana17 { get; set; }
        public Nullable<int> Semana18 { get; set; }
        public Nullable<int> Semana19 { get; set; }
        public Nullable<int> Semana20 { get; set; }
        public Nullable<int> Semana21 { get; set; }
        public Nullable<int> Semana22 { get; set; }
        public Nullable<int> Semana23 { get; set; }
        public Nullable<int> Semana24 { get; set; }
        public Nullable<int> Semana25 { get; set; }
        public Nullable<int> Semana26 { get; set; }
        public Nullable<int> Semana27 { get; set; }
        public Nullable<int> Semana28 { get; set; }
        public Nullable<int> Semana29 { get; set; }
        public Nullable<int> Semana30 { get; set; }
        public Nullable<int> Semana31 { get; set; }
        public Nullable<int> Semana32 { get; set; }
        public Nullable<int> Semana33 { get; set; }
        public Nullable<int> Semana34 { get; set; }
        public Nullable<int> Semana35 { get; set; }
        public Nullable<int> Semana36 { get; set; }
        public Nullable<int> Semana37 { get; set; }
        public Nullable<int> Semana38 { get; set; }
        public Nullable<int> Semana39 { get; set; }
        public Nullable<int> Semana40 { get; set; }
        public Nullable<int> Semana41 { get; set; }
        public Nullable<int> Semana42 { get; set; }
        public Nullable<int> Semana43 { get; set; }
        public Nullable<int> Semana44 { get; set; }
        public Nullable<int> Semana45 { get; set; }
        public Nullable<int> Semana46 { get; set; }
        public Nullable<int> Semana47 { get; set; }
        public Nullable<int> Semana48 { get; set; }
        public Nullable<int> Semana49 { get; set; }
        public Nullable<int> Semana50 { get; set; }
        public Nullable<int> Semana51 { get; set; }
        public Nullable<int> Semana52 { get; set; }
        /// <summary>
        /// TotalAR, PendientesOT, AcumuladoOA and PendientesON are non-nullable ints, so a row
        /// always carries them and a missing source value cannot be represented.
        /// </summary>
        public int TotalAR { get; set; }
        /// <summary>
        /// Promedio is decimal, so unlike the integer week slots it can hold a fractional average
        /// such as 12.5.
        /// </summary>
        public decimal Promedio { get; set; }
        public int PendientesOT { get; set; }
        public int AcumuladoOA { get; set; }
        public int PendientesON { get; set; }
    }
}
