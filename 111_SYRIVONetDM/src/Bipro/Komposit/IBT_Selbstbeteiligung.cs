using System;
using SYRIVO.Net.DM.Bipro.Datentypen;


namespace SYRIVO.Net.DM.Bipro.Komposit
{
    /// <summary>
    /// One deductible. Wert, Minimum and Maximum are absolute amounts in the unit from Werteinheit
    /// and share the single currency in Waehrung. Minimum and Maximum apply only to ranged
    /// deductibles. Example: Wert 10 with unit days, or Minimum 500 and Maximum 2500 in EUR.
    /// </summary>
    public  interface IBT_Selbstbeteiligung
    {
        /// <summary>
        /// Art der Selbstbeteiligung
        /// </summary>
        BT_EnumSelbstbeteiligungBasis ArtID { get; set; }
        /// <summary>
        /// Absolutbetrag gem. ausgeschriebener Einheit in festen Stellen.
        /// </summary>
        Nullable<decimal> Wert { get; set; }
        /// <summary>
        /// Einheit des Absolutbetrages in Tagen, Monaten, Jahren, Wochen, Stunden, usw.
        /// </summary>
        Nullable<BT_ST_Werteinheit> Werteinheit { get; set; }
        /// <summary>
        /// Wenn Selbstbeteiligung von/bis, hier die Mindestbetragsgrenze als Absolutbetrag in festen Stellen.
        /// </summary>
        Nullable<decimal> Minimum { get; set; }
        /// <summary>
        /// Wenn Selbstbeteiligung von/bis, hier die Höchstbetragsgrenze als Absolutbetrag in festen Stellen.
        /// </summary>
        Nullable<decimal> Maximum { get; set; }
        /// <summary>
        /// Währung von Wert, Minimum und Maximum drei alphanumerische Stellen nach ISO 4217.
        /// </summary>
        Nullable<BT_ST_Waehrungsschluessel> Waehrung { get; set; }

    }
}
