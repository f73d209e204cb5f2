/*
 * Holds the Brutto and Netto contributions of one additional cover per Zahlungsweise and writes
 * them into its BiPRO cover object.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
#pragma warning disable SA1649 // File name must match first type name

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201604
{
    /// <summary>
    /// Das ist das Rechenmodul für die Ermittlung der Beiträge für die Zusatzleistungen unter Berücksichtigung von Abmeldetarifen.
    /// </summary>
    internal class ZusatzleistungenInfos
    {
        /// <summary>
        /// Its keys decide which Zahlungsweisen SchreibeBeiträgeInBiPRO writes; Nettobeiträge must
        /// hold an entry for each of them.
        /// </summary>
        public Dictionary<BT_ST_Zahlungsweise, decimal> BruttoBeiträge { get; set; }

        public Dictionary<BT_ST_Zahlungsweise, decimal> Nettobeiträge { get; set; }

        public BT_KfzZusatzVersicherung BiPRODeckung { get; set; }

        public decimal BasisZahlweiseZuAbschlag { get; set; }

        public ZusatzleistungenInfos()
        {
            BruttoBeiträge = new Dictionary<BT_ST_Zahlungsweise, decimal>();
            Nettobeiträge = new Dictionary<BT_ST_Zahlungsweise, decimal>();
            // Starts as an empty BT_KfzZusatzVersicherung, so SchreibeBeiträgeInBiPRO has a target
            // even when no other cover object was assigned.
            BiPRODeckung = new BT_KfzZusatzVersicherung();
            BasisZahlweiseZuAbschlag = 0.0m;
        }

        public void SchreibeBeiträgeInBiPRO()
        {
            foreach (BT_ST_Zahlungsweise zahlungsweise in BruttoBeiträge.Keys)
            {
                BiPROZugriffProduktbaustein.SetBeitrag(BiPRODeckung, BruttoBeiträge[zahlungsweise], zahlungsweise, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                // The Nettobeiträge indexer throws KeyNotFoundException when a Brutto
                // Zahlungsweise is missing there; Netto entries without a matching Brutto key are
                // never written.
                BiPROZugriffProduktbaustein.SetBeitrag(BiPRODeckung, Nettobeiträge[zahlungsweise], zahlungsweise, BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
            }
        }
    }
}
