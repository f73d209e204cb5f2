/*
 * Builds the screen output for the care-insurance calculator as an ordered list of output objects.
 * ErzeugeBildschirmausgabe runs the pre-calculation actions and checks the input. If the check
 * fails, it returns only the first message. Otherwise it sorts products and tariffs, adds the
 * insurance start row, then appends the product table and the intermediary info block.
 * BausteinKompassTabelle and BausteinGewaehlteVariante append a three-column comparison of product
 * versions and a sentence naming the chosen variant. Every helper writes into the caller's list,
 * so the order of calls is the order of rows on screen.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege
{
    public partial class BT_PflegeRechnerOF : BT_KrankenOF
    {
        #region ErzeugeBildschirmausgabe
        /// <summary>
        /// Each of the three product versions is dereferenced without a null check, so all three
        /// must be non-null. FirstOrDefault gives null when a version lacks one of the five
        /// tariffs, and the premium steps below turn such a null into 0.
        /// </summary>
        private static void BausteinKompassTabelle(List<BT_AusgabeObjekt> _kurzAusgabe, BT_KrankenProdukt _produktVersion1, BT_KrankenProdukt _produktVersion2, BT_KrankenProdukt _produktVersion3)
        {
            var t54Version1 = _produktVersion1.HoleTarife(BT_Tarif.KV_TARIFE.PV_TARIF_PVN_100).FirstOrDefault();
            var t57Version1 = _produktVersion1.HoleTarife(BT_Tarif.KV_TARIFE.KP_TARIF_PVN100).FirstOrDefault();

            var t58Version1 = _produktVersion1.HoleTarife(BT_Tarif.KV_TARIFE.KP_TARIF_PZN90).FirstOrDefault();
            var t59Version1 = _produktVersion1.HoleTarife(BT_Tarif.KV_TARIFE.KA_TARIF_KS_NPV).FirstOrDefault();
            var t60Version1 = _produktVersion1.HoleTarife(BT_Tarif.KV_TARIFE.KA_TARIF_KH_NPV).FirstOrDefault();

            var t54Version2 = _produktVersion2.HoleTarife(BT_Tarif.KV_TARIFE.PV_TARIF_PVN_100).FirstOrDefault();
            var t57Version2 = _produktVersion2.HoleTarife(BT_Tarif.KV_TARIFE.KP_TARIF_PVN100).FirstOrDefault();

            var t58Version2 = _produktVersion2.HoleTarife(BT_Tarif.KV_TARIFE.KP_TARIF_PZN90).FirstOrDefault();
            var t59Version2 = _produktVersion2.HoleTarife(BT_Tarif.KV_TARIFE.KA_TARIF_KS_NPV).FirstOrDefault();
            var t60Version2 = _produktVersion2.HoleTarife(BT_Tarif.KV_TARIFE.KA_TARIF_KH_NPV).FirstOrDefault();

            var t54Version3 = _produktVersion3.HoleTarife(BT_Tarif.KV_TARIFE.PV_TARIF_PVN_100).FirstOrDefault();
            var t57Version3 = _produktVersion3.HoleTarife(BT_Tarif.KV_TARIFE.KP_TARIF_PVN100).FirstOrDefault();

            var t58Version3 = _produktVersion3.HoleTarife(BT_Tarif.KV_TARIFE.KP_TARIF_PZN90).FirstOrDefault();
            var t59Version3 = _produktVersion3.HoleTarife(BT_Tarif.KV_TARIFE.KA_TARIF_KS_NPV).FirstOrDefault();
            var t60Version3 = _produktVersion3.HoleTarife(BT_Tarif.KV_TARIFE.KA_TARIF_KH_NPV).FirstOrDefault();

            // Two blank lines and a bold heading come first, and the header row with the three
            // variant labels is highlighted as a main heading.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Mögliche monatliche Absicherungen in EUR"));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Ambulante Leistung", "Variante 1", "Variante 2", "Variante 3", false, true, false, false));
            _kurzAusgabe.Last().FarbigHinterlegen = BT_Hintergrundfarbe.HauptUeberschrift;
            // Each care-rate result is read at indices 0 to 3, so it needs at least four entries,
            // mapped in order to Stufe 0, I, II and III. The rates are formatted with zero
            // decimals.
            var pvs = BT_KrankenBasis.HolePflegesaetzeAmbulant(_produktVersion1, true);
            var pvs2 = BT_KrankenBasis.HolePflegesaetzeAmbulant(_produktVersion2, true);
            var pvs3 = BT_KrankenBasis.HolePflegesaetzeAmbulant(_produktVersion3, true);
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe 0", BT_AllgemeineFunktionen.KonvertToString(pvs[0], 0), BT_AllgemeineFunktionen.KonvertToString(pvs2[0], 0), BT_AllgemeineFunktionen.KonvertToString(pvs3[0], 0), false, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe I", BT_AllgemeineFunktionen.KonvertToString(pvs[1], 0), BT_AllgemeineFunktionen.KonvertToString(pvs2[1], 0), BT_AllgemeineFunktionen.KonvertToString(pvs3[1], 0), false, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe II", BT_AllgemeineFunktionen.KonvertToString(pvs[2], 0), BT_AllgemeineFunktionen.KonvertToString(pvs2[2], 0), BT_AllgemeineFunktionen.KonvertToString(pvs3[2], 0), false, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe III", BT_AllgemeineFunktionen.KonvertToString(pvs[3], 0), BT_AllgemeineFunktionen.KonvertToString(pvs2[3], 0), BT_AllgemeineFunktionen.KonvertToString(pvs3[3], 0), false, false, false, false));

            var pst = BT_KrankenBasis.HolePflegesaetzeStationaer(_produktVersion1, true);
            var pst2 = BT_KrankenBasis.HolePflegesaetzeStationaer(_produktVersion2, true);
            var pst3 = BT_KrankenBasis.HolePflegesaetzeStationaer(_produktVersion3, true);
            // The cells of the stationary header row are empty because the variant columns are
            // already labelled in the ambulant header above.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stationäre Leistung", "", "", "", false, true, false, false));
            _kurzAusgabe.Last().FarbigHinterlegen = BT_Hintergrundfarbe.HauptUeberschrift;
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe 0", BT_AllgemeineFunktionen.KonvertToString(pst[0], 0), BT_AllgemeineFunktionen.KonvertToString(pst2[0], 0), BT_AllgemeineFunktionen.KonvertToString(pst3[0], 0), false, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe I", BT_AllgemeineFunktionen.KonvertToString(pst[1], 0), BT_AllgemeineFunktionen.KonvertToString(pst2[1], 0), BT_AllgemeineFunktionen.KonvertToString(pst3[1], 0), false, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe II", BT_AllgemeineFunktionen.KonvertToString(pst[2], 0), BT_AllgemeineFunktionen.KonvertToString(pst2[2], 0), BT_AllgemeineFunktionen.KonvertToString(pst3[2], 0), false, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe III", BT_AllgemeineFunktionen.KonvertToString(pst[3], 0), BT_AllgemeineFunktionen.KonvertToString(pst2[3], 0), BT_AllgemeineFunktionen.KonvertToString(pst3[3], 0), false, false, false, false));

            // The NPV premium comes from Tarifbeitrag, while the four other tariff amounts come
            // from BruttobeitragBeiMonatlicherZahlweise. A missing tariff contributes 0.
            var ges1 = t54Version1 != null ? t54Version1.Tarifbeitrag() : 0;
            var ges1pl = t59Version1?.BruttobeitragBeiMonatlicherZahlweise() ?? 0;
            var ges1pk = t60Version1?.BruttobeitragBeiMonatlicherZahlweise() ?? 0;
            var ges1k = t58Version1?.BruttobeitragBeiMonatlicherZahlweise() ?? 0;
            var ges1cpp = t57Version1?.BruttobeitragBeiMonatlicherZahlweise() ?? 0;
            // The total comes from the product's own GetBruttoNettoBeitragWert, not from adding up
            // the rows below, and a null value is shown as 0.
            var gesamt1 = _produktVersion1.GetBruttoNettoBeitragWert() ?? 0;

            var ges2 = t54Version2 != null ? t54Version2.Tarifbeitrag() : 0;
            var ges2pl = t59Version2?.BruttobeitragBeiMonatlicherZahlweise() ?? 0;
            var ges2pk = t60Version2?.BruttobeitragBeiMonatlicherZahlweise() ?? 0;
            var ges2k = t58Version2?.BruttobeitragBeiMonatlicherZahlweise() ?? 0;
            var ges2cpp = t57Version2?.BruttobeitragBeiMonatlicherZahlweise() ?? 0;
            var gesamt2 = _produktVersion2.GetBruttoNettoBeitragWert() ?? 0;

            var ges3 = t54Version3 != null ? t54Version3.Tarifbeitrag() : 0;
            var ges3pl = t59Version3?.BruttobeitragBeiMonatlicherZahlweise() ?? 0;
            var ges3pk = t60Version3?.BruttobeitragBeiMonatlicherZahlweise() ?? 0;
            var ges3k = t58Version3?.BruttobeitragBeiMonatlicherZahlweise() ?? 0;
            var ges3cpp = t57Version3?.BruttobeitragBeiMonatlicherZahlweise() ?? 0;
            var gesamt3 = _produktVersion3.GetBruttoNettoBeitragWert() ?? 0;

            // A highlighted row with a blank label and empty cells separates the benefit rows from
            // the premium block.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF(" ", "", "", "", false, true, false, false));
            // This row uses the overload with a single value text, unlike the four-column rows
            // around it.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Monatliche Beiträge in EUR", "", false, true, false, false));
            _kurzAusgabe.Last().FarbigHinterlegen = BT_Hintergrundfarbe.HauptUeberschrift;
            // The individual premium adds the monthly gross premiums of tariffs t60, t57, t58 and
            // t59 of each version. For example, 10.50 + 3.20 + 0 (missing t58) + 7.30 gives 21.00,
            // shown with two decimals.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Beitrag individuell", BT_AllgemeineFunktionen.KonvertToString(ges1pk + ges1cpp + ges1k + ges1pl, 2), BT_AllgemeineFunktionen.KonvertToString(ges2pk + ges2cpp + ges2k + ges2pl, 2), BT_AllgemeineFunktionen.KonvertToString(ges3pk + ges3cpp + ges3k + ges3pl, 2), false, false, false, false));
            _kurzAusgabe.Last().HorizontalTrenner = true;
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Beitrag Tarife NPV", ges1.KonvertToString(2), ges2.KonvertToString(2), ges3.KonvertToString(2), false, false, false, false));
            _kurzAusgabe.Last().HorizontalTrenner = true;

            // The subsidy cell shows a fixed 5 for a version whose NPV premium is above 0, and 0
            // otherwise. The value is only displayed and is not taken off any amount computed
            // here.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Abzügl. staatl. Förderung", BT_AllgemeineFunktionen.KonvertToString(ges1 > 0 ? 5 : 0, 2), BT_AllgemeineFunktionen.KonvertToString(ges2 > 0 ? 5 : 0, 2), BT_AllgemeineFunktionen.KonvertToString(ges3 > 0 ? 5 : 0, 2), false, false, false, false));
            _kurzAusgabe.Last().HorizontalTrenner = true;
            // The total row is formatted with the same flag and highlighting as the main headings.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Gesamtbeitrag", BT_AllgemeineFunktionen.KonvertToString(gesamt1, 2), BT_AllgemeineFunktionen.KonvertToString(gesamt2, 2), BT_AllgemeineFunktionen.KonvertToString(gesamt3, 2), false, true, false, false));
            _kurzAusgabe.Last().FarbigHinterlegen = BT_Hintergrundfarbe.HauptUeberschrift;
        }

        /// <summary>
        /// The chosen variant comes from the string KompassVariante, compared against the names of
        /// the compass enum values. When it is null, nothing is appended.
        /// </summary>
        private void BausteinGewaehlteVariante(List<BT_AusgabeObjekt> _kurzAusgabe, BT_KrankenProdukt _produktVersion1, BT_KrankenProdukt _produktVersion2, BT_KrankenProdukt _produktVersion3)
        {
            if (KompassVariante == null) return;
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // If no branch matches, because the string is not one of the three names or the
            // matching product is null, diff and beitrag stay 0. The sentence then names variant 0
            // with a premium of 0. With "Variante2" and a non-null second version, diff becomes 2
            // and beitrag becomes that version's total.
            var diff = 0;
            decimal? beitrag = 0;
            if (KompassVariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante1.ToString() && _produktVersion1 != null)
            {
                diff = 1;
                beitrag = _produktVersion1.GetBruttoNettoBeitragWert() ?? 0;
            }
            else if (KompassVariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante2.ToString() && _produktVersion2 != null)
            {
                diff = 2;
                beitrag = _produktVersion2.GetBruttoNettoBeitragWert() ?? 0;
            }
            else if (KompassVariante == BT_KrankenBasis.BT_KompassVarianteEnum.Variante3.ToString() && _produktVersion3 != null)
            {
                diff = 3;
                beitrag = _produktVersion3.GetBruttoNettoBeitragWert() ?? 0;
            }


            // The premium is formatted with two decimals and placed into a fixed bold sentence.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Das Angebot wird für Variante " + diff + " mit einem Gesamtbeitrag von " + beitrag.KonvertToString(2) + " EUR erstellt."));
        }
        #endregion

        /// <summary>
        /// Erzeugt die Bildschirmausgabe
        /// </summary>
        public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
        {
            var kurzausgabe = new List<BT_AusgabeObjekt>();
            // The pre-calculation actions run before the input check, and the list is created
            // first so the failure path can still return it.
            AktionenVorRechnung(false, false);

            // When the check fails, only the first message is shown, as a heading. Without
            // messages, an empty list is returned.
            if (!PruefeErfassung(false))
            {
                if (Meldungen != null && Meldungen.Count > 0)
                {
                    var meldung = Meldungen.FirstOrDefault();
                    if (meldung != null)
                        kurzausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(meldung.Text));
                }
                return kurzausgabe;
            }
            // Sorting runs before the product lookup, so which product counts as first depends on
            // this order.
            SortiereProdukte();
            SortiereTarife();
            // Selects the first sales product holding any BT_KrankenProdukt. Inside it, the first
            // such product supplies the start date, whatever its variable name suggests.
            var produkt = Verkaufsproduktlist.FirstOrDefault(v => v.Produkt.FirstOrDefault(prod => prod is BT_KrankenProdukt) != null);
            if (produkt != null)
            {
                var produktVersion3 = produkt.Produkt.FirstOrDefault(prod => prod is BT_KrankenProdukt) as BT_KrankenProdukt;
                if (produktVersion3 != null)
                {
                    // The start date is formatted as day.month.year, with centred label alignment,
                    // right-aligned value and the trailing layout arguments 2, 1 and true.
                    kurzausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Versicherungsbeginn", $"{produktVersion3.Beginn_DateTime:dd.MM.yyyy}", false, false,
                        HorizontaleAusrichtung.Zentriert, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true));
                }
            }
            // These blocks are appended even when no health product was found; in that case only
            // the start-date row is missing.
            BausteinProduktTabelle(kurzausgabe);
            ExpanderVermittlerInfo(TAA, kurzausgabe);
            return kurzausgabe;
        }
    }
}
