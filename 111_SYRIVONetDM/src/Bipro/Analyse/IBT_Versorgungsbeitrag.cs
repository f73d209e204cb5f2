/*
 * Describes a provision contribution as read/write properties. Each one is Nullable, so a missing
 * amount, month, payment mode or flag stays null rather than reading as zero, false or a default
 * value.
 */
using System;


using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
    public interface IBT_Versorgungsbeitrag
    {
        Nullable<BT_ST_RechtlicheGestaltung> ArtID { get; set; }
        Nullable<decimal> Betrag { get; set; }
        Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Monat> BeginnMonat { get; set; }
        Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Monat> EndeMonat { get; set; }
        Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise> Zahlungsweise { get; set; }
        Nullable<int> AnzahlBeitraegeImJahr { get; set; }
        Nullable<bool> BeitragDesPartners { get; set; }
        Nullable<decimal> AGBetrag { get; set; }
    }
}
