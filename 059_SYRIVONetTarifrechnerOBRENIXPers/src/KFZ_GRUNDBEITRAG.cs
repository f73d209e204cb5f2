/*
 * A base contribution in euro with its set, year, WKZ, KG, validity date and variant, limited by a
 * MERKMAL_VON to MERKMAL_BIS range, kilometre class, regional class and cover type.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer
{
    using System;
    
    public partial class KFZ_GRUNDBEITRAG
    {
        public int BTRSET { get; set; }
        public int TARIFJAHR { get; set; }
        public int WKZ { get; set; }
        public int KG { get; set; }
        public System.DateTime GUELTIGAB { get; set; }
        public int VARIANTE { get; set; }
        public int MERKMAL_VON { get; set; }
        public int MERKMAL_BIS { get; set; }
        public int KILOMETERKLASSE { get; set; }
        public int REGIONALKLASSE { get; set; }
        public int DECKUNGSART { get; set; }
        public double BEITRAGSSATZ_IN_EURO { get; set; }
    
        public virtual BEITRAGSSET BEITRAGSSET { get; set; }
        public virtual KONZERNGESELLSCHAFT KONZERNGESELLSCHAFT { get; set; }
        public virtual TARIFGENERATION TARIFGENERATION { get; set; }
        /// <summary>
        /// The suffix 1 keeps this navigation property apart from the int property TARIFJAHR.
        /// </summary>
        public virtual TARIFJAHR TARIFJAHR1 { get; set; }
        public virtual TARIFVARIANTE TARIFVARIANTE { get; set; }
    }
}
