/*
 * Builds and reads back the entry fields for a single-fund depot in a life insurance product, and
 * assembles the closing fields of the output tab. EinzelFondsDepotZeileHinzufuegen builds one row
 * for fund share index 0 under a heading group: filter fields, depot selection, a weighting fixed
 * at 100, plus a fund count and a filter reset button. EinzelneFondsanteileSetzen reads the
 * entered rows back into the portfolio by position, and only runs when the main insurance uses the
 * Einzelfonds portfolio type. LiefereStandardwertFuerEinzelfondsauswahl pulls a preset depot
 * number out of stored presets. GetAbschlussErfassungsfelder collects the forms, offer output and
 * application closing fields into one list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Versorgungsanalyse;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {

        /// <summary>
        /// Builds the field row for share index 0 and adds it to _efi. It returns without adding
        /// anything when the product or its main insurance is missing. It may write to _fp: it
        /// creates share 0 if it is absent, can change the depot selection and always sets the
        /// weighting of share 0 to 100.
        /// </summary>
        private void EinzelFondsDepotZeileHinzufuegen(BT_ErfassungsfeldInfo _efi, BT_FondsPortfolio _fp,
                                                             BT_FondsInfo _fondsInfo, bool _pruefen, BT_Produkt _lebenProdukt, bool? _neueEinzelfondsAuswahl)
        {
            if (_lebenProdukt == null)
            {
                return;
            }
            var ep = _lebenProdukt.GetHauptVersicherung();
            if (ep == null)
            {
                return;
            }

            // Fondsanteile
            var fondsindex = 0;

            // The heading is added to _efi first; all later fields of the row are attached to this
            // heading, not to _efi directly.
            var ueberschriftEinzelfondsZeile = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("Einzelfondsdepotzeile", "Fonds");
            _efi.Add(ueberschriftEinzelfondsZeile);

            // Falls nicht alle FondsAnteile vorhanden sind, dann muessen diese vorher erst angelegt werden
            var vorhandenerFondsAnteil = _fp.FondsAnteil.ElementAtOrDefault(fondsindex);
            // The variable stays null after the add, so ListeEinzelDepots below receives null for
            // a newly created share rather than the new object.
            if (vorhandenerFondsAnteil == null)
            {
                _fp.FondsAnteil.Add(new BT_FondsAnteil());
            }

            var depotnummer = BT_EinzelfondsDepotAuswahl.GetDepotnummer(_fp);
            // A depot that is already chosen marks the heading as updated.
            if (depotnummer.HasValue)
            {
                ueberschriftEinzelfondsZeile.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
            }

            // Einzelfondsauswahl holen: Depot
            var efdListe = _fondsInfo.ListeEinzelDepots(ep, _fp, vorhandenerFondsAnteil, AktuellerBenutzer, false);
            // The filter fields and the automatic choice of a single depot only appear when the
            // user lacks the tariff access L_FondsfilterungSperren.
            if(!BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_FondsfilterungSperren, AktuellerBenutzer))
            {
                // Steht nur ein Depot zur Auswahl, wird es direkt gesetzt
                if (efdListe.Count == 1)
                {
                    var einzigesDepot = efdListe.FirstOrDefault();
                    if (einzigesDepot != null)
                    {
                        BT_EinzelfondsDepotAuswahl.Set(einzigesDepot.Schluessel, _fondsInfo, _fp, AktuellerBenutzer, _lebenProdukt, false);
                    }
                }
                // The filter fields are attached in a fixed order: category, region, special
                // feature, rating, fund risk class.
                FuegeKategorieEfiHinzu(ep, _fp, _fondsInfo, fondsindex, ueberschriftEinzelfondsZeile, AktuellerBenutzer);
                FuegeRegionEfiHinzu(ep, _fp, _fondsInfo, fondsindex, ueberschriftEinzelfondsZeile, AktuellerBenutzer);
                FuegeBesonderheitEfiHinzu(ep, _fp, _fondsInfo, fondsindex, ueberschriftEinzelfondsZeile, AktuellerBenutzer);
                FuegeRatingEfiHinzu(ep, _fp, _fondsInfo, fondsindex, ueberschriftEinzelfondsZeile, AktuellerBenutzer);
                FuegeFondsrisikoklasseEfiHinzu(ep, _fp, _fondsInfo, fondsindex, ueberschriftEinzelfondsZeile, AktuellerBenutzer);
            }

            // The depot selection is a nullable int. It is mandatory and triggers an update when
            // changed.
            var einzelfondsDepotAuswahl = new BT_ErfassungsfeldInfo<int?> { Schluessel = "EinzelfondsDepotauswahl", AnzeigeText = "Fonds", PflichtFeld = true, UpdateNoetig = true, StandardWert = null };
            einzelfondsDepotAuswahl.AuswahlListe = efdListe;
            // The depot number is read again because the Set call above may already have changed
            // it.
            var aktuellesDepot = BT_EinzelfondsDepotAuswahl.GetDepotnummer(_fp);
            // If the stored depot is not in the allowed list, the first list entry replaces it and
            // is written to the portfolio. Example: the list holds keys 5 and 7 and the stored
            // depot is 9, so the value becomes 5. With an empty list the value becomes null and
            // the portfolio is left unchanged. When no depot is stored, the value is simply null.
            if (einzelfondsDepotAuswahl.AuswahlListe != null && aktuellesDepot.HasValue && !einzelfondsDepotAuswahl.AuswahlListe.Any(_f => _f.Schluessel == aktuellesDepot))
            {
                // Der Wert kann in der Liste der zulaessigen Depots nicht gefunden werden - der erste Wert der Liste wird uebernommen
                var neuesDepot = einzelfondsDepotAuswahl.AuswahlListe.FirstOrDefault();
                if (neuesDepot == null)
                {
                    einzelfondsDepotAuswahl.Wert = null;
                }
                else
                {
                    einzelfondsDepotAuswahl.Wert = neuesDepot.Schluessel;
                    BT_EinzelfondsDepotAuswahl.Set(einzelfondsDepotAuswahl.Wert, _fondsInfo, _fp, AktuellerBenutzer, _lebenProdukt, false);
                }
            }
            else
            {
                einzelfondsDepotAuswahl.Wert = aktuellesDepot;
            }
            // Falls nur ein Eintrag in der Auswahlliste vorhanden ist, wird dieser ausgewaehlt
            if (!BT_Basis.IstTarifVorhanden(BT_Tarifezugriff.L_FondsfilterungSperren, AktuellerBenutzer) && einzelfondsDepotAuswahl.AuswahlListe.Count == 1)
            {
                einzelfondsDepotAuswahl.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                var efd = einzelfondsDepotAuswahl.AuswahlListe.FirstOrDefault();
                if (efd != null)
                {
                    einzelfondsDepotAuswahl.Wert = efd.Schluessel;
                }
            }
            // An empty choice list is removed entirely and replaced by a hint that no fund matches
            // the current filter settings.
            if (einzelfondsDepotAuswahl.AuswahlListe.Count() == 0)
            {
                einzelfondsDepotAuswahl.AuswahlListe = null;
                einzelfondsDepotAuswahl.Wert = null;
                einzelfondsDepotAuswahl.AddHinweis("In dieser Filtereinstellung konnte kein Fonds gefunden werden!");
            }

            ueberschriftEinzelfondsZeile.Add(einzelfondsDepotAuswahl);

            // Fondsgewichtung
            var fondsgewichtungErfassungsfeld = FuegeFondsanteilEfiHinzu(_fp, fondsindex);
            BT_PadFondsanteilInfo.Set(100, _fp, fondsindex, AktuellerBenutzer.Rechte);
            fondsgewichtungErfassungsfeld.Wert = BT_PadFondsanteilInfo.GetWert(_fp, fondsindex);
            fondsgewichtungErfassungsfeld.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
            ueberschriftEinzelfondsZeile.Add(fondsgewichtungErfassungsfeld);

            // Fondsanzahl / Button zum "Filter zurücksetzen"
            if (!AktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_FondsfilterungSperren))
            {
                // Unterhalb der Fondsgewichtung: Wieviele Fonds sind filterungsbedingt zur Auswahl? Wieviele Fonds sind vorhanden?
                FuegeFondsanzahlEfiHinzu(ueberschriftEinzelfondsZeile, einzelfondsDepotAuswahl);

                // Filterzuruecksetzungsbutton
                FuegeFondsfilterZuruecksetzenHinzu(fondsindex, ueberschriftEinzelfondsZeile);
            }
        }



        /// <summary>
        /// Writes the entered rows back to the portfolio. Nothing happens when the product, the
        /// main insurance or the portfolio is missing, or when the portfolio type is not
        /// Einzelfonds.
        /// </summary>
        private void SetzeFondsanteileEinzelFondsDepotFilter(BT_Produkt _lebenProdukt, BT_FondsInfo _fondsInfo,
                                                             BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            var ep = _lebenProdukt.GetHauptVersicherung();

            if (ep == null)
            {
                return;
            }
            var investmantanlageart = ep.GetInvestmentanlagePortfolioart();
            // Es koennen nur Einzelfonds anhand der Auswahlliste selektiert werden
            if (investmantanlageart == BT_PortfolioartInfo.Einzelfonds.Portfolioart)
            {
                var fondsportfolio = ep.GetInvestmentanlagePortfolio();
                if (fondsportfolio != null)
                {
                    EinzelneFondsanteileSetzen(_lebenProdukt, _fondsInfo, _erfassungInfo, fondsportfolio);
                }
            }
            return;
        }

        /// <summary>
        /// Each child of _erfassungInfo is one row, and it is matched by position with the share at
        /// the same index; missing shares are appended. A row whose delete button is found is only
        /// queued. Its shares are removed after the loop, so the indices stay aligned with the rows
        /// while the loop runs.
        /// </summary>
        private void EinzelneFondsanteileSetzen(BT_Produkt _lebenProdukt, BT_FondsInfo _fondsInfo, BT_ErfassungsfeldInfo _erfassungInfo, BT_FondsPortfolio fondsportfolio)
        {
            var fondsAnteilListe = fondsportfolio.FondsAnteil;
            var ausschnittIndex = 0;
            var zuLoeschendeFondsAnteile = new List<BT_FondsAnteil>();
            foreach (var ausschnitt in _erfassungInfo.KindInfos)
            {
                var aktuellerFondsAnteil = fondsAnteilListe.ElementAtOrDefault(ausschnittIndex);
                if(aktuellerFondsAnteil == null)
                {
                    aktuellerFondsAnteil = new BT_FondsAnteil();
                    fondsportfolio.FondsAnteil.Add(aktuellerFondsAnteil);
                }
                // When the search for this index's delete button key returns a field, the row
                // counts as deleted and none of its values are transferred.
                var loeschButton = _erfassungInfo.KindInfos.SucheEfiMitAktualisiertenKindInfos(GetEfiSchluesselFuerButtonLoeschen(ausschnittIndex), false);
                if (loeschButton != null)
                {
                    zuLoeschendeFondsAnteile.Add(aktuellerFondsAnteil);
                }
                else
                {
                    // Field keys are compared one by one. Keys that match none of them are
                    // ignored.
                    foreach (var feld in ausschnitt.KindInfos)
                    {
                        if (feld.Schluessel == "AnlageKategorie")
                        {
                            // The filter values are stored per share at the row index.
                            BT_AnlageKategorie.Set(feld.WertText(), fondsportfolio, ausschnittIndex);
                        }
                        if (feld.Schluessel == "AnlageRegion")
                        {
                            BT_AnlageRegion.Set(feld.WertText(), fondsportfolio, ausschnittIndex);
                        }
                        if (feld.Schluessel == "AnlageBesonderheit")
                        {
                            BT_AnlageBesonderheit.Set(feld.WertText(), fondsportfolio, ausschnittIndex);
                        }
                        if (feld.Schluessel == "Rating")
                        {
                            BT_Rating.Set(feld.WertText(), fondsportfolio, ausschnittIndex);
                        }
                        if (feld.Schluessel == "Fondsrisikoklasse")
                        {
                            BT_Fondsrisikoklasse.Set(feld.WertZahl(), fondsportfolio, ausschnittIndex);
                        }
                        // The depot selection call gets no row index, so it acts on the whole
                        // portfolio.
                        if (feld.Schluessel == "EinzelfondsDepotauswahl")
                        {
                            // Session-Daten vom Depot und den Fonds synchronisieren
                            BT_EinzelfondsDepotAuswahl.Set(feld.WertZahl(), _fondsInfo, fondsportfolio, AktuellerBenutzer, _lebenProdukt, false);
                        }
                        if (feld.Schluessel == "FondsGewichtung")
                        {
                            BT_PadFondsanteilInfo.Set(feld.WertZahl(), fondsportfolio, ausschnittIndex, AktuellerBenutzer.Rechte);
                        }
                    }
                }
                ausschnittIndex++;
            }

            foreach(var zuLoeschen in zuLoeschendeFondsAnteile)
            {
                // For every removed share, the depot selection is first reset with null and the
                // last flag set to true, and only then is the share taken out of the list.
                BT_EinzelfondsDepotAuswahl.Set(null, _fondsInfo, fondsportfolio, AktuellerBenutzer, _lebenProdukt, true);
                fondsportfolio.FondsAnteil.Remove(zuLoeschen);
            }
            
        }

        /// <summary>
        /// Looks for the preset group "EinzelfondsDepots" and returns the numeric value of the
        /// first "EinzelfondsDepotauswahl" field in any of its rows. Example: if row 0 has no such
        /// field and row 1 holds 12, the result is 12. It returns null when there are no presets,
        /// no such group or no such field.
        /// </summary>
        public static int? LiefereStandardwertFuerEinzelfondsauswahl(IEnumerable<BT_ErfassungsfeldInfo> _voreinstellungen)
        {
            if (_voreinstellungen == null)
            {
                return null;
            }
            var ausschnitte = _voreinstellungen.FirstOrDefault(_x => _x.Schluessel == "EinzelfondsDepots");
            if (ausschnitte == null)
            {
                return null;
            }
            foreach(var ausschnitt in ausschnitte.KindInfos)
            {
                foreach(var erfassungsfeld in ausschnitt.KindInfos)
                {
                    if(erfassungsfeld != null && erfassungsfeld.Schluessel == "EinzelfondsDepotauswahl")
                    {
                        return erfassungsfeld.WertZahl();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the customer as a person as the default email recipient of the supplementary forms.
        /// </summary>
        public virtual List<BT_ErfassungsfeldInfo> GetAbschlussErfassungsfelder(bool _pruefen)
        {
            return GetAbschlussErfassungsfelder(_pruefen, KundeAlsPerson);
        }

        /// <summary>
        /// When Daten has a company pension scheme (HatBav), the fields go straight into the result
        /// list. Otherwise the result holds a single module heading that contains them. The order
        /// is: supplementary forms (if any), offer output, application closing fields, developer
        /// buttons.
        /// </summary>
        public List<BT_ErfassungsfeldInfo> GetAbschlussErfassungsfelder(bool _pruefen, BT_Partner _emailEmpfaenger = null)
        {
            var erfassungsfelder = new List<BT_ErfassungsfeldInfo>();
            List<BT_ErfassungsfeldInfo> zielListe;
            if (Daten.HatBav())
            {
                zielListe = erfassungsfelder;
            }
            else
            {
                var modulUeberschrift = BT_BasisOF.GetExpanderModulUeberschrift(BT_Basis.GetModul(Daten), false, null);
                erfassungsfelder.Add(modulUeberschrift);
                zielListe = modulUeberschrift.KindInfos;
            }

            var antragOF = new BT_BLAntragOF();
            var basisOF = new BT_BasisOF(Daten, AktuellerBenutzer);
            // Tells the forms expander whether any attachment is required for the application.
            var anlagenBenoetigt = GetAlleBenoetigtenAnlagenZumAntrag(LebenProdukt, Antrag).Any();
            var zusatzformulare = basisOF.GetExpanderZusatzformulareAushaendigen(_emailEmpfaenger, Antrag, anlagenBenoetigt);
            if (zusatzformulare != null)
            {
                zielListe.Add(zusatzformulare);
            }

            // antragOF needs Daten and the user before GetAbschlussErfassungsfeldInfo runs.
            // Afterwards Daten is taken back from it, so that whatever data object antragOF holds
            // after the call becomes this instance's data.
            antragOF.Daten = Daten;
            antragOF.AktuellerBenutzer = AktuellerBenutzer;

            var angebotsausgabe = GetAngebotsausgabeErfassungsfelder(_pruefen, true);
            zielListe.Add(angebotsausgabe);

            var abschlussfelder = antragOF.GetAbschlussErfassungsfeldInfo(BT_ST_Sparte.Leben_010, _pruefen);
            Daten = antragOF.Daten;
            zielListe.AddRange(abschlussfelder);

            // The developer buttons go into the target list, so with a module heading they end up
            // inside it as its last children.
            FuegeEntwicklersichtButtonsFuerAusgabeReiterHinzu(zielListe);

            return erfassungsfelder;
        }
    }
}
