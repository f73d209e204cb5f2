/*
 * Handles the choice of a concrete fund for the fund share at a given position of a
 * BT_FondsPortfolio. Setting a fund number looks the fund up through a BT_FondsInfo built from the
 * product and user, then copies its name and classification, including the investment focus, onto
 * the share; clearing the number resets those fields. The selection helpers build lists of funds
 * from the dictionaries of a BT_FondsInfo, filtered by investment focus or by risk class.
 * PruefeFondsnummern checks each share of the depot returned by BT_PadInfo.GetProfiAuswahlDepot
 * against Fondskategorie and reports missing or unknown numbers as messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_PadFondsauswahlInfo : BT_InfoBasis
    {
        /// <summary>
        /// Null-propagating: a null portfolio, an index outside FondsAnteil or a share without a
        /// number all give null.
        /// </summary>
        public static int? GetFondsnummer(BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            return _fondsPortfolio?.FondsAnteil.ElementAtOrDefault(_index)?.Fondsnummer;
        }

        /// <summary>
        /// Changes only an existing share; an index past the end is ignored, whereas
        /// BT_PadAnlageschwerpunktInfo.Set appends a share in that case.
        /// </summary>
        public static void Set(int? _fondsnummer, BT_FondsPortfolio _fondsPortfolio, int _index, IBT_Benutzer _aktuellerBenutzer, BT_Produkt _lebenProdukt)
        {
            if (_fondsPortfolio == null)
            {
                return;
            }

            BT_FondsAnteil anteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            // Clearing the number also clears every field taken from the fund, so no values from
            // the previous choice remain.
            if (!_fondsnummer.HasValue)
            {
                if (anteil != null)
                {
                    anteil.AnlageKategorie = null;
                    anteil.AnlageRegion = null;
                    anteil.AnlageBesonderheit = null;
                    anteil.Rating = null;
                    anteil.Fondsrisikoklasse = null;
                    anteil.Fondsnummer = null;
                    anteil.Bezeichnung = null;
                    anteil.Anlageschwerpunkt = null;
                }
            }
            else if (anteil != null)
            {
                anteil.Fondsnummer = _fondsnummer;
                // A new BT_FondsInfo is built from product and user on each call. If the number is
                // not found in FondsInfos, Bezeichnung keeps its earlier value.
                BT_FondsInfo fondsInfo = new BT_FondsInfo(_lebenProdukt, _aktuellerBenutzer);
                if (fondsInfo.FondsInfos != null && fondsInfo.FondsInfos.ContainsKey(_fondsnummer.Value))
                {
                    anteil.Bezeichnung = fondsInfo.FondsInfos[_fondsnummer.Value];
                }

                // The classification fields are overwritten only when a matching fund exists;
                // otherwise they keep the values of any previous fund. The focus is assigned
                // directly, so the 20 percent cap of BT_PadAnlageschwerpunktInfo.Set is not
                // applied here.
                if (fondsInfo.KompletteFondsliste != null && fondsInfo.KompletteFondsliste.Count() > 0)
                {
                    BT_Fonds fonds = fondsInfo.KompletteFondsliste.FirstOrDefault((BT_Fonds _fo) => _fo.Fondsnummer == _fondsnummer);
                    if (fonds != null)
                    {
                        anteil.AnlageKategorie = fonds.AnlageKategorie;
                        anteil.AnlageRegion = fonds.AnlageRegion;
                        anteil.AnlageBesonderheit = fonds.AnlageBesonderheit;
                        anteil.Rating = fonds.Rating;
                        anteil.Fondsrisikoklasse = fonds.Fondsrisikoklasse;
                        anteil.Anlageschwerpunkt = fonds.Anlageschwerpunkt;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the focus stored on the share at _index. With no focus, or no fund in that focus,
        /// the result is the one-entry placeholder list rather than an empty list.
        /// </summary>
        public static List<BT_AuswahlEintrag<int?>> AuswahllisteEntsprechendAnlageschwerpunkt(BT_FondsPortfolio _fondsPortfolio, int _index, BT_FondsInfo _fondsInfo)
        {
            BT_ST_Anlageschwerpunkt? anlageschwerpunkt = BT_PadAnlageschwerpunktInfo.GetAnlageschwerpunkt(_fondsPortfolio, _index);
            if (anlageschwerpunkt.HasValue)
            {
                List<BT_AuswahlEintrag<int?>> result = FondsauswahlFuerPad(anlageschwerpunkt.Value, _fondsInfo);
                if (result.Count == 0)
                {
                    return DummyListe();
                }

                return result;
            }

            return DummyListe();
        }

        /// <summary>
        /// Returns a new list holding one entry with a null value and empty text, so a selection
        /// always has an item to show.
        /// </summary>
        public static List<BT_AuswahlEintrag<int?>> DummyListe()
        {
            return new List<BT_AuswahlEintrag<int?>>
            {
                new BT_AuswahlEintrag<int?>(null, string.Empty)
            };
        }

        /// <summary>
        /// Picks the funds whose Fondskategorie value equals the focus, in dictionary enumeration
        /// order. Each label comes from FondsInfos, or else a generic text, so key 4711 without a
        /// name becomes "Fonds Nummer 4711". The list may be empty.
        /// </summary>
        public static List<BT_AuswahlEintrag<int?>> FondsauswahlFuerPad(BT_ST_Anlageschwerpunkt _anlageschwerpunkt, BT_FondsInfo _fondsInfo)
        {
            return _fondsInfo.Fondskategorie.Where((KeyValuePair<int, BT_ST_Anlageschwerpunkt?> _kvp) => _kvp.Value == _anlageschwerpunkt).Select((KeyValuePair<int, BT_ST_Anlageschwerpunkt?> _kvp) => new BT_AuswahlEintrag<int?>(_kvp.Key, _fondsInfo.FondsInfos.ContainsKey(_kvp.Key) ? _fondsInfo.FondsInfos[_kvp.Key] : ("Fonds Nummer " + _kvp.Key))).ToList();
        }

        /// <summary>
        /// Works like FondsauswahlFuerPad but filters on Fondsklasse. A null risk class matches no
        /// int value and gives an empty list, and no placeholder is added.
        /// </summary>
        public static List<BT_AuswahlEintrag<int?>> FondsauswahlNachFRKFuerPad(int? _fondsrisikoklasse, BT_FondsInfo _fondsInfo)
        {
            return _fondsInfo.Fondsklasse.Where((KeyValuePair<int, int> _kvp) => _kvp.Value == _fondsrisikoklasse).Select((KeyValuePair<int, int> _kvp) => new BT_AuswahlEintrag<int?>(_kvp.Key, _fondsInfo.FondsInfos.ContainsKey(_kvp.Key) ? _fondsInfo.FondsInfos[_kvp.Key] : ("Fonds Nummer " + _kvp.Key))).ToList();
        }

        /// <summary>
        /// A number counts as valid only when it is a key of Fondskategorie; a null BT_FondsInfo
        /// makes every number invalid.
        /// </summary>
        public static bool FondsnummerGueltig(int _fondsnr, BT_FondsInfo _fondsInfo)
        {
            if (_fondsInfo == null)
            {
                return false;
            }

            return _fondsInfo.Fondskategorie.ContainsKey(_fondsnr);
        }

        public static IEnumerable<IBT_Meldung> PruefeFondsnummern(BT_Produkt _lebenProdukt, IBT_Benutzer _aktuellerBenutzer)
        {
            // Stays empty when the product is null or has no such depot.
            List<IBT_Meldung> list = new List<IBT_Meldung>();
            BT_MeldungsFactory factory = BT_Singleton<BT_MeldungsFactory>.Instance;
            if (_lebenProdukt != null)
            {
                BT_FondsPortfolio profiAuswahlDepot = BT_PadInfo.GetProfiAuswahlDepot(_lebenProdukt);
                if (profiAuswahlDepot != null)
                {
                    // One BT_FondsInfo serves every share in the loop.
                    BT_FondsInfo fondsInfo = new BT_FondsInfo(_lebenProdukt, _aktuellerBenutzer);
                    foreach (BT_FondsAnteil fondsAnteil in profiAuswahlDepot.FondsAnteil)
                    {
                        // Adds at most one mandatory-field message per share: a missing number is
                        // reported first, otherwise an unknown number, which is quoted in the
                        // text.
                        if (!fondsAnteil.Fondsnummer.HasValue)
                        {
                            list.Add(factory.GetBT_Meldung(BT_ST_Meldungsart.Pflichtfeld, BT_ST_Meldung.BIP_Pflichteingabe__WICHTIG, "Das Profi-Auswahl-Depot enthält einen Fondsanteil ohne Fondsnummer."));
                        }
                        else if (!FondsnummerGueltig(fondsAnteil.Fondsnummer.Value, fondsInfo))
                        {
                            list.Add(factory.GetBT_Meldung(BT_ST_Meldungsart.Pflichtfeld, BT_ST_Meldung.BIP_Pflichteingabe__WICHTIG, "Das Profi-Auswahl-Depot enthält einen Fondsanteil mit ungültiger Fondsnummer " + fondsAnteil.Fondsnummer.Value + "."));
                        }
                    }
                }
            }

            return list;
        }
    }
}
