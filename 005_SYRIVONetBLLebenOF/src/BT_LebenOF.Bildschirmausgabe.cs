/*
 * Builds the screen output for a life insurance quote, keyed by the tab being shown. The tab-keyed
 * entry point first decides whether to clear a stored risk check result. If the preliminary
 * inquiry result should be shown but is missing, it runs a risk check through a separate
 * application business object and takes over that object's data. It then returns either output
 * objects with converted messages, or only error messages. The parameterless builder adds the
 * header first, then the product details expander, then further expanders in a fixed order. The
 * details are filled by a series of building blocks plus a tariff palette dispatch that adds at
 * most one tariff-specific section.
 */
namespace SYRIVO.Net.BL.LebenOF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.AntragLebenOF;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
    using SYRIVO.Net.BL.Benutzerverwaltung.API;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
    using SYRIVO.Net.Global.Meldung;

    /// <summary>
    /// Businesslogikklasse für Leben Kompass, in der viele Basismethoden für die beiden zusammengefassten Produkte
    /// LV und KompassLV zusammengefasst werden.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben
    {
        /// <summary>
        /// Gibt die Bildschirmausgaben mit Hilfe von BT_Ausgabeobjekt zurück.
        /// </summary>
        /// <param name="_tabSchluessel">Tabschlüssel</param>
        /// <returns> Ausgabeobjekte und Erfassungsfelder </returns>
        public virtual System.Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _tabSchluessel)
        {
            // The stored risk check result survives only for the binary properties key and the
            // tabs "Gesundheit", "Antrag" and "Abschluss". A null key or any other tab, such as
            // "Kundenprofil", deletes it before anything else runs, so the check below may find
            // the result missing and rerun the risk check.
            if (_tabSchluessel == null || (_tabSchluessel != TabSchluessel.tsGetEigenschaftenBinaer && _tabSchluessel != "Gesundheit" && _tabSchluessel != "Antrag" && _tabSchluessel != "Abschluss"))
            {
                // Ergebnis der Risikopruefung loeschen
                BT_LebenBasis.LoescheErgebnisRisikopruefung(this.Antrag);
            }

            // Wird das Ergebnis der Vorerfassung angezeigt und noch nicht vorhanden wird die Risikopruefung
            // Dann wird die Risikopruefung ausgeführt um eine Prämienberechnung zu machen
            if (BT_LebenBasis.ErgebnisVoranfrageAnzeigen(this.Antrag) && !BT_LebenBasis.ErgebnisVoranfrageVorhanden(this.Antrag))
            {
                // A separate application object works on the same Daten. It receives the flag
                // telling whether the current user may call the Compass web service, and its user
                // is set before the risk check, which is called on it.
                BT_BLAntragLebenOF temp = new BT_BLAntragLebenOF(
                    this.Daten,
                    this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));

                temp.AktuellerBenutzer = this.AktuellerBenutzer;

                BT_Antragspruefung antragspruefung;
                // Gets or adds the application check entry: with none present a new one is
                // appended to the additional application data, otherwise the first existing entry
                // is taken.
                if (this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() == 0)
                {
                    antragspruefung = new BT_Antragspruefung();
                    this.Antrag.ZusaetzlicheAntragsdaten.Add(antragspruefung);
                }
                else
                {
                    antragspruefung = this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                }

                // Any exception from setting the designation or from the risk check is caught and
                // ignored, so screen output is still produced; the Daten take-over is skipped in
                // that case.
                try
                {
                    // The designation is set from the first life product of the TAA before the
                    // risk check runs.
                    this.SetBezeichungHV(this.Antrag.GetErstesLebenProdultVonTAA());
                    temp.RisikoPruefung(false, true, false, false);
                    // Daten is reassigned only after RisikoPruefung has returned without an
                    // exception, so the steps below work on the data the risk check ran on.
                    this.Daten = temp.Daten;
                }
                catch (System.Exception)
                {
                    //mache nichts
                }
            }

            // The customer profile tab only shows the risk class finder output and never
            // calculates a quote.
            if (_tabSchluessel == "Kundenprofil")
            {
                List<BT_AusgabeObjekt> kurzAusgabe = new List<BT_AusgabeObjekt>();

                // bei fehlern springt er direkt in die Fehlerbehandlung ohne die Bildschirmausgabe auszuführen
                if (this.FehlerMeldungen.Count() > 0)
                {
                    // With error messages present, the output part is null and only
                    // FehlerMeldungen are converted to entry field infos.
                    Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> temp = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, BT_BasisOF.MeldungInEfi(this.FehlerMeldungen));
                    this.Meldungen.Clear();
                    return temp;
                }

                kurzAusgabe.AddRange(this.ErzeugeRisikoklassenFinderBildschirmausgabe());

                // Here the ordinary Meldungen are converted, not the error messages, and they are
                // cleared afterwards so they are not reported a second time.
                Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> tuple = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(kurzAusgabe, BT_BasisOF.MeldungInEfi(this.Meldungen));
                this.Meldungen.Clear();
                return tuple;
            }
            else if (this.FehlerMeldungen.Count() == 0)
            {
                // For every other tab without errors the quote is calculated, and its returned
                // messages become the second tuple part.
                IEnumerable<IBT_Meldung> preisdaten = this.RechneAngebot();

                // Output is built only if no returned message has type Fehler. For example, one
                // warning and no error gives the full output; one error gives null output. A null
                // message list also gives the full output.
                Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> temp = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(
                    (preisdaten != null && preisdaten.Any(_meldung => _meldung.ArtID == BT_ST_Meldungsart.Fehler)) ? null : this.ErzeugeBildschirmausgabe(),
                    BT_BasisOF.MeldungInEfi(preisdaten));
                this.Meldungen.Clear();
                return temp;
            }
            else
            {
                // Error messages already exist, so no quote is calculated and only those errors
                // are returned.
                Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> temp = new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(null, BT_BasisOF.MeldungInEfi(this.FehlerMeldungen));
                this.Meldungen.Clear();
                return temp;
            }
        }

        /// <summary>
        /// Gibt die Bildschirmausgaben mit Hilfe von BT_Ausgabeobjekt zurück.
        /// </summary>
        /// <returns> Ausgabeobjekte  </returns>
        public virtual List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
        {
            // Globale Liste
            List<BT_AusgabeObjekt> allgmeineAusgabeObjekte = new List<BT_AusgabeObjekt>();

            // The Kompass product is used when IstBUkompass is set, otherwise the life product;
            // all building blocks below receive this choice.
            BT_Produkt lebenProdukt = this.IstBUkompass ? this.KompassProdukt : this.LebenProdukt;

            this.KopfBildschirmausgabe(lebenProdukt, allgmeineAusgabeObjekte);

            // The details expander is null when there is no product or no main insurance, and is
            // then left out. The later expanders get the product unchecked.
            BT_ExpanderObjekt tempExpander = this.ExpanderProduktdetails(lebenProdukt);
            if (tempExpander != null)
            {
                allgmeineAusgabeObjekte.Add(tempExpander);
            }

            this.ExpanderFondsinformationen(lebenProdukt, allgmeineAusgabeObjekte);
            this.ExpanderBeitragsdepotverlauf(lebenProdukt, allgmeineAusgabeObjekte);
            this.ExpanderVertragsverlaufAnsparphase(lebenProdukt, allgmeineAusgabeObjekte);
            this.ExpanderVertragsverlaufRentenphase(lebenProdukt, allgmeineAusgabeObjekte);
            this.ExpanderBeitragszusammensetzung(this.TAA, allgmeineAusgabeObjekte);
            this.ExpanderVermittlerInfo(this.TAA, allgmeineAusgabeObjekte);

            // liste zurückgeben
            return allgmeineAusgabeObjekte;
        }

        /// <summary>
        /// Methode zum erzeugen des Expanders mit den Produktdetails
        /// </summary>
        /// <param name="_lebenProdukt"> Produktobjekt </param>
        /// <returns> Leben Kompass Ausgabe </returns>
        public virtual BT_ExpanderObjekt ExpanderProduktdetails(BT_Produkt _lebenProdukt)
        {
            // Null instead of an empty expander lets the caller skip the section entirely.
            if (_lebenProdukt == null)
            {
                return null;
            }

            // Without a main insurance the details expander has nothing to show, because the
            // details and the tariff dispatch depend on it.
            if (_lebenProdukt.GetHauptVersicherung() == null)
            {
                return null;
            }

            BT_ExpanderObjekt expanderPruefungAngebot = new BT_ExpanderObjekt()
            {
                AnzeigeText = "Produktdetails"
            };

            // All detail blocks become children of the expander, so they are shown collapsed under
            // "Produktdetails".
            expanderPruefungAngebot.KindAusgabeObjekte.AddRange(this.ErzeugeProduktdetailsBildschirmausgabe(_lebenProdukt));

            // Ausgabeobjekte in die Liste schreiben
            return expanderPruefungAngebot;
        }

        /// <summary>
        /// Methode zum erzeugen des Inhaltes in den Produktdetails
        /// </summary>
        /// <param name="_lebenProdukt"> Leben Kompass Produktobjekt </param>
        /// <returns> Liste der BT_AusgabeObjekte  </returns>
        public virtual List<BT_AusgabeObjekt> ErzeugeProduktdetailsBildschirmausgabe(BT_Produkt _lebenProdukt)
        {
            // globale Liste
            List<BT_AusgabeObjekt> allgmeineAusgabeObjekte = new List<BT_AusgabeObjekt>();

            // Reached via ExpanderProduktdetails, product and main insurance are already known to
            // be non-null; a direct call gets no such check, and the tariff dispatch below uses
            // the main insurance.
            BT_Elementarprodukt elementarprodukt = _lebenProdukt.GetHauptVersicherung();

                this.BausteinBerufsgruppe(allgmeineAusgabeObjekte, _lebenProdukt);
                this.BausteinDatenBeginn(allgmeineAusgabeObjekte, _lebenProdukt);
                this.BausteinPensionskasseUeberschrift(_lebenProdukt, allgmeineAusgabeObjekte);

                // The surplus usage block is added exactly once: for funeral provision here,
                // before the tariff palette; otherwise after the accident blocks further down. It
                // receives the first supplementary insurance, or null if there is none.
                if (_lebenProdukt.IstBestattungsvorsorge())
                {
                    this.BausteinUeberschussverwendung(
                        allgmeineAusgabeObjekte,
                        _lebenProdukt,
                        _lebenProdukt.GetZusatzVersicherungen().FirstOrDefault());
                }

            this.TarifpaletteHinzufuegen(_lebenProdukt, allgmeineAusgabeObjekte);
            this.BausteinHinweisBBG(allgmeineAusgabeObjekte, _lebenProdukt);
            this.BausteinHinweisUK(allgmeineAusgabeObjekte, _lebenProdukt);
            this.BausteinZuzahlungen(_lebenProdukt, allgmeineAusgabeObjekte);
            this.BausteinBuzShKtg(_lebenProdukt, allgmeineAusgabeObjekte);

                this.BausteinKrankenUnfallBuInfolgeUnfall(allgmeineAusgabeObjekte, _lebenProdukt, this.VersichertePerson);
                this.BausteinKrankenUnfallHandwerkerSchutz(allgmeineAusgabeObjekte);

                // Counterpart of the funeral provision case above, so non-funeral products get the
                // surplus usage block near the end of the details.
                if (!_lebenProdukt.IstBestattungsvorsorge())
                {
                    this.BausteinUeberschussverwendung(
                        allgmeineAusgabeObjekte,
                        _lebenProdukt,
                        _lebenProdukt.GetZusatzVersicherungen().FirstOrDefault());
                }

            // The footnote number for the assumed value growth is 2 when the tax effects legend is
            // shown, else 1.
            if (this.LegendeSteuerlicheAuswirkungenAnzeigen)
            {
                this.BausteinAngenommeneWertsteigerung(allgmeineAusgabeObjekte, elementarprodukt, _fussNoteCount: 2);
            }
            else
            {
                this.BausteinAngenommeneWertsteigerung(allgmeineAusgabeObjekte, elementarprodukt, _fussNoteCount: 1);
            }

            this.BausteinLizenzhinweisDAX(allgmeineAusgabeObjekte, _lebenProdukt);
            this.BausteinHinweise(allgmeineAusgabeObjekte, _lebenProdukt);

            // Am Ende immer eine Leerzeile
            allgmeineAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            return allgmeineAusgabeObjekte;
        }

        /// <summary>
        /// Fügt die passende Tarifpalette zur Ausgabe hinzu
        /// </summary>
        /// <param name="_lebenProdukt"> Das Lebenprodukt </param>
        /// <param name="_listeAusgabeObjekte"> Liste an AusgabeObjekten </param>
        public virtual void TarifpaletteHinzufuegen(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _listeAusgabeObjekte)
        {
            // The checks run in order and the first match adds its output and returns. For
            // example, a main insurance that is both FLV and NFV skips the NFF and N branches
            // because of the NFV exclusion. It ends in the NFV branch unless an NFR, DAX, NR,
            // IBU/SBU/SGU or NP check matches first.
            BT_Elementarprodukt elementarprodukt = _lebenProdukt.GetHauptVersicherung();

            // kapitalisierungstarif
            if (elementarprodukt.IstKapitalisierungstarif())
            {
                _listeAusgabeObjekte.AddRange(this.ErzeugeKAusgabe());
                return;
            }

            // NFF
            if (elementarprodukt.IstFLV() && !elementarprodukt.IstNFV())
            {
                _listeAusgabeObjekte.AddRange(this.ErzeugeNFAusgabe());
                return;
            }

            // Nf
            if (elementarprodukt.IstN() && !elementarprodukt.IstNFV())
            {
                _listeAusgabeObjekte.AddRange(this.ErzeugeNAusgabe(_lebenProdukt, 1));
                return;
            }

            // NFR
            if (elementarprodukt.IstNFR() || elementarprodukt.IstNFRP() || elementarprodukt.IstNFCR())
            {
                _listeAusgabeObjekte.AddRange(this.ErzeugeNFRAusgabe(_lebenProdukt));
                return;
            }

            // dax rente
            if (elementarprodukt.IstDaxRente())
            {
                _listeAusgabeObjekte.AddRange(this.ErzeugeNIRAusgabe());
                return;
            }

            // NR, NRP, NCR
            if (elementarprodukt.IstNR() || elementarprodukt.IstNRP() || elementarprodukt.IstNCR())
            {
                // Konzept
                if (elementarprodukt.IstKonzeptTarif())
                {
                    // A concept tariff among NR, NRP or NCR gets the concept output instead of the
                    // NR output.
                    _listeAusgabeObjekte.AddRange(this.ErzeugeKonzeptAusgabe());
                    return;
                }

                _listeAusgabeObjekte.AddRange(this.ErzeugeNRAusgabe());
                return;
            }

            // IBU, SBU, SGU
            if (elementarprodukt.IstIbu() || elementarprodukt.IstSbu() || elementarprodukt.IstSgu())
            {
                _listeAusgabeObjekte.AddRange(this.ErzeugeIBUSBUSGUBildschirmausgabe(_lebenProdukt));
                return;
            }

            // NP
            if (elementarprodukt.IstNP())
            {
                _listeAusgabeObjekte.AddRange(this.ErzeugeNPAusgabe());
                return;
            }

            // NFV
            if (elementarprodukt.IstNFV())
            {
                _listeAusgabeObjekte.AddRange(this.ErzeugeNFVAusgabe(_lebenProdukt));
                return;
            }

            // NES
            if (elementarprodukt.IstNES())
            {
                // If no check matches, nothing is added to the list.
                _listeAusgabeObjekte.AddRange(this.ErzeugeNESAusgabe(_lebenProdukt));
            }
        }

        /// <summary>
        /// Methode zum anzeigen der Beitragsübersicht
        /// </summary>
        /// <param name="_lebenProdukt"> Lebenprodukt Objekt </param>
        /// <param name="_kurzAusgabe"> Liste an AusgabeObjekten im Kopf </param>
        public void KopfBildschirmausgabe(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            // Überschrift Werbename wird ausgegeben
            BT_AusgabeObjekt tempWerbeName = this.BausteinUeberschriftWerbename(_lebenProdukt, _alsUeberschrift: false);
            // The advertising name is added only when the block returns one; it is requested
            // without heading format.
            if (tempWerbeName != null)
            {
                _kurzAusgabe.Add(tempWerbeName);
            }

            BT_AusgabeObjekt zusatzZumWerbenamen = this.BausteinZusatzZumWerbenamen(_lebenProdukt);
            if (zusatzZumWerbenamen != null)
            {
                // The addition to the advertising name is marked to take the same height as an
                // expander before it is added.
                zusatzZumWerbenamen.GleicheHoeheWieExpander = true;
                _kurzAusgabe.Add(zusatzZumWerbenamen);
            }

            this.BausteinTarifbezeichnung(_kurzAusgabe, _lebenProdukt);
            this.BausteinVornameNachnameVN(_kurzAusgabe);

            // With a preliminary inquiry result present, its output goes into the header;
            // otherwise a placeholder with ID "Risikopruefung" is added instead.
            if (BT_LebenBasis.ErgebnisVoranfrageVorhanden(this.Antrag))
            {
                // Set up like the object in the tab-keyed method: same Daten, Compass web service
                // permission flag and current user.
                BT_BLAntragLebenOF temp = new BT_BLAntragLebenOF(
                    this.Daten,
                    this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
                temp.AktuellerBenutzer = this.AktuellerBenutzer;

                // Exceptions while producing the inquiry output are ignored; the header then lacks
                // that part, but the surcharge calculation block below still runs.
                try
                {
                    // The two boolean arguments follow the same pattern as in the risk check call
                    // above: false first, then true.
                    _kurzAusgabe.AddRange(temp.ErzeugeAusgabeVorabanfrage(false, true));

                    // The surcharge heading and a blank line follow only if at least one risk
                    // surcharge exists on the application.
                    if (BT_LebenBasis.GetRisikoZuschlaege(this.Antrag).Count > 0)
                    {
                        _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Berechnung inklusiv Risikozuschläge", null));
                        _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    }
                }
                catch (System.Exception)
                {
                    //mache nichts
                }
            }
            else
            {
                // The placeholder carries only its ID, "Risikopruefung", so it marks where the
                // risk check output belongs.
                BT_PlatzhalterObjekt ergebnis = new BT_PlatzhalterObjekt();
                ergebnis.ID = "Risikopruefung";
                _kurzAusgabe.Add(ergebnis);
            }

            // Berechnung inklusive Risikozuschläge
            this.BausteinBerechnungInklZuschlaege(_lebenProdukt, _kurzAusgabe);
        }
    }
}
