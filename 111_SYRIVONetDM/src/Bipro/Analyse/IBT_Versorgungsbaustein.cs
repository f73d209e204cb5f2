/*
 * Describes one provision component for the analysis as read/write properties. Every member except
 * Beschreibung is Nullable, so an unset value stays null instead of reading as zero or a default.
 */
using System;


using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
    public interface IBT_Versorgungsbaustein
    {
        Nullable<BT_ST_Versorgungsart> ArtID { get; set; }
        Nullable<decimal> Wert { get; set; }
        Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Waehrungsschluessel> Waehrung { get; set; }
        Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise> Auszahlungsweise { get; set; }
        Nullable<int> Pflegestufe { get; set; }
        Nullable<decimal> GewichteterWertHeute { get; set; }
        Nullable<decimal> GewichteterWertRentenBeginn { get; set; }
        string Beschreibung { get; set; }
        Nullable<BT_ST_BuArtID> BuArtID { get; set; }
    }
}
