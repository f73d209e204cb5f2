/*
 * Decides whether the application in TAA may be signed and maintains the group contract partner on
 * a TAA. UnterschriftErlaubt runs ordered checks: a "Geprueft" technical entry, consents,
 * children's relationships to the policyholder, and then the health questions.
 * SindAlleGesundheitsfrageVollstaendigGeantwortet walks the question elements recursively for that
 * last check. Both setVertragsPartner methods go through GetVertragspartner, which finds or
 * creates the partner that holds a Gruppenvertragspartner and may append it to the TAA's partner
 * list. The remaining static helpers test nationality against a country list and look for yes/no
 * questions in a question complex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Returns true only when signing is allowed. On a refusal it sets _fehlermeldung to a
        /// resource text and returns false. The checks run in a fixed order and the first failing
        /// one picks the message. When TAA is not a BT_Antrag it returns false and leaves
        /// _fehlermeldung unchanged.
        /// </summary>
        public bool UnterschriftErlaubt(ref string _fehlermeldung)
        {
            if (TAA is BT_Antrag)
            {
                BT_Antrag antrag = TAA as BT_Antrag;
                // This is null when no BT_Antragspruefung is among the additional data, and the
                // later branches test for that.
                BT_Antragspruefung antragspruefung = antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                // Without a "Geprueft" technical entry the application counts as unchecked,
                // whatever else it contains.
                if (!TechnischeDaten.HatEintragMitSchluessel("Geprueft"))
                {
                    _fehlermeldung = SYRIVO.Net.BL.Basis.Properties.Resource.HinweisDarfNichtUnterschreibenWegenPruefung;
                    return false;
                }
                else if (antrag.EntbindungSchweigepflicht == false || antrag.EinwilligungDatenschutz.GetValueOrDefault() == BT_ST_Widerspruchsmoeglichkeit._8100_WidersprochenOhneAngabeOption2 || antrag.ErklaerungTodesfall.GetValueOrDefault() == BT_ST_Widerspruchsmoeglichkeit._8100_WidersprochenOhneAngabeOption2)
                {
                    // Signing is blocked by an explicit false for the release from
                    // confidentiality, where null passes. It is also blocked by option-2
                    // objections to data protection or to the death-case declaration, where a
                    // missing value is compared as the enum default.
                    _fehlermeldung = SYRIVO.Net.BL.Basis.Properties.Resource.HinweisDarfNichtUnterschreibenWegenEinwilligung;
                    return false;
                }
                //PZU-962 Überprüfung, ob nicht vertretbare Beziehung vorliegt
                else if (HatNichtVertretbarBeziehung())
                {
                    // Blocks when an insured child has a relationship to the policyholder of a
                    // type other than Kind_03, as decided by HatNichtVertretbarBeziehung.
                    _fehlermeldung = SYRIVO.Net.BL.Basis.Properties.Resource.HinweisNichtVertretbareBeziehung;
                    return false;
                }
                else if (!GesundheitsfragenNoetig() || istRisikoZuschlagManuellErfasst(LebenElementarProduktHV))
                {
                    // Signing is allowed at once when no health questions are needed or the main
                    // elementary product's risk surcharge was entered by hand, so all
                    // health-question checks below are skipped.
                    return true;
                }
                //Erst tätig werden wenn ScanAntrag im Produkt und der Antragsprüfung gewählt sind
                if (antragspruefung != null && Voreinstellungsdaten.ScanAntrag == true && antragspruefung.ScanAntrag == true)
                {
                    // Für jede versicherte Person Gesundheitsfrage prüfen
                    foreach (BT_Person versPerson in GetVersichertePersonen())
                    {
                        // Only the first risk check of each insured person is examined. The first
                        // person with an incomplete questionnaire ends the loop with a refusal,
                        // and if every person passes the method returns true.
                        if (!SindAlleGesundheitsfrageVollstaendigGeantwortet(versPerson.GetRisikopruefung().FirstOrDefault()))
                        {
                            _fehlermeldung = SYRIVO.Net.BL.Basis.Properties.Resource.HinweisDarfNichtUnterschreibenWegenPruefung;
                            return false;
                        }
                    }
                    return true;
                }
                else if(antragspruefung != null && antragspruefung.Pruefergebnis != null && antragspruefung.Pruefergebnis.ArtID != null  && antragspruefung.fragenAmPOS == true)
                {
                    // Without the scan path, signing is still allowed when the check holds a
                    // result with an ArtID and the questions were answered at the point of sale.
                    return true;
                }
                // Every other case lands here with the not-checked message, including a missing
                // BT_Antragspruefung.
                _fehlermeldung = SYRIVO.Net.BL.Basis.Properties.Resource.HinweisDarfNichtUnterschreibenWegenPruefung;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Only insured persons that IstKind(Antrag) reports as children are looked at. A child
        /// with no relationship entry to the policyholder passes.
        /// </summary>
        public bool HatNichtVertretbarBeziehung()
        {
            foreach (BT_Person vpPerson in GetVersichertePersonen().Where(vp => vp.IstKind(Antrag)))
            {
                // Only the first relationship entry whose PartnerID matches the policyholder is
                // considered.
                var beziehung = vpPerson.Partnerbeziehung.FirstOrDefault(pb => pb.PartnerID == VersicherungsNehmer.PartnerID);
                if (beziehung != null && beziehung.Art != BT_EnumPartnerbeziehungBasis.Kind_03)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false when no question complex qualifies, so an empty questionnaire never counts
        /// as complete.
        /// </summary>
        public static bool SindAlleGesundheitsfrageVollstaendigGeantwortet(BT_Risikopruefung _risikopruefung)
        {
            // Keeps every complex whose type is not Sonstige, plus Sonstige complexes whose
            // Bezeichnung contains "Gesundheit". For example, a Sonstige complex named "Hobbys" is
            // left out, while one named "Gesundheitsfragen" is checked.
            IEnumerable<BT_Fragenkomplex> fragenkomplex = _risikopruefung.Fragenkomplex.Where(fk => fk.ArtID != BT_EnumFragenkomplexArtErweitert.Sonstige || fk.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && fk.Bezeichnung.Contains("Gesundheit"));

            if (fragenkomplex == null || fragenkomplex.Count() == 0)
            {
                return false;
            }
            // alle Fragen prüfen
            foreach (BT_Fragenkomplex bT_Fragenkomplex in fragenkomplex)
            {
                // One incomplete complex is enough to fail the whole questionnaire.
                if (!SindAlleElementeVollstaendigGeantwortet(bT_Fragenkomplex.Element))
                {
                    return false;
                }
            }
            // gesamten Fragenkomplex OK
            return true;
        }

        /// <summary>
        /// Walks the element list depth-first, checking simple questions directly and outline
        /// points recursively, and ignores elements of any other type. Only mandatory questions
        /// (Optional false) without a "keinDruck" technical info are checked, so optional or
        /// unprinted questions always pass.
        /// </summary>
        private static bool SindAlleElementeVollstaendigGeantwortet(System.Collections.Generic.List<BT_Element> _elementliste)
        {
            foreach (BT_Element element in _elementliste)
            {
                if (element is BT_EinfacheFrage)
                {
                    if ((element as BT_EinfacheFrage).Optional == false && element.LiefereTechnischeInfo("keinDruck") == null)
                    {
                        // The if-else chain below tests these casts in this order, so only the
                        // first non-null one decides which answer is checked. A question type not
                        // in the chain passes.
                        BT_FrageWertelisteMitID FrageWertelisteMitID = element as BT_FrageWertelisteMitID;
                        BT_FrageWerteliste FrageWerteliste = element as BT_FrageWerteliste;
                        BT_FrageZeitraum FrageZeitraum = element as BT_FrageZeitraum;
                        BT_FrageDatum FrageDatum = element as BT_FrageDatum;
                        BT_FrageZahl FrageZahl = element as BT_FrageZahl;
                        BT_FrageZahlMitEinheit FrageZahlMitEinheit = element as BT_FrageZahlMitEinheit;
                        BT_FrageJaNein FrageJaNein = element as BT_FrageJaNein;
                        BT_FrageText FrageText = element as BT_FrageText;

                        if (FrageWertelisteMitID != null)
                        {
                            // An unanswered value list with IDs fails only when it has no
                            // "auswahlArzt" info and offers more than one value. For example, a
                            // list offering exactly one value passes even without an answer.
                            if (FrageWertelisteMitID.AntwortWertelisteMitID == null || FrageWertelisteMitID.AntwortWertelisteMitID.WertMitID.Count == 0)
                            {
                                // Pflichtfrage ohne Antwort am Ende => Abbruch
                                if (element.LiefereTechnischeInfo("auswahlArzt") == null && FrageWertelisteMitID.WertMitID.Count > 1)
                                    return false;
                            }
                        }
                        else if (FrageWerteliste != null)
                        {
                            // A plain value list needs at least one list entry in its answer.
                            if (FrageWerteliste.AntwortWerteliste == null || FrageWerteliste.AntwortWerteliste.Listeneintrag.Count == 0)
                            {
                                // Pflichtfrage ohne Antwort am Ende => Abbruch
                                return false;
                            }
                        }
                        else if (FrageJaNein != null)
                        {
                            // A yes/no question needs a non-null Entscheidung, so an answer object
                            // without a decision still fails.
                            if (FrageJaNein.AntwortJaNein == null || FrageJaNein.AntwortJaNein.Entscheidung == null)
                            {
                                // Pflichtfrage ohne Antwort am Ende => Abbruch
                                return false;
                            }
                        }
                        else if (FrageZeitraum != null)
                        {
                            // For a period question, an existing answer object is enough.
                            if (FrageZeitraum.AntwortZeitraum == null)
                            {
                                // Pflichtfrage ohne Antwort am Ende => Abbruch
                                return false;
                            }
                        }
                        else if (FrageText != null)
                        {
                            // Empty or missing free text fails, unless the FachlicheID contains
                            // ";24_", in which case an empty answer passes.
                            if ((FrageText.AntwortText == null || String.IsNullOrEmpty(FrageText.AntwortText.Freitext)) && !FrageText.FachlicheID.Contains(";24_"))
                            {
                                // Pflichtfrage ohne Antwort am Ende => Abbruch
                                return false;
                            }
                        }
                        else if (FrageDatum != null)
                        {
                            // A date answer must have Datum_DateTime set, not just an answer
                            // object.
                            if (FrageDatum.AntwortDatum == null || FrageDatum.AntwortDatum.Datum_DateTime == null)
                            {
                                // Pflichtfrage ohne Antwort am Ende => Abbruch
                                return false;
                            }
                        }
                        else if (FrageZahl != null)
                        {
                            // A number answer must have Zahl set.
                            if (FrageZahl.AntwortZahl == null || FrageZahl.AntwortZahl.Zahl == null)
                            {
                                // Pflichtfrage ohne Antwort am Ende => Abbruch
                                return false;
                            }
                        }
                        else if (FrageZahlMitEinheit != null)
                        {
                            // The same applies to a number with unit: an answer object alone is
                            // not enough.
                            if (FrageZahlMitEinheit.AntwortZahlMitEinheit == null || FrageZahlMitEinheit.AntwortZahlMitEinheit.Zahl == null)
                            {
                                // Pflichtfrage ohne Antwort am Ende => Abbruch
                                return false;
                            }
                        }
                    }

                    // Skips the outline-point branch, so a simple question is never treated as an
                    // outline point.
                    continue;
                }
                else if (element is BT_Gliederungspunkt)
                {
                    BT_Gliederungspunkt bT_Gliederungspunkt = element as BT_Gliederungspunkt;
                    // Outline points whose Text is exactly "Hausarzt" are skipped together with
                    // all their nested questions. Any other outline point is checked recursively,
                    // and its first failure propagates upward.
                    if (bT_Gliederungspunkt.Text != "Hausarzt" && !SindAlleElementeVollstaendigGeantwortet(bT_Gliederungspunkt.Element))
                    {
                        return false;
                    }
                }
            }
            // Element OK
            return true;
        }

        /// <summary>
        /// Looks at the first condition of type RisikoZuAbschlag and returns true only if it exists
        /// and ManuelleErfassung is true, with null counting as false. UnterschriftErlaubt uses
        /// this to bypass the health-question checks.
        /// </summary>
        public static bool istRisikoZuschlagManuellErfasst(BT_Elementarprodukt _elementarprodukt)
        {
            BT_Kondition risikoZuschlag = _elementarprodukt.Kondition.FirstOrDefault(x => x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);
            if (risikoZuschlag != null && risikoZuschlag.ManuelleErfassung == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Acts only when the user holds the L_AntragsbegleitscheinTelviVia right and the product
        /// variant's Wert equals that of RabattierterTarif_K1, K2 or K3. In that case the contract
        /// partner gets the group contract number if none is set, and an existing non-empty number
        /// is kept.
        /// </summary>
        public void setVertragsPartnerFuerTelnoRen(BT_Produkt _produkt)
        {
            if ( AktuellerBenutzer.IstRechtVorhanden( BT_Rechtezugriff.L_AntragsbegleitscheinTelviVia ) && _produkt.Variante != null )
            {
                if ( _produkt.Variante.Wert.Equals( ( BT_EnumVarianteErweitert.RabattierterTarif_K1 ).Wert ) ||
                     _produkt.Variante.Wert.Equals( ( BT_EnumVarianteErweitert.RabattierterTarif_K2 ).Wert ) ||
                     _produkt.Variante.Wert.Equals( ( BT_EnumVarianteErweitert.RabattierterTarif_K3 ).Wert ) )
                {
                    // This call may append a new partner to TAA, and it throws if TAA is null.
                    BT_Partner vertragspartner = GetVertragspartner( TAA );

                    if ( vertragspartner != null )
                    {
                        if ( vertragspartner.Gruppenvertragspartner == null )
                        {
                            vertragspartner.Gruppenvertragspartner = new BT_Gruppenvertragspartner { Gruppenvertragsnummer = "550.700.6" };
                        }
                        else
                        {
                            if ( string.IsNullOrEmpty( vertragspartner.Gruppenvertragspartner.Gruppenvertragsnummer ) )
                                vertragspartner.Gruppenvertragspartner.Gruppenvertragsnummer = "550.700.6";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Für Vermittler mit dem Antragsbegleitschein der FG Finanz erhält der Vertragspartner die
        /// Gruppenvertragsnummer der FG Finanz (wie im Antrag); eine vorhandene Nummer bleibt.
        /// </summary>
        public void setVertragsPartnerFuerFGFinenz(BT_Produkt _produkt)
        {
            // Unlike the variant-based setter, no product variant is checked here. A missing
            // product or user, or a missing right, simply returns without changes.
            if (_produkt == null || AktuellerBenutzer == null || !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_AntragsbegleitscheinFGFinanz))
            {
                return;
            }

            BT_Partner vertragspartner = GetVertragspartner(TAA);
            if (vertragspartner == null)
            {
                return;
            }

            if (vertragspartner.Gruppenvertragspartner == null)
            {
                // A new group contract entry is created with the number.
                vertragspartner.Gruppenvertragspartner = new BT_Gruppenvertragspartner { Gruppenvertragsnummer = "550.700.6" };
            }
            else if (string.IsNullOrEmpty(vertragspartner.Gruppenvertragspartner.Gruppenvertragsnummer))
            {
                // An existing entry whose number is null or empty is filled in, and a non-empty
                // number is left as it is.
                vertragspartner.Gruppenvertragspartner.Gruppenvertragsnummer = "550.700.6";
            }
        }

        /// <summary>
        /// Never returns null. A null _taa is logged and raised as BT_Exception. Otherwise it
        /// returns the first partner that has a Gruppenvertragspartner, unless none exists or the
        /// TAA has life data and that partner is a BT_Person; in those cases a new legal person is
        /// created, appended to _taa.Partner and returned.
        /// </summary>
        public static BT_Partner GetVertragspartner( BT_TAA _taa ) 
        {
            if (_taa == null)
            {
                BT_Exception e = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "getWertVertragspartner benötigt BT_TAA"));
                Log4BT.Fehler(BT_LogBereich.BL, e, "getWertVertragspartner benötigt BT_TAA"); ;
                throw e;
            }
	
            BT_Partner vertragspartnerMitGruppenvertragsnummer = _taa.Partner.FirstOrDefault( _p => ( _p.Gruppenvertragspartner != null ) );
            
            if ( vertragspartnerMitGruppenvertragsnummer == null || ( _taa.HatLeben() && vertragspartnerMitGruppenvertragsnummer is BT_Person ) )
            {
                if ( vertragspartnerMitGruppenvertragsnummer != null )
                {
                    // Clearing the person's entry means the person no longer matches the search at
                    // the top on later calls.
                    vertragspartnerMitGruppenvertragsnummer.Gruppenvertragspartner = null;
                }

                // The new partner gets a fresh GUID as PartnerID and an empty
                // Gruppenvertragspartner, whose number the callers then fill in.
                BT_JuristischePerson zwischenhaendler = new BT_JuristischePerson
                {
                    PartnerID = Guid.NewGuid().ToString(),
                    Gruppenvertragspartner = new BT_Gruppenvertragspartner()
                };

                vertragspartnerMitGruppenvertragsnummer = zwischenhaendler;

                _taa.Partner.Add( vertragspartnerMitGruppenvertragsnummer );
            }

            return vertragspartnerMitGruppenvertragsnummer;
        }


        /// <summary>
        /// Prüft ob die Recherchefragen für den Partner erfordlich sind.
        /// </summary>
        public static bool IstRecherchefragenErforderlich(BT_Person _person)
        {
            // A null person, or a person without a nationality, needs no research questions.
            if (_person != null && _person.Staatsangehoerigkeit.HasValue)
            {
               // The answer is true only when the nationality appears in the
               // RecherchefragenErforderlich list.
               return RecherchefragenErforderlich().Contains(_person.Staatsangehoerigkeit.Value);
            }
            return false;
        }

        /// <summary>
        /// Liefert die Länderkennzeichen zu denen die Erforderlichkeit der Recherchefragen geprüft muss.
        /// </summary>
        public static IEnumerable<BT_ST_Laenderkennzeichen?> RecherchefragenErforderlich()
        {
            // Yields a single entry.
            yield return BT_ST_Laenderkennzeichen.DE;
        }

        /// <summary>
        /// Liefert die Länderkennzeichen für die die Recherchefragen nicht erfordlich sind.
        /// </summary>
        public static IEnumerable<BT_ST_Laenderkennzeichen?> RecherchefragenNichtErforderlich()
        {
            yield return BT_ST_Laenderkennzeichen.DE;
        }

        /// <summary>
        /// Gibt ein <c ref="bool" />,
        /// ob der aktuelle Fragenkomplex Ja-Nein-Fragen beinhaltet.
        /// </summary>
        public static bool HatJaNeinFragen(BT_Fragenkomplex _fragenkomplex)
        {
            // Delegates to the recursive overload with the complex's top-level elements.
            return HatJaNeinFragen(_fragenkomplex.Element);
        }

        /// <summary>
        /// Gibt ein <c ref="bool" />,
        /// ob die aktuelle Gliederung Ja-Nein-Fragen beinhaltet.
        /// </summary>
        private static bool HatJaNeinFragen(List<BT_Element> _elementliste)
        {
            // Searches depth-first and stops at the first yes/no question found. Outline points
            // are searched recursively, and other element types are ignored.
            foreach (BT_Element element in _elementliste)
            {
                if (element is BT_FrageJaNein)
                {
                    return true;
                }
                else if (element is BT_Gliederungspunkt)
                {
                    var hatJaNeinFragen = HatJaNeinFragen((element as BT_Gliederungspunkt).Element);
                    if (hatJaNeinFragen)
                    {
                        // Returns true as soon as a nested outline point contains a yes/no
                        // question. A false result lets the loop go on with the next element.
                        return hatJaNeinFragen;
                    }
                }
            }
            return false;
        }
    }
}
