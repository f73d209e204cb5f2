/*
 * Builds selection fields for filtering funds in one row of a fund portfolio: category, region,
 * special feature and minimum rating. Each static method creates a string field and reads the
 * current key for the fund share at _index. It starts the field's choice list from the matching
 * Auswahlliste call. It then appends one entry for each value that occurs among the funds of the
 * depots returned by GetGefilterteEinzeldepotListe for that share and user. The finished field
 * goes into the passed row, and only the category method returns its current key.
 */
namespace SYRIVO.Net.BL.LebenOF
{
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Returns the current category key to the caller. The field offers the base list plus only
        /// those categories that some fund in the filtered depots actually holds.
        /// </summary>
        public static string FuegeKategorieEfiHinzu(BT_Elementarprodukt _lep, BT_FondsPortfolio _fp, BT_FondsInfo _fondsInfo, int _index, BT_ErfassungsfeldInfo zeile, IBT_Benutzer _aktuellerBenutzer)
        {
            BT_ErfassungsfeldInfo<string> erfassungsfeldKategorie = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "AnlageKategorie",
                AnzeigeText = "Kategorie",
                PflichtFeld = false,
                UpdateNoetig = true
            };
            // The key is read from the share at _index, and the same index selects the share used
            // to filter the depots below, so both refer to the same fund position.
            string schluessel = BT_AnlageKategorie.GetSchluessel(_fp, _index);
            // A non-empty current key passes true as mitLeer to the list builder, while a null or
            // empty key passes false.
            bool mitLeer = !string.IsNullOrEmpty(schluessel);
            erfassungsfeldKategorie.AuswahlListe = BT_AnlageKategorie.Auswahlliste(mitLeer);
            erfassungsfeldKategorie.Wert = schluessel;
            zeile.Add(erfassungsfeldKategorie);
            // ElementAtOrDefault yields null instead of throwing when _index lies past the
            // portfolio's shares, so fa may be null when passed on.
            BT_FondsAnteil fa = _fp.FondsAnteil.ElementAtOrDefault(_index);
            List<BT_Depot> depotListe = _fondsInfo.GetGefilterteEinzeldepotListe(_lep, _fp, fa, _aktuellerBenutzer);

