/*
 * Builds the screen rows of the "Alter" contract section for a pension commitment. The constructor
 * reads the commitment's current retirement provision and its previous reinsurance once. The three
 * overrides then add rows to the given expander: the funding ratio, the previous reinsurance, and
 * the current benefit. The current benefit is labelled as a lump sum or a monthly pension
 * depending on the payout and TOP-Barwert mode.
 */
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BavOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

namespace SYRIVO.Net.BL.BavOF.Pensionszusage
{
    /// <summary>
    /// Bildschirmausgaben für den Vertragsabschnitt "Alter"
    /// </summary>
    public class BT_PzBildschirmausgabeAlter : BT_PzBildschirmausgabe
    {
        private BT_AltersVersorgung Altersversorgung { get; set; }

        private BT_AltersVersorgung BisherigeAltersversorgung { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BT_PzBildschirmausgabeAlter(BT_Zusage zusage, BT_Produkt produkt, BT_Person vp, BT_Geschaeftsvorgang daten)
            : base(zusage, produkt, vp, daten)
        {
            // Both provisions are read only once here, so later changes to the commitment are not
            // reflected in the output.
            Altersversorgung = zusage.GetVersorgung<BT_AltersVersorgung>(false);
            BisherigeAltersversorgung = zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>(false);
        }

        /// <summary>
        /// Ausfinanzierungsgrad für die Altersversorgung
        /// </summary>
        public override void AddAusgabeAusfinanzierungsgrad(BT_ExpanderObjekt expander)
        {
            AddBildschirmausgabeAusfinanzierungsgrad(expander, Altersversorgung, @"Altersleistung");
        }

        /// <summary>
        /// Bisherige Altersleistung
        /// </summary>
        public override void AddAusgabeBisherigeRueckdeckung(BT_ExpanderObjekt expander)
        {
            // Without a previous provision the row shows "Keine", not the KeineRueckdeckung
            // constant.
            if (BisherigeAltersversorgung == null)
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts(@"Altersleistung", @"Keine", false, false));
                return;
            }

            // Only Einmalig_6 gets the capital label; every other payout, including a missing one,
            // is shown as a monthly pension.
            if (BisherigeAltersversorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Altersleistung Voraussichtliches Ablaufkapital", BisherigeAltersversorgung.Betrag, true));
            }
            else
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Altersleistung Voraussichtliche monatliche Ablaufrente", BisherigeAltersversorgung.Betrag, true));
            }
        }

        /// <summary>
        /// Zur Hauptversicherungszeit
        /// </summary>
        public override void AddAusgabeLeistung(BT_ExpanderObjekt expander)
        {
            if (Altersversorgung == null)
            {
                return;
            }

            // BOLZ shows Betrag, otherwise RuckzudeckendeLeistung is shown, and null counts as 0;
            // for example, a non-BOLZ provision with RuckzudeckendeLeistung 250 and monthly payout
            // gives "Mtl. Altersrente ab Alter" with 250.
            decimal betrag = (IstBolz ? Altersversorgung.Betrag : Altersversorgung.RuckzudeckendeLeistung) ?? 0;

            if (betrag > 0)
            {
                // TOP-Barwert forces the lump-sum label even when the payout is monthly; a payout
                // that is neither one-off nor monthly, without TOP-Barwert, adds no row.
                if (Altersversorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 || IstTopBarwertorientiert)
                {
                    expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Einmaliges Alterskapital zum Alter " + HvEndalter, betrag, true));
                }
                else if (Altersversorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                {
                    expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Mtl. Altersrente ab Alter " + HvEndalter, betrag, true));
                }
            }
            else if (!IstBolz)
            {
                // With an amount of zero or missing, BOLZ adds nothing, while non-BOLZ shows the
                // row with KeineRueckdeckung as its value, chosen by the same payout rules as
                // above.
                if (Altersversorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 || IstTopBarwertorientiert)
                {
                    expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Einmaliges Alterskapital zum Alter " + HvEndalter, KeineRueckdeckung, false, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true));
                }
                else if (Altersversorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                {
                    expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Mtl. Altersrente ab Alter " + HvEndalter, KeineRueckdeckung, false, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true));
                }
            }
        }
    }
}
