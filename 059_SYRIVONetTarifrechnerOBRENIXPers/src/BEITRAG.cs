/*
 * One contribution-rate row: integer lookup keys, a validity date, amounts in euro and per mille
 * with minimum, maximum and factor, and references to its set, company, generation, year and
 * variant.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer
{
    using System;
    
    public partial class BEITRAG
    {
        public int KG { get; set; }
        public int BTRSET { get; set; }
        public int TARIFJAHR { get; set; }
        public System.DateTime GUELTIGAB { get; set; }
        public int VARIANTE { get; set; }
        public int GRUPPE { get; set; }
        public int UNTERGRUPPE { get; set; }
        public int ELEMENTID { get; set; }
        public double BEITRAGSSATZ_IN_EURO { get; set; }
        public double BEITRAGSSATZ_IN_PROMILLE { get; set; }
        public double MINDESTBEITRAG_IN_EURO { get; set; }
        public double MAXIMALBEITRAG_IN_EURO { get; set; }
        public string ERLAEUTERUNG { get; set; }
        public double FAKTOR { get; set; }
    
        public virtual BEITRAGSSET BEITRAGSSET { get; set; }
        public virtual KONZERNGESELLSCHAFT KONZERNGESELLSCHAFT { get; set; }
        public virtual TARIFGENERATION TARIFGENERATION { get; set; }
        /// <summary>
        /// The suffix 1 avoids a clash with the int property TARIFJAHR, since a class cannot hold
        /// two members with the same name.
        /// </summary>
        public virtual TARIFJAHR TARIFJAHR1 { get; set; }
        public virtual TARIFVARIANTE TARIFVARIANTE { get; set; }
    }
}