            // Entries are appended after the base list in a fixed order, each at most once. For
            // example, depots holding only an equity fund and a bond fund give the base list
            // followed by Aktienfonds, then Rentenfonds. An empty depot list leaves only the base
            // list.
            if (depotListe.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.AnlageKategorie == BT_ST_AnlageKategorie.Aktienfonds)))
            {
                erfassungsfeldKategorie.AuswahlListe.Add(BT_AnlageKategorie.Aktienfonds.AuswahlEintrag);
            }
            if (depotListe.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.AnlageKategorie == BT_ST_AnlageKategorie.Mischfonds)))
            {
                erfassungsfeldKategorie.AuswahlListe.Add(BT_AnlageKategorie.Mischfonds.AuswahlEintrag);
            }
            if (depotListe.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.AnlageKategorie == BT_ST_AnlageKategorie.Rentenfonds)))
            {
                erfassungsfeldKategorie.AuswahlListe.Add(BT_AnlageKategorie.Rentenfonds.AuswahlEintrag);
            }
            if (depotListe.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.AnlageKategorie == BT_ST_AnlageKategorie.Dachfonds)))
            {
                erfassungsfeldKategorie.AuswahlListe.Add(BT_AnlageKategorie.Dachfonds.AuswahlEintrag);
            }
            return schluessel;
        }

        /// <summary>
        /// Follows the same pattern as the category field, but this field is added to the row only
        /// after its list is complete, and nothing is returned.
        /// </summary>
        public static void FuegeRegionEfiHinzu(BT_Elementarprodukt _lep, BT_FondsPortfolio _fp, BT_FondsInfo _fondsInfo, int _index, BT_ErfassungsfeldInfo zeile, IBT_Benutzer _aktuellerBenutzer)
        {
            BT_ErfassungsfeldInfo<string> erfassungsfeldRegion = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "AnlageRegion",
                AnzeigeText = "Region",
                PflichtFeld = false,
                UpdateNoetig = true
            };
            string schluessel = BT_AnlageRegion.GetSchluessel(_fp, _index);
            bool mitLeer = !string.IsNullOrEmpty(schluessel);
            erfassungsfeldRegion.AuswahlListe = BT_AnlageRegion.Auswahlliste(mitLeer);
            erfassungsfeldRegion.Wert = schluessel;
            BT_FondsAnteil fa = _fp.FondsAnteil.ElementAtOrDefault(_index);
            List<BT_Depot> depotListe = _fondsInfo.GetGefilterteEinzeldepotListe(_lep, _fp, fa, _aktuellerBenutzer);

            // Each check scans every fund of every depot, and the regions are appended in the
            // order Deutschland, Europa, Nordamerika, Welt, Emerging Markets.
            if (depotListe.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.AnlageRegion == BT_ST_AnlageRegion.Deutschland)))
            {
                erfassungsfeldRegion.AuswahlListe.Add(BT_AnlageRegion.Deutschland.AuswahlEintrag);
            }
            if (depotListe.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.AnlageRegion == BT_ST_AnlageRegion.Europa)))
            {
                erfassungsfeldRegion.AuswahlListe.Add(BT_AnlageRegion.Europa.AuswahlEintrag);
            }
            if (depotListe.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.AnlageRegion == BT_ST_AnlageRegion.Nordamerika)))
            {
                erfassungsfeldRegion.AuswahlListe.Add(BT_AnlageRegion.Nordamerika.AuswahlEintrag);
            }
            if (depotListe.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.AnlageRegion == BT_ST_AnlageRegion.Welt)))
            {
                erfassungsfeldRegion.AuswahlListe.Add(BT_AnlageRegion.Welt.AuswahlEintrag);
            }
            if (depotListe.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.AnlageRegion == BT_ST_AnlageRegion.Emerging_Markets)))
            {
                erfassungsfeldRegion.AuswahlListe.Add(BT_AnlageRegion.EmergingMarkets.AuswahlEintrag);
            }
            zeile.Add(erfassungsfeldRegion);
        }

        public static void FuegeBesonderheitEfiHinzu(BT_Elementarprodukt _lep, BT_FondsPortfolio _fp, BT_FondsInfo _fondsInfo, int _index, BT_ErfassungsfeldInfo zeile, IBT_Benutzer _aktuellerBenutzer)
        {
            BT_ErfassungsfeldInfo<string> erfassungsfeldBesonderheit = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "AnlageBesonderheit",
                AnzeigeText = "Besonderheit",
                PflichtFeld = false,
                UpdateNoetig = true
            };
            // The current key is read here only to choose the list variant. The field's value is
            // set at the very end, once at least one entry is known to have been added.
            bool istBestandvorhanden = !string.IsNullOrEmpty(BT_AnlageBesonderheit.GetSchluessel(_fp, _index));
            erfassungsfeldBesonderheit.AuswahlListe = BT_AnlageBesonderheit.Auswahlliste(istBestandvorhanden);
            // This field is added to the row before its entries are appended, unlike the region
            // field, which is added last.
            zeile.Add(erfassungsfeldBesonderheit);
            // Records whether any depot fund matched one of the three special features, and this
            // decides whether the field stays visible.
            bool gefuellt = false;
            BT_FondsAnteil fa = _fp.FondsAnteil.ElementAtOrDefault(_index);
            List<BT_Depot> depotListe = _fondsInfo.GetGefilterteEinzeldepotListe(_lep, _fp, fa, _aktuellerBenutzer);
            if (depotListe.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.AnlageBesonderheit == BT_ST_AnlageBesonderheit.Keine)))
            {
                erfassungsfeldBesonderheit.AuswahlListe.Add(BT_AnlageBesonderheit.KeineBesonderheit.AuswahlEintrag);
                gefuellt = true;
            }
            if (depotListe.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.AnlageBesonderheit == BT_ST_AnlageBesonderheit.ExchangeTradedFund)))
            {
                erfassungsfeldBesonderheit.AuswahlListe.Add(BT_AnlageBesonderheit.ETF.AuswahlEintrag);
                gefuellt = true;
            }
            if (depotListe.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.AnlageBesonderheit == BT_ST_AnlageBesonderheit.Nachhaltigkeit)))
            {
                erfassungsfeldBesonderheit.AuswahlListe.Add(BT_AnlageBesonderheit.Nachhaltigkeit.AuswahlEintrag);
                gefuellt = true;
            }
            // With no matching fund, the field remains in the row but gets no value and no list
            // and is marked invisible. The early return skips reading the current key. For
            // example, depots whose funds carry none of Keine, ETF or Nachhaltigkeit end here.
            if (!gefuellt)
            {
                erfassungsfeldBesonderheit.Wert = null;
                erfassungsfeldBesonderheit.AuswahlListe = null;
                erfassungsfeldBesonderheit.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                return;
            }
            erfassungsfeldBesonderheit.Wert = BT_AnlageBesonderheit.GetSchluessel(_fp, _index);
        }

        /// <summary>
        /// Unlike the besonderheit field, the current rating is set as the value before the list is
        /// extended. It is kept even when no depot fund carries that rating.
        /// </summary>
        public static void FuegeRatingEfiHinzu(BT_Elementarprodukt _lep, BT_FondsPortfolio _fp, BT_FondsInfo _fondsInfo, int _index, BT_ErfassungsfeldInfo _zeile, IBT_Benutzer _aktuellerBenutzer)
        {
            BT_ErfassungsfeldInfo<string> dd_rating = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "Rating",
                AnzeigeText = "Rating mindestens",
                PflichtFeld = false,
                UpdateNoetig = true
            };
            string wert = BT_Rating.Get(_fp, _index);
            bool mitLeer = !string.IsNullOrEmpty(wert);
            dd_rating.AuswahlListe = BT_Rating.Auswahlliste(mitLeer);
            dd_rating.Wert = wert;
            _zeile.Add(dd_rating);
            BT_FondsAnteil fa = _fp.FondsAnteil.ElementAtOrDefault(_index);
            List<BT_Depot> depotListe2 = _fondsInfo.GetGefilterteEinzeldepotListe(_lep, _fp, fa, _aktuellerBenutzer);
            // Ratings are checked in the order Kein, then A through E, and each entry is appended
            // at most once after the base list.
            if (depotListe2.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.Rating == BT_Rating.Kein.Rating)))
            {
                dd_rating.AuswahlListe.Add(BT_Rating.Kein.AuswahlEintrag);
            }
            if (depotListe2.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.Rating == BT_Rating.A.Rating)))
            {
                dd_rating.AuswahlListe.Add(BT_Rating.A.AuswahlEintrag);
            }
            if (depotListe2.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.Rating == BT_Rating.B.Rating)))
            {
                dd_rating.AuswahlListe.Add(BT_Rating.B.AuswahlEintrag);
            }
            if (depotListe2.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.Rating == BT_Rating.C.Rating)))
            {
                dd_rating.AuswahlListe.Add(BT_Rating.C.AuswahlEintrag);
            }
            if (depotListe2.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.Rating == BT_Rating.D.Rating)))
            {
                dd_rating.AuswahlListe.Add(BT_Rating.D.AuswahlEintrag);
            }
            // E is also offered when the current user has a depot numbered 927 or 974. That user
            // check sits inside the Any over depotListe2, so it takes effect only when the
            // filtered depot list is non-empty. With no depots, the E entry is never added. A null
            // user skips the depot-number check, so only funds actually rated E add the entry.
            if (depotListe2.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.Rating == BT_Rating.E.Rating) || (_aktuellerBenutzer != null && _aktuellerBenutzer.Depots.Any(_de => _de.Depotnummer == 927 || _de.Depotnummer == 974))))
            {
                dd_rating.AuswahlListe.Add(BT_Rating.E.AuswahlEintrag);
            }
        }
    }
}
