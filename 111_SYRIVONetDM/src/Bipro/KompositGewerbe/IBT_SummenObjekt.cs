using System;
using SYRIVO.Net.DM.Bipro.Datentypen;


namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
    /// <summary>
    /// Control-Nummer: 277
    /// </summary>
    public  interface IBT_SummenObjekt
    {
        /// <summary>
        /// Objektart nach GDV-Definition
        /// </summary>
        string ArtID { get; set; }
        /// <summary>
        /// Erläuterung der Summe
        /// </summary>
        string Bezeichnung { get; set; }
        /// <summary>
        /// Summenhöhe
        /// </summary>
        Nullable<decimal> Wert { get; set; }
        /// <summary>
        /// Angaben über die Werteinheit der Summe
        /// </summary>
        Nullable<BT_ST_Werteinheit> Werteinheit { get; set; }
        /// <summary>
        /// Angaben über die zugrundeliegende Währung
        /// </summary>
        Nullable<BT_ST_Waehrungsschluessel> Waehrung { get; set; }
        /// <summary>
        /// Kategorisieren von Objekten in Summengruppen
        /// </summary>
        Nullable<BT_ST_SummenGruppe> SummenGruppe { get; set; }

    }
}
