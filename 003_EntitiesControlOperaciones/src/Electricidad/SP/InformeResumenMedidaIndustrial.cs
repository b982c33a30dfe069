/*
 * Shapes one row of a weekly summary whose only identifying column is the GrupoOS text, followed
 * by fifty-two nullable week counts and a single non-nullable pending figure. It has the same week
 * slots as InformeMedidaIndustrialCampaña but drops the centro, contrata and tipo columns and the
 * totals and average, so rows are told apart only by GrupoOS.
 */
namespace EntitiesControlOperaciones.Electricidad.SP
{
    using System;

    public class InformeResumenMedidaIndustrial
    {
        /// <summary>
        /// GrupoOS is the only label and no key is declared, so nothing in this class stops two
        /// rows from carrying the same group.
        /// </summary>
        public string GrupoOS { get; set; }
        /// <summary>
        /// Each week is its own nullable property from Semana1 to Semana52. A null marks a week
        /// with no returned value and needs a null check before summing, because adding null to an
        /// int? yields null (5 + null gives null).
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
        /// SemanaActualPendientes is a plain int, so it is always present and defaults to 0 when
        /// not filled.
        /// </summary>
        public int SemanaActualPendientes { get; set; }
    }
}
