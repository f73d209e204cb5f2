/*
 * Builds a two-column comparison table of care-rate and contribution figures for two product
 * versions and appends it to a shared output list; a static helper also gathers up to three
 * product versions into a list. BausteinKompassTabelle writes rows in a fixed display order:
 * spacing and heading, ambulant rates for Stufe 0 to III, stationary rates, then monthly
 * contributions. For each version it takes the first tariff of five kinds; a missing tariff leaves
 * its amount at zero. Row styling is set on Last() right after each Add, so those pairs must stay
 * together. Both versions must be non-null, since their members are called directly.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege
{
    public partial class BT_PflegeRechnerOF : BT_KrankenOF
    {

        #region StaticMethoden
        /// <summary>
        /// Prüft auf welche Versionen vorhanden sind und gibt diese als Liste zurück.
        /// </summary>
        private static List<BT_KrankenProdukt> GetVariantenProduktliste(BT_KrankenProdukt _produktVersion1, BT_KrankenProdukt _produktVersion2, BT_KrankenProdukt _produktVersion3)
        {
            // Keeps the order version 1, 2, 3 and skips nulls, so list positions need not match
            // version numbers: with only versions 1 and 3 set, version 3 sits at index 1. The
            // result is never null but can be empty.
            List<BT_KrankenProdukt> versionenTarif = new List<BT_KrankenProdukt>();
            if (_produktVersion1 != null)
            {
                versionenTarif.Add(_produktVersion1);
            }
            if (_produktVersion2 != null)
            {
                versionenTarif.Add(_produktVersion2);
            }
            if (_produktVersion3 != null)
            {
                versionenTarif.Add(_produktVersion3);
            }
            return versionenTarif;
        }

        #endregion

        /// <summary>
        /// Fügt die Punkttabelle für die kompasswerte ein
        /// </summary>
        private void BausteinKompassTabelle(List<BT_AusgabeObjekt> _kurzAusgabe, BT_KrankenProdukt _produktVersion1, BT_KrankenProdukt _produktVersion2)
        {
            // FirstOrDefault yields null when the product has no tariff of that kind, which the
            // null checks further down rely on; if several exist, only the first is used.
            BT_Tarif tarifPQPTK100_1 = _produktVersion1.HoleTarife(BT_Tarif.KV_TARIFE.PQPTK100).FirstOrDefault();
            BT_Tarif tarifPQPTK300_1 = _produktVersion1.HoleTarife(BT_Tarif.KV_TARIFE.PQPTK300).FirstOrDefault();
            BT_Tarif tarifSTKTZ_1 = _produktVersion1.HoleTarife(BT_Tarif.KV_TARIFE.STKTZ).FirstOrDefault();
            BT_Tarif tarifSTSKB1_1 = _produktVersion1.HoleTarife(BT_Tarif.KV_TARIFE.STSKB1).FirstOrDefault();
            BT_Tarif tarifSTTZ_1 = _produktVersion1.HoleTarife(BT_Tarif.KV_TARIFE.STTZ).FirstOrDefault();

            // Same lookups for the second version, whose amounts fill the right-hand column.
            BT_Tarif tarifPQPTK100_2 = _produktVersion2.HoleTarife(BT_Tarif.KV_TARIFE.PQPTK100).FirstOrDefault();
            BT_Tarif tarifPQPTK300_2 = _produktVersion2.HoleTarife(BT_Tarif.KV_TARIFE.PQPTK300).FirstOrDefault();
            BT_Tarif tarifSTKTZ_2 = _produktVersion2.HoleTarife(BT_Tarif.KV_TARIFE.STKTZ).FirstOrDefault();
            BT_Tarif tarifSTSKB1_2 = _produktVersion2.HoleTarife(BT_Tarif.KV_TARIFE.STSKB1).FirstOrDefault();
            BT_Tarif tarifSTTZ_2 = _produktVersion2.HoleTarife(BT_Tarif.KV_TARIFE.STTZ).FirstOrDefault();

            // Rows are appended to the caller's list in display order, so the sequence of Add
            // calls is the layout of the table.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Mögliche monatliche Absicherungen in EUR"));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            // Header row whose two cells are the variant captions of both versions; header rows
            // pass true in the second flag position, value rows pass false.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Ambulante Leistung", GetKompassVarianteString(_produktVersion1.Produktvariante), GetKompassVarianteString(_produktVersion2.Produktvariante), false, true, false, false));

            // Last() is the row just added, so this styling must stay directly after its Add.
            _kurzAusgabe.Last().FarbigHinterlegen = BT_Hintergrundfarbe.Gelb;

            // Pflegesätze ambulant berechnen
            int[] pflegesatzAmbulantProdVers1 = BT_KrankenBasis.HolePflegesaetzeAmbulant(_produktVersion1, true);
            // Indices 0 to 3 are read below, one per Stufe, so both arrays need at least four
            // entries or an IndexOutOfRangeException is thrown.
            int[] pflegesatzAmbulantProdVers2 = BT_KrankenBasis.HolePflegesaetzeAmbulant(_produktVersion2, true);

            // Care rates are formatted with zero decimal places; the contribution rows further
            // down use two.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe 0", BT_AllgemeineFunktionen.KonvertToString(pflegesatzAmbulantProdVers1[0], 0), BT_AllgemeineFunktionen.KonvertToString(pflegesatzAmbulantProdVers2[0], 0), false, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe I", BT_AllgemeineFunktionen.KonvertToString(pflegesatzAmbulantProdVers1[1], 0), BT_AllgemeineFunktionen.KonvertToString(pflegesatzAmbulantProdVers2[1], 0), false, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe II", BT_AllgemeineFunktionen.KonvertToString(pflegesatzAmbulantProdVers1[2], 0), BT_AllgemeineFunktionen.KonvertToString(pflegesatzAmbulantProdVers2[2], 0), false, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe III", BT_AllgemeineFunktionen.KonvertToString(pflegesatzAmbulantProdVers1[3], 0), BT_AllgemeineFunktionen.KonvertToString(pflegesatzAmbulantProdVers2[3], 0), false, false, false, false));

            // Pflegesätze stationär berechnen
            int[] pflegesatzStationaerProdVers1 = BT_KrankenBasis.HolePflegesaetzeStationaer(_produktVersion1, true);
            int[] pflegesatzStationaerProdVers2 = BT_KrankenBasis.HolePflegesaetzeStationaer(_produktVersion2, true);
            // Unlike the other rows this call passes three cell strings, all empty, giving a
            // section header with blank value cells.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stationäre Leistung", "", "", "", false, true, false, false));

            _kurzAusgabe.Last().FarbigHinterlegen = BT_Hintergrundfarbe.Gelb;

            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe 0", BT_AllgemeineFunktionen.KonvertToString(pflegesatzStationaerProdVers1[0], 0), BT_AllgemeineFunktionen.KonvertToString(pflegesatzStationaerProdVers2[0], 0), false, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe I", BT_AllgemeineFunktionen.KonvertToString(pflegesatzStationaerProdVers1[1], 0), BT_AllgemeineFunktionen.KonvertToString(pflegesatzStationaerProdVers2[1], 0), false, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe II", BT_AllgemeineFunktionen.KonvertToString(pflegesatzStationaerProdVers1[2], 0), BT_AllgemeineFunktionen.KonvertToString(pflegesatzStationaerProdVers2[2], 0), false, false, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe III", BT_AllgemeineFunktionen.KonvertToString(pflegesatzStationaerProdVers1[3], 0), BT_AllgemeineFunktionen.KonvertToString(pflegesatzStationaerProdVers2[3], 0), false, false, false, false));

            // Beiträge berechnen
            decimal? ptk100MonatFest = 0;
            decimal? ptk100WertMonVers2 = 0;
            decimal ptk300WertMon = 0;
            decimal ptk300WertMonVers2 = 0;
            decimal stktzWertMon = 0;
            decimal stktzWertMonVers2 = 0;
            decimal stskb1WertMon = 0;
            decimal stskb1WertMonVers2 = 0;
            decimal sttzWertMon = 0;
            decimal sttzWertMonVers2 = 0;
            // Each amount keeps its initial zero when the tariff is absent, so the sums below
            // simply leave that tariff out.
            if (tarifPQPTK100_1 != null)
            {
                ptk100MonatFest = tarifPQPTK100_1.Tarifbeitrag();
            }
            if (tarifPQPTK300_1 != null)
            {
                ptk300WertMon = tarifPQPTK300_1.BruttobeitragBeiMonatlicherZahlweise();
            }
            if (tarifSTKTZ_1 != null)
            {
                stktzWertMon = tarifSTKTZ_1.BruttobeitragBeiMonatlicherZahlweise();
            }
            if (tarifSTSKB1_1 != null)
            {
                stskb1WertMon = tarifSTSKB1_1.BruttobeitragBeiMonatlicherZahlweise();
            }
            if (tarifSTTZ_1 != null)
            {
                sttzWertMon = tarifSTTZ_1.BruttobeitragBeiMonatlicherZahlweise();
            }
            // The total is taken from the product itself rather than added up from the tariff
            // amounts; a null result becomes 0.
            decimal sumBeitragsanteileollVers1 = _produktVersion1.GetBruttoNettoBeitragWert() ?? 0;

            if (tarifPQPTK100_2 != null)
            {
                ptk100WertMonVers2 = tarifPQPTK100_2.Tarifbeitrag();
            }
            if (tarifPQPTK300_2 != null)
            {
                ptk300WertMonVers2 = tarifPQPTK300_2.BruttobeitragBeiMonatlicherZahlweise();
            }
            if (tarifSTKTZ_2 != null)
            {
                stktzWertMonVers2 = tarifSTKTZ_2.BruttobeitragBeiMonatlicherZahlweise();
            }
            if (tarifSTSKB1_2 != null)
            {
                stskb1WertMonVers2 = tarifSTSKB1_2.BruttobeitragBeiMonatlicherZahlweise();
            }
            if (tarifSTTZ_2 != null)
            {
                sttzWertMonVers2 = tarifSTTZ_2.BruttobeitragBeiMonatlicherZahlweise();
            }
            decimal sumBeitragsanteileollVers2 = _produktVersion2.GetBruttoNettoBeitragWert() ?? 0;
            // Monatliche Beiträge in EUR
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF(" ", "", "", false, true, false, false));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Monatliche Beiträge in EUR", "", false, true, false, false));

            // Sums STTZ, PQPTK300, STKTZ and STSKB1 but not PQPTK100, which has its own row.
            // Example: 12.50 + 0 + 8.00 + 0 gives 20.50, shown with two decimals.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Beitrag individuell", BT_AllgemeineFunktionen.KonvertToString(sttzWertMon + ptk300WertMon + stktzWertMon + stskb1WertMon, 2), BT_AllgemeineFunktionen.KonvertToString(sttzWertMonVers2 + ptk300WertMonVers2 + stktzWertMonVers2 + stskb1WertMonVers2, 2), false, false, false, false));
            _kurzAusgabe.Last().HorizontalTrenner = true;

            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Beitrag Tarife NPV", BT_AllgemeineFunktionen.KonvertToString(ptk100MonatFest, 2), BT_AllgemeineFunktionen.KonvertToString(ptk100WertMonVers2, 2), false, false, false, false));
            _kurzAusgabe.Last().HorizontalTrenner = true;

            // Shows a fixed 5 whenever the version's PQPTK100 amount is above zero, else 0.
            // Example: 15.00 gives 5.00, while a missing tariff (0) or a null amount gives 0.00.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Staatl. Förderung", BT_AllgemeineFunktionen.KonvertToString(ptk100MonatFest > 0 ? 5m : 0m, 2), BT_AllgemeineFunktionen.KonvertToString(ptk100WertMonVers2 > 0 ? 5m : 0m, 2), false, false, false, false));
            _kurzAusgabe.Last().HorizontalTrenner = true;

            // Comes from GetBruttoNettoBeitragWert, not from the rows above, so it need not equal
            // their sum.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Gesamtbeitrag", BT_AllgemeineFunktionen.KonvertToString(sumBeitragsanteileollVers1, 2), BT_AllgemeineFunktionen.KonvertToString(sumBeitragsanteileollVers2, 2), false, true, false, false));
            _kurzAusgabe.Last().FarbigHinterlegen = BT_Hintergrundfarbe.Gelb;
        }
    }
}
