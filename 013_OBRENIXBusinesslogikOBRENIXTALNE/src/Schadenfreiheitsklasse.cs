namespace OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität
{
    using System;
    
    /// <summary>
    /// Holds one class row for a cover type (Deckung), giving its contribution rate from tariff
    /// year Ab_tarifjahr onward.
    /// </summary>
    public class Schadenfreiheitsklasse
    {
        public int Id { get; set; }
        public int Deckung { get; set; }
        public string Bezeichnung { get; set; }
        /// <summary>
        /// Unlike Hersteller.Reihenfolge this order value may be null, so code that sorts by it
        /// must handle rows without one.
        /// </summary>
        public Nullable<int> Reihenfolge { get; set; }
        public string Klasse { get; set; }
        public int Beitragssatz { get; set; }
        public int Ab_tarifjahr { get; set; }
        public int Wkz { get; set; }
    }
}
