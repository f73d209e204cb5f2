/*
 * Builds the input-field tree for the "Profi-Auswahl" fund portfolio (PAD) of a life product.
 * GetPadFilterEfis is the entry point. It reads the stored portfolio, or builds one from preset
 * fields when the stored one has no shares. It then adds fund rows through FondsZeileHinzufuegen
 * while BrauchtNeuePADFondsZeile asks for another, up to ten, and trims the portfolio to the rows
 * shown. The static helpers create single fields for a row and map a row index to its reset-button
 * key. Without a profi selection depot, the stored PAD data is deleted instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Finanzieller Serivce PAD Methoden

        /// <summary>
        /// Adds a risk-class selection field to the row. It starts from the base list of
        /// Auswahlliste and then appends the FK3 to FK6 entries. Each entry is appended only when
        /// at least one fund in this row's filtered depots has that class.
        /// </summary>
        public static void FuegeFondsrisikoklasseEfiHinzu(BT_Elementarprodukt _lep, BT_FondsPortfolio _fp, BT_FondsInfo _fondsInfo, int _index, BT_ErfassungsfeldInfo zeile, SYRIVO.Net.BL.Benutzerverwaltung.Contracts.IBT_Benutzer _aktuellerBenutzer)
        {
            var infoFR = new BT_ErfassungsfeldInfo<int?> { Schluessel = "Fondsrisikoklasse", AnzeigeText = "Fondsrisikoklasse maximal", PflichtFeld = false, UpdateNoetig = true };
            int? wertFR = BT_Fondsrisikoklasse.Get(_fp, _index);
            bool frIstMit = wertFR.HasValue;
            infoFR.AuswahlListe = BT_Fondsrisikoklasse.Auswahlliste(frIstMit);
            infoFR.Wert = wertFR;
            zeile.Add(infoFR);
            // ElementAtOrDefault yields null when the index is past the stored shares. For
            // example, index 3 with three shares passes a null share on to the depot filter.
            BT_FondsAnteil fa = _fp.FondsAnteil.ElementAtOrDefault(_index);
            var listeDepots = _fondsInfo.GetGefilterteEinzeldepotListe(_lep, _fp, fa, _aktuellerBenutzer);
            // The four checks are independent, so the entries are appended in the order FK3 to
            // FK6, each at most once. Nothing checks them against what Auswahlliste already
            // returned.
            if (listeDepots.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.Fondsrisikoklasse == BT_Fondsrisikoklasse.FK3.Fondsrisikoklasse)))
            {
                infoFR.AuswahlListe.Add(BT_Fondsrisikoklasse.FK3.AuswahlEintrag);
            }

            if (listeDepots.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.Fondsrisikoklasse == BT_Fondsrisikoklasse.FK4.Fondsrisikoklasse)))
            {
                infoFR.AuswahlListe.Add(BT_Fondsrisikoklasse.FK4.AuswahlEintrag);
            }

            if (listeDepots.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.Fondsrisikoklasse == BT_Fondsrisikoklasse.FK5.Fondsrisikoklasse)))
            {
                infoFR.AuswahlListe.Add(BT_Fondsrisikoklasse.FK5.AuswahlEintrag);
            }

            if (listeDepots.Any(_d => _d.ListeFondsImDepot.Any(_f => _f.Fondsrisikoklasse == BT_Fondsrisikoklasse.FK6.Fondsrisikoklasse)))
            {
                infoFR.AuswahlListe.Add(BT_Fondsrisikoklasse.FK6.AuswahlEintrag);
            }
        }

        public static BT_ErfassungsfeldInfo<int?> FuegeFondsanteilEfiHinzu(BT_FondsPortfolio _pad, int _index)
        {
            // Min 5 and Max 100 bound the percentage a row may take.
            BT_ErfassungsfeldInfo<int?> infoFA = new BT_ErfassungsfeldInfo<int?> { Schluessel = "FondsGewichtung", AnzeigeText = "Anteil in %", PflichtFeld = true, UpdateNoetig = true, Min = 5, Max = 100 };
            infoFA.Wert = BT_PadFondsanteilInfo.GetWert(_pad, _index);
            return infoFA;
        }

        /// <summary>
        /// Die Informationen der Voreinstelltungsliste werden in dieser Methode in ein PAD-Portfolio geschrieben.
        /// </summary>
        public static BT_FondsPortfolio ErzeugeFondsPortfolioFuerPADausVoreinstellungen(IEnumerable<BT_ErfassungsfeldInfo> _voreinstellungen)
        {
            BT_FondsPortfolio fp = new BT_FondsPortfolio();
            // Returns an empty portfolio rather than null, so callers can always read FondsAnteil.
            if (_voreinstellungen == null)
            {
                return fp;
            }

            BT_ErfassungsfeldInfo profiAuswahl = _voreinstellungen.FirstOrDefault(_x => _x.Schluessel == "ProfiAuswahlDepots");
            if (profiAuswahl == null)
            {
                return fp;
            }
            // Each child of the group is one row. A share is added for every row, even when
            // neither child field is found, and such a share keeps the values of a new object.
            foreach(var rd in profiAuswahl.KindInfos)
            {
                BT_FondsAnteil anteil = new BT_FondsAnteil();
                BT_ErfassungsfeldInfo profi = rd.KindInfos.FirstOrDefault(_x => _x.Schluessel == "PadFondsauswahl");
                if (profi != null)
                {
                    anteil.Fondsnummer = profi.WertZahl();
                }

                BT_ErfassungsfeldInfo prozentsatz = rd.KindInfos.FirstOrDefault(_x => _x.Schluessel == "FondsGewichtung");
                if (prozentsatz != null) { anteil.Prozentsatz = prozentsatz.WertZahl(); }
                fp.FondsAnteil.Add(anteil);
            }
            return fp;
        }

        #region Profi-Auswahl PAD
    
        public static BT_FondsAnteil GetEntsprechendenFondsanteil(BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            // Returns null for a missing portfolio or for an index outside the share list.
            if (_fondsPortfolio == null)
            {
                return null;
            }

            return _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
        }

        public static string GetEfiSchluesselFuerButtonLoeschen(int _index)
        {
            // Indexes 0 to 9 map to two-digit keys and any other index gives null, matching the
            // ten-row limit of GetPadFilterEfis.
            switch (_index)
            {
                case 0:
                    return "ButtonPADLoeschen00";
                case 1:
                    return "ButtonPADLoeschen01";
                case 2:
                    return "ButtonPADLoeschen02";
                case 3:
                    return "ButtonPADLoeschen03";
                case 4:
                    return "ButtonPADLoeschen04";
                case 5:
                    return "ButtonPADLoeschen05";
                case 6:
                    return "ButtonPADLoeschen06";
                case 7:
                    return "ButtonPADLoeschen07";
                case 8:
                    return "ButtonPADLoeschen08";
                case 9:
                    return "ButtonPADLoeschen09";
                default:
                    return null;
            }
        }

        public static void FuegeFondsanzahlEfiHinzu(BT_ErfassungsfeldInfo zeile, BT_ErfassungsfeldInfo<int?> fondsname)
        {
            BT_ErfassungsfeldInfo<string> infoFA = new BT_ErfassungsfeldInfo<string> { Schluessel = "Fondsanzahl", AnzeigeText = "", PflichtFeld = false, UpdateNoetig = false };
            // Shows how many entries the fund-name field offers for selection, or 0 when that
            // field or its list is missing or empty.
            if (fondsname != null && fondsname.AuswahlListe != null && fondsname.AuswahlListe.Count > 0)
            {
                infoFA.Wert = "Gefundene Fonds: " + fondsname.AuswahlListe.Count;
            }
            else
            {
                infoFA.Wert = "Gefundene Fonds: 0";
            }

            // Marks the field as display-only.
            infoFA.AddNurAnzeigeUndKeinSetter();
            zeile.Add(infoFA);
        }
        public static void FuegeFondsfilterZuruecksetzenHinzu(int _index, BT_ErfassungsfeldInfo zeile)
        {
            // The button group is attached to the row first, then the reset button is added inside
            // it. The button starts with the value false.
            BT_ErfassungsfeldInfo grupp = new BT_ErfassungsfeldInfo() { Schluessel = "GruppeButtonZeile", Typ = BT_Typ.ButtonZeile, AnzeigeText = "ButtonZeile" };
            grupp.AddTo(zeile);
            var info = new BT_ErfassungsfeldInfo<bool?> { AnzeigeText = "Filter zurücksetzen", Wert = false, PflichtFeld = false, UpdateNoetig = true };
            // For an index outside 0 to 9 the key is null.
            info.Schluessel = GetEfiSchluesselFuerButtonLoeschen(_index);
            grupp.Add(info);
        }

        public BT_ErfassungsfeldInfo GetPadFilterEfis(BT_Produkt _lebenProdukt, BT_FondsInfo _fondsInfo, bool _pruefen = false, List<BT_ErfassungsfeldInfo> _voreinstellungen = null)
        {
            // Without a product or a main insurance, no group is returned.
            if (_lebenProdukt == null)
            {
                return null;
            }

            if (_lebenProdukt.GetHauptVersicherung() == null)
            {
                return null;
            }

            // Creates the fund info from the product when the caller passes none.
            if (_fondsInfo == null)
            {
                _fondsInfo = new BT_FondsInfo(_lebenProdukt, AktuellerBenutzer);
            }

            if (BT_PadInfo.ProfiAuswahlDepotVorhanden(_lebenProdukt))
            {
                // Falls back to an empty portfolio so the later code can read FondsAnteil.
                BT_FondsPortfolio pad = new BT_PadInfo(_lebenProdukt).Pad ?? new BT_FondsPortfolio();

                BT_ErfassungsfeldInfo efi = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("ProfiAuswahlDepots", "Profi-Auswahl");

                bool vorhandeneVoreinstellungInPADEinfuegen = false;
                if (_voreinstellungen != null && _voreinstellungen.Count() > 0)
                {
                    // Presets are only used when the stored portfolio has no shares, so stored
                    // shares take precedence.
                    if (pad == null || pad.FondsAnteil.Count() == 0)
                    {
                        pad = ErzeugeFondsPortfolioFuerPADausVoreinstellungen(_voreinstellungen);
                        vorhandeneVoreinstellungInPADEinfuegen = true;
                    }
                }

                int count = 0;
                int maxLimit = 10;

                // The do-while adds at least one row, even for an empty portfolio.
                do
                {
                    FondsZeileHinzufuegen(efi, pad, count, _fondsInfo, _pruefen, _lebenProdukt);
                    count++;
                }
                while (BrauchtNeuePADFondsZeile(efi, pad, count) && count < maxLimit);


                // Drops shares that got no row. For example, 12 stored shares with 10 rows remove
                // the last 2.
                if (count < pad.FondsAnteil.Count)
                {
                    pad.FondsAnteil.RemoveRange(count, pad.FondsAnteil.Count - count);
                }

                // Only a portfolio built from presets triggers setWertInUeberschussInvest, which
                // receives the product by ref.
                if (_voreinstellungen != null && vorhandeneVoreinstellungInPADEinfuegen == true)
                {
                    setWertInUeberschussInvest(efi, ref _lebenProdukt);
                }
                return efi;
            }
            else
            {
                // Without a profi selection depot, the product's PAD data is deleted and no group
                // is returned.
                BT_PadInfo.Löschen(_lebenProdukt);
                return null;
            }
        }

        private bool BrauchtNeuePADFondsZeile(BT_ErfassungsfeldInfo _efi, BT_FondsPortfolio _pad, int _index)
        {
            int prozentMax = 100;
            // Sums the percentages of only the rows added so far, which are the first _index
            // shares.
            IEnumerable<BT_FondsAnteil> angelegtePAD = _pad.FondsAnteil.Take(_index);
            if (angelegtePAD == null)
            {
                return true;
            }

            bool padMaximalNochNichtGenutzt = angelegtePAD.Sum(_fa => _fa.Prozentsatz) < prozentMax;

            bool fondsGefunden = false;
            // The fields checked depend on the L_FondsfilterungSperren tariff access. Without it,
            // children 5 and 6 of the last row are checked; with it, children 0 and 1. The row
            // layout built by FondsZeileHinzufuegen must keep these positions.
            if (!IstTarifVorhanden(SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Tarifezugriff.L_FondsfilterungSperren, AktuellerBenutzer))
            {
                fondsGefunden = _efi.KindInfos.Last().KindInfos[5].HatWert() && _efi.KindInfos.Last().KindInfos[6].HatWert();
            }
            else
            {
                fondsGefunden = _efi.KindInfos.Last().KindInfos[0].HatWert() && _efi.KindInfos.Last().KindInfos[1].HatWert();
            }

            // Another row is needed only while less than 100 percent is used and the last row has
            // both checked fields filled.
            return padMaximalNochNichtGenutzt && fondsGefunden;
        }
        #endregion
        #endregion
    }
}
