/*
 * Builds the on-screen output rows for the survivors' part of a pension commitment by adding
 * labelled rows to a supplied expander. The constructor reads the current and the previous
 * survivors' provision, and each override renders from them. The benefit section picks a lump-sum
 * or a monthly layout from the payout mode and the barwert flag. In the lump-sum IstBolz case,
 * rows come from the tariff's death-benefit output, which GetTarifAusgabeTodesfallleistung builds
 * by choosing a LebenOF routine that fits the main component's type. The monthly case can split
 * into rows before and after the start of retirement benefits when the commitment also holds
 * retirement and disability provisions.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.BavOF.Pensionszusage
{
    public class BT_PzBildschirmausgabeWitwen : BT_PzBildschirmausgabe
    {
        private BT_WitwenVersorgung Witwenversorgung { get; set; }
        private BT_WitwenVersorgung BisherigeWitwenversorgung { get; set; }

        public BT_PzBildschirmausgabeWitwen(BT_Zusage zusage, BT_Produkt produkt, BT_Person vp, BT_Geschaeftsvorgang daten)
            : base(zusage, produkt, vp, daten)
        {
            Witwenversorgung = zusage.GetVersorgung<BT_WitwenVersorgung>();
            BisherigeWitwenversorgung = zusage.GetBisherigeRueckdeckung<BT_WitwenVersorgung>();
        }

        public override void AddAusgabeAusfinanzierungsgrad(BT_ExpanderObjekt expander)
        {
            AddBildschirmausgabeAusfinanzierungsgrad(expander, Witwenversorgung, "Hinterbliebenenleistung");
        }

        public override void AddAusgabeBisherigeRueckdeckung(BT_ExpanderObjekt expander)
        {
            // A missing previous provision is shown as a plain text row rather than an amount.
            if (BisherigeWitwenversorgung == null)
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Hinterbliebenenleistung", "Keine"));
                return;
            }
            // A single payout (Einmalig_6) is labelled as capital; every other payout mode is
            // labelled as a pension.
            if (BisherigeWitwenversorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Hinterbliebenenleistung Aktuelles Hinterbliebenenkapital", BisherigeWitwenversorgung.Betrag));
            }
            else
            {
                expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Hinterbliebenenleistung Aktuelle Hinterbliebenenrente", BisherigeWitwenversorgung.Betrag));
            }
        }

        public override void AddAusgabeLeistung(BT_ExpanderObjekt expander)
        {
            if (Witwenversorgung == null)
            {
                return;
            }

            var tAA = new BT_PzuDruckHelper(Daten as BT_TAA);

            // Without IstBolz, the amount comes from the reinsured death benefit after pension
            // start held in the Daten-based helper, not from the provision.
            var witwenrente = IstBolz ? Witwenversorgung.Betrag : tAA.RzdLeistungTodNachRentenbeginn;

            if ((witwenrente ?? 0) > 0)
            {
                // A top-barwert-oriented commitment is shown as a lump sum even when the provision
                // pays monthly.
                if (Witwenversorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 || IstTopBarwertorientiert)
                {
                    if (IstBolz)
                    {
                        var tAusgabeInvabilitaet = GetTarifAusgabeTodesfallleistung();
                        if (tAusgabeInvabilitaet.Count > 0)
                        {
                            // Leading rows of the tariff output are dropped, two when there are
                            // more than two rows and otherwise one. Example: 5 rows show the last
                            // 3, and 2 rows show only the second. A single row leaves only the
                            // heading.
                            var skip = tAusgabeInvabilitaet.Count > 2 ? 2 : 1;
                            expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Einmaliges Hinterbliebenenkapital"));
                            expander.KindAusgabeObjekte.AddRange(tAusgabeInvabilitaet.Skip(skip));
                        }
                    }
                    else
                    {
                        expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Einmaliges Hinterbliebenenkapital", witwenrente));
                    }
                }
                else if (Witwenversorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                {
                    // The split display needs a percentage on the provision and both retirement
                    // and disability provisions on the commitment; otherwise a single monthly row
                    // is shown.
                    if (Witwenversorgung.Prozentsatz.HasValue && Zusage.HatAltersversorgung() && Zusage.HatInvalidenversorgung())
                    {
                        var rzdWitwenrenteNachAltersleistungsbeginn = Zusage.GetRzdTodAbAltersleistungsbeginnAusTopVorgabe();
                        expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Mtl. Hinterbliebenenrente bis Altersleistungsbeginn", witwenrente));
                        expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Mtl. Hinterbliebenenrente ab Altersleistungsbeginn", rzdWitwenrenteNachAltersleistungsbeginn));
                    }
                    else
                    {
                        expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Mtl. Hinterbliebenenrente", witwenrente));
                    }
                }
            }
            else
            {
                // With no positive amount, the same layout choice yields KeineRueckdeckung rows;
                // payout modes other than single or monthly add nothing.
                if (Witwenversorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 || IstTopBarwertorientiert)
                {
                    expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Einmaliges Hinterbliebenenkapital", KeineRueckdeckung));
                }
                else if (Witwenversorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                {
                    expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Mtl. Hinterbliebenenrente", KeineRueckdeckung));
                }
            }
        }

        /// <summary>
        /// Collects the tariff's death-benefit output rows into a new list. The checks on Hv run in
        /// a fixed order, so a component matching several of them gets the first routine that
        /// matches. The general death-benefit routine serves as the fallback.
        /// </summary>
        private List<BT_AusgabeObjekt> GetTarifAusgabeTodesfallleistung()
        {
            var ausgabe = new List<BT_AusgabeObjekt>();
            var lebenOF = new LebenOF.BT_LebenOF(Daten);
            if (Hv.IstDaxRente())
            {
                lebenOF.BausteinBeiTod(ausgabe, Produkt);
            }
            else if (Hv.IstFondsgebunden())
            {
                lebenOF.BausteinBeiTodFondsBavPrivatRente(ausgabe, Produkt);
            }
            else if (Hv.IstRisikoKapitalOderVwltarif())
            {
                lebenOF.BausteinBeiTodKapitalRisiko(ausgabe, Produkt);
            }
            else
            {
                lebenOF.BausteinTodesfallleistung(ausgabe, Produkt, Hv);
            }
            return ausgabe;
        }
    }
}
