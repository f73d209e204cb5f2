/*
 * Maps a payment-frequency code to BT_ST_Zahlungsweise: 1, 2, 4 and 12 each have their own value.
 * Every other input, null and 0 included, yields Beitragsfrei_9, so the nullable result is never
 * null.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace BiPROEnumModell.Allgemein
{
    /// <summary>
    /// Hilfsklasse für Mappings mit dem Datentyp Zahlungsweise.
    /// </summary>
    public class ZahlweiseHelper
    {
        public virtual BT_ST_Zahlungsweise? GetZahlungsweise(int? zahlweise)
        {
            switch (zahlweise)
            {
                case 1:
                    return BT_ST_Zahlungsweise.Jaehrlich_1;
                case 2:
                    return BT_ST_Zahlungsweise.Halbjaehrlich_2;
                case 4:
                    return BT_ST_Zahlungsweise.Vierteljaehrlich_4;
                case 12:
                    return BT_ST_Zahlungsweise.Einmalig_6;
                default:
                    return BT_ST_Zahlungsweise.Beitragsfrei_9;
            }
        }
    }
}
