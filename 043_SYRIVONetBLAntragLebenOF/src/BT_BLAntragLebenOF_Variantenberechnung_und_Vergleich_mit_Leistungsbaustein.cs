/*
 * Builds the list of input-field groups for the health section of a life insurance application.
 * The person-data group comes first and also holds the signing-method combo and the notes. When
 * the tariff needs health questions and the first application check asks for them, the method can
 * fill the risk check and then build one question subgroup per insured person. Whatever the checks
 * decide, an attachments group is prepared and is added only if some person's risk check holds
 * attachment forms. A follow-up group is added after a pre-inquiry that has a result, and at the
 * end SetAufklappen runs over every top-level group.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.Collections;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global.Meldung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.AntragLebenOF
{
    /// <summary>
    /// Methoden, die speziell fuer den Vergleich benoetigt werden
    /// </summary>
    public partial class BT_BLAntragLebenOF
    {
        /// <summary>
        /// Gesundheitsfragen-Efis aufbauen
        /// </summary>
        /// <param name="_pruefen">Bei Aenderungsstellung oder Ausserkrafttretung ist vor Anzeige der Oberflaeche eine Risikopruefung durchzufuehren.</param>
        /// <returns></returns>
        public virtual List<BT_ErfassungsfeldInfo> GetGesundheitErfassungsfelder(Boolean _pruefen = false, Boolean _mitFormularen = false)
        {
            // Holds the top-level groups handed back to the caller. The person-data group is
            // always first; every later group is added only when its own conditions hold.
            List<BT_ErfassungsfeldInfo> personenInfos = new List<BT_ErfassungsfeldInfo>();

            #region Personeandaten holen

            // The fields added further down (combo, notes) go inside this person-data group, so
            // the caller sees them there and not as separate top-level entries. A blank spacer row
            // ends the group's own fields.
            BT_ErfassungsfeldInfo persoenInfo = GetErfassungsfelderPersonenDaten(_pruefen);
            // Leerzeile
            BT_ErfassungsfeldInfo leerzeile = new BT_ErfassungsfeldInfo() { Schluessel = "leerzeile" };
            persoenInfo.Add(leerzeile);
            personenInfos.Add(persoenInfo);
            #endregion Personeandaten holen

            // Becomes true when the check asks for questions at the point of sale or is a
            // pre-inquiry, and the combo has no "Fehler" child. Despite its name, true here is
            // what lets the health group be built.
            var fehler = false;
            // The first application check is read here to decide if the printed-form note is
            // shown. It is read again after the combo and the note are attached, and the later
            // decisions use that second value.
            var _ap = Antrag.GetErsteAntragspruefung();
            // A BT_LebenBasis over the same Daten and the current user decides whether this tariff
            // needs health questions at all.
            BT_LebenBasis _bas = new BT_LebenBasis(Daten);
            _bas.AktuellerBenutzer = AktuellerBenutzer;
            //Unterschreibensart
            BT_Voreinstellung unterschreibenInfo = new BT_Voreinstellung();
            // Signing preset taken from the process data. A fresh default object is used when none
            // is present, so later reads of its ScanAntrag never reach a null preset.
            if (TAA.ZusaetzlicheGeschaeftsvorgangDaten != null && TAA.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Voreinstellung>().Count() > 0)
            {
                unterschreibenInfo = TAA.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Voreinstellung>().FirstOrDefault();
            }
            // Only the branch with health questions builds combo, questions, attachments and
            // follow-up. The else branch adds just a notice.
            if (_bas.GesundheitsfragenNoetig())
            {

                #region Gesundheitsfragen
                // ggf. mit Optionen
                BT_ErfassungsfeldInfo<String> _antragsart = null;
                // Treueverfahren fuer 'weiter unten' (abhaengig vom Produkt) sichern
                bool _genVWVerfahrenParInMaskeErlaubt = true;
                // Auswahlliste fuer Mitversicherte gleich fuer beide Mitversicherte ermitteln
                List<BT_Person> _vpListe = GetVersichertePersonen();
                // The extra procedure option in the combo is offered only with exactly one insured
                // person and a current user who holds the right "EntwicklerSicht". Two or more
                // persons, no user, or a missing right switch it off.
                if (_vpListe.Count > 1 || AktuellerBenutzer == null || !AktuellerBenutzer.IstRechtVorhanden("EntwicklerSicht"))
                {
                    _genVWVerfahrenParInMaskeErlaubt = false;
                }
                // Required combo "Antragsart". Its options come from the signing preset and the
                // flag above, and it is marked as updated.
                _antragsart = BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdate("PosFrageListe", "Antragsart", BT_Auswahllisten.ListeUnterschreibenVerfahren(unterschreibenInfo, _genVWVerfahrenParInMaskeErlaubt));
                _antragsart.PflichtFeld = true;
                _antragsart.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                Boolean _mitRisikoHinweis = false;
                // The scan stops at the first elementary product whose risk surcharge was entered
                // by hand. One such product is enough to show the hint.
                foreach (BT_Elementarprodukt _ep in TAA.GetLebenElementarProdukte())
                {
                    if (BT_LebenBasis.istRisikoZuschlagManuellErfasst(_ep))
                    {
                        _mitRisikoHinweis = true;
                        break;
                    }
                }
                // With a manual surcharge, a hint goes on the combo and the option
                // "mitRisikopruefen" is removed. If exactly one option is left, it is preselected:
                // two options minus the removed one leave one, and its key becomes the value.
                if (_mitRisikoHinweis)
                {
                    List<IBT_Meldung> _rMeldungen = new List<IBT_Meldung>();
                    _rMeldungen.Add(
                        Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Hinweis,
                        BT_ST_Meldung.Hinweis,
                        SYRIVO.Net.BL.LebenBasis.Properties.Resources.ManuellerRisikozuschlagGesundheitsfragenNichtMoeglich));
                    _antragsart.AddMeldung(_rMeldungen.FirstOrDefault());
                    _antragsart.AuswahlListe.RemoveAll(a => a.Schluessel == "mitRisikopruefen");

                    if (_antragsart.AuswahlListe.Count == 1)
                        _antragsart.Wert = _antragsart.AuswahlListe.FirstOrDefault().Schluessel;
                }
                // Attached to the person-data group and bound to the application object through
                // the get/set value delegates.
                _antragsart.AddTo(persoenInfo, TAA as BT_Antrag, GetWertAntragObj, SetWertAntragObj);

                BT_ErfassungsfeldInfo _gesundheitsfragenHinweis = new BT_ErfassungsfeldInfo()
                {
                    Schluessel = "GesundheitsfragenNichtBeantworten",
                    AnzeigeText = "Bitte beantworten Sie die Gesundheitsfragen auf dem ausgedruckten Antrag."
                };

                // The note stays hidden when there is no check or when fragenAmPOS is true or
                // null. It shows only when fragenAmPOS is exactly false.
                if (_ap == null || _ap.fragenAmPOS != false)
                    _gesundheitsfragenHinweis.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
                _gesundheitsfragenHinweis.AddTo(persoenInfo);

                _ap = Antrag.GetErsteAntragspruefung();

                // Either fragenAmPOS true or Voranfrage true sets the flag, but only if the combo
                // has no "Fehler" child. Such a child blocks the whole health group.
                if (_ap != null && _ap.fragenAmPOS == true && !_antragsart.KindInfos.Any(k => k.Schluessel == "Fehler"))
                {
                    fehler = true;
                }
                else if (_ap != null && _ap.Voranfrage == true && !_antragsart.KindInfos.Any(k => k.Schluessel == "Fehler"))
                {
                    fehler = true;
                }

                if (fehler)
                {
                    // Despite its name, this flag covers occupation as well as gender and turns
                    // false as soon as one insured person lacks either. The two messages below are
                    // added independently, so a person missing both values produces both messages.
                    Boolean _alleGeschlechteVorhanden = true;
                    if ((_vpListe.Any(vp => vp.Geschlecht == null)))
                    {
                        _antragsart.AddMeldung(
                            Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler,
                            BT_ST_Meldung.PflichtfeldNichtAusgefuellt,
                            "Bitte erfassen Sie zunächst das Geschlecht aller versicherten Personen"));
                    }
                    if ((_vpListe.Any(vp => vp.Berufstaetigkeit == null || String.IsNullOrEmpty(vp.Berufstaetigkeit.Beruf))))
                    {
                        _antragsart.AddMeldung(
                            Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler,
                            BT_ST_Meldung.PflichtfeldNichtAusgefuellt,
                            "Bitte erfassen Sie zunächst den Beruf aller versicherten Personen"));
                    }
                    // Counts from 1 and indexes with vpIndex - 1. The loop stops at the first
                    // incomplete person.
                    for (Int32 vpIndex = 1; vpIndex <= _vpListe.Count && _alleGeschlechteVorhanden; vpIndex++)
                    {
                        BT_Person _person = _vpListe[vpIndex - 1];
                        if (_person.Berufstaetigkeit == null ||
                            String.IsNullOrEmpty(_person.Berufstaetigkeit.Beruf) ||
                            _person.Geschlecht == null)
                        {
                            _alleGeschlechteVorhanden = false;
                            break;
                        }
                    }
                    // Only with complete data for all insured persons is the "Gesundheit und
                    // Risiko" group built. Otherwise only the error messages on the combo remain
                    // for this part.
                    if (_alleGeschlechteVorhanden)
                    {
                        var _FragenKomplexGesundheitErg = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragGesundheit", "Gesundheit und Risiko");
                        // The thin header line moves from the person-data group to the new health
                        // group, so only the new group carries it.
                        _FragenKomplexGesundheitErg.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
                        if (persoenInfo != null) persoenInfo.RemoveKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
                        personenInfos.Add(_FragenKomplexGesundheitErg);

                        //--------------------------------------
                        // Risikopruefung erzeugen
                        try
                        {
                            // If the application holds a check that is not a scan application, the
                            // instruction fields come first. While the instruction is not
                            // accepted, the method returns early. That return skips the questions,
                            // the attachments, the follow-up group and the final SetAufklappen
                            // pass.
                            var _erg = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                            if (_erg != null && _erg.ScanAntrag != true)
                            {
                                _FragenKomplexGesundheitErg.KindInfos.Add(GetErfassungsfelderBelehrung(false));
                                if (Antrag.BelehrungAkzeptiert != true)
                                {
                                    return personenInfos;
                                }
                            }
                            // For a pre-inquiry no risk check is filled here; the pre-inquiry
                            // fields built per person below take its place.
                            if (_ap.Voranfrage != true)
                            {
                                // The markers "AenderungProdukt" and "AenderungStellung" are
                                // removed from the first technical data packet that carries each
                                // one and turned into flags. This way each marker takes effect in
                                // a single call. Only the local path receives these flags; the
                                // webservice path gets just _mitFormularen.
                                IEnumerable<BT_TechnischeDaten> _tdListe = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>();
                                Boolean _5004 = false;
                                Boolean _5005 = false;
                                if (_tdListe != null)
                                {
                                    BT_TechnischeDaten _ePacket = _tdListe.FirstOrDefault(_t => _t.HatEintragMitSchluessel("AenderungProdukt"));
                                    if (_ePacket != null)
                                    {
                                        _ePacket.LoescheEintrag("AenderungProdukt");
                                        _5004 = true;
                                    }
                                    _ePacket = _tdListe.FirstOrDefault(_t => _t.HatEintragMitSchluessel("AenderungStellung"));
                                    if (_ePacket != null)
                                    {
                                        _ePacket.LoescheEintrag("AenderungStellung");
                                        _5005 = true;
                                    }
                                }


                                if (CompassAufrufUeberWebservice)
                                    FuelleRisikopruefungWebservice(_mitFormularen);
                                else
                                    FuelleRisikopruefung(_mitFormularen, false, _5004, _5005);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // jeweilige Gesundheitsfragen aufbauen 
                        Boolean _containsfragenComplete = false;
                        // One subgroup per insured person, titled with the expander heading from
                        // the main-insurance product. The first person gets key
                        // "GruppeAnschriftVP", every later person "GruppeAnschriftVP2", and a
                        // person without gender gets no subgroup.
                        for (Int32 vpIndex = 1; vpIndex <= _vpListe.Count; vpIndex++)
                        {
                            BT_Person _pers = _vpListe[vpIndex - 1];
                            BT_ErfassungsfeldInfo _vpErgOr = null;
                            string _anschriftvp = BT_BasisOF.GetExpanderUeberschriftFuerAnschriftEfi(TAA.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true), _pers);
                            if (_pers.Geschlecht != null)
                            {
                                if (vpIndex == 1)
                                {
                                    _vpErgOr = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftVP", _anschriftvp);
                                }
                                else
                                {
                                    _vpErgOr = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftVP2", _anschriftvp);
                                }
                            }
                            if (_vpErgOr != null)
                            {
                                _vpErgOr.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
                                _FragenKomplexGesundheitErg.KindInfos.Add(_vpErgOr);
                            }
                            // Gives field IDs a prefix per person: "VP1", "VP2", and so on.
                            String parameternamefuerID = "VP" + vpIndex.ToString();
                            Boolean _mitNeugenerierung = false;
                            // Questions are regenerated only when the preset has any ScanAntrag
                            // value and the check marks a scan application.
                            if (unterschreibenInfo.ScanAntrag != null && _ap != null && (_ap.ScanAntrag == true))
                                _mitNeugenerierung = true;
                            //Variante 1: ggfs. keine Fragen aufbauen sondern direkt oeffnen, wenn Vorab
                            String expanderInfo = null;
                            // With more than one insured person and no product carrying a survivor
                            // pension, the heading is stored as "ExpanderInfo" on the subgroup and
                            // also passed to the question builder.
                            if (_vpListe.Count > 1 && _vpErgOr != null)
                            {
                                if (!TAA.GetLebenElementarProdukte().Any(ep => ep.HatHinterbliebenenrente()))
                                {
                                    expanderInfo = _anschriftvp;
                                    _vpErgOr.DatenPaare.Add(new BT_AuswahlEintrag<String>("ExpanderInfo", expanderInfo));
                                }
                            }
                            // A pre-inquiry gets the pre-check fields and counts as complete.
                            // Otherwise the question builder adds the fields for question 1 and
                            // reports through the ref flag whether the questions are complete.
                            if (_ap.Voranfrage == true)
                            {
                                _vpErgOr.KindInfos.AddRange(
                                    GetErfassungsfelderVorabPruefung(false, false, false));
                                _containsfragenComplete = true;
                            }
                            else
                                _vpErgOr.KindInfos.AddRange(
                                    GetGesundheitsFrage1ErfassungsfeldInfo(_pers,
                                        parameternamefuerID, ref _containsfragenComplete, _mitNeugenerierung, expanderInfo));
                            // Subgroups left without fields are dropped. If all of them are
                            // dropped, the whole health group is removed just below.
                            if (_vpErgOr.KindInfos.Count == 0)
                            {
                                _FragenKomplexGesundheitErg.KindInfos.Remove(_vpErgOr);
                            }
                        }

                        if (_FragenKomplexGesundheitErg.KindInfos.Count == 0)
                        {
                            personenInfos.Remove(_FragenKomplexGesundheitErg);
                        }

                        // True unless both the preset and the check mark a scan application. For
                        // example, preset ScanAntrag true and check ScanAntrag true give false,
                        // and then no button row is added.
                        var condition = unterschreibenInfo.ScanAntrag != true || (_ap != null && _ap.ScanAntrag != true);
                        if (_containsfragenComplete && condition)
                        {
                            //--------------------------------------
                            // Button-Zeile
                            var _pruefErg = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "Button Zeile");
                            // The button row is appended last to the health group; the warning
                            // insert below depends on that position. First expects the button
                            // helper to have added an Art9NurInfoMitExpander child and throws if
                            // there is none.
                            _pruefErg.Typ = BT_Typ.ButtonSpeichern;
                            BT_BLAntragOF.RisikoPruefungButtonHinzufuegen(_pruefErg);

                            _FragenKomplexGesundheitErg.KindInfos.Add(_pruefErg);

                            //Muss für Meldung und Bedingung auf Aenderungsabfrage der Risikopruefung
                            // Zeile für Gestrichen Ergebnis ergaenzen
                            var _aufklappbarInfo = _pruefErg.KindInfos.First(_k => _k.Typ == BT_Typ.Art9NurInfoMitExpander);
                            // Sperren-Flag aus EFI auslesen
                            var _sperrFlag = false;
                            // The search stops at the first insured person whose risk check
                            // carries the lock flag. The outline point still to be finished is
                            // taken from that same person.
                            var _vps = GetVersichertePersonen(); ;
                            BT_Gliederungspunkt _vpGlSperre = null;
                            foreach (var _vp in _vps)
                            {
                                var _fraKlListe = SucheErstelleRisikopruefungFuerVP(_vp);

                                if (HatSperrenFlag(_fraKlListe))
                                {
                                    _sperrFlag = true;
                                    _vpGlSperre = SucheGliederungspunktMitOkOhneWeitereAnlegen(_fraKlListe, true);
                                    break;
                                }
                            }

                            // When locked, the expandable info row gets the information mark. The
                            // warning is put just before the button row: with children [VP1, VP2,
                            // Buttons] it lands at index 2.
                            if (_sperrFlag)
                            {
                                _aufklappbarInfo.AddKennzeichen(BT_Kennzeichen.Information);
                                if (_vpGlSperre != null)
                                {
                                    BT_ErfassungsfeldInfo warnHinweis = new BT_ErfassungsfeldInfo()
                                    {
                                        Schluessel = "HinweisUebernehmen",
                                        AnzeigeText = ""
                                    };
                                    warnHinweis.AddHinweis("Bitte beenden Sie zunächst die Erfassung zu " + _vpGlSperre.Text + ". Bestätigen Sie danach Ihre Eingaben mit Übernehmen.");
                                    _FragenKomplexGesundheitErg.KindInfos.Insert(_FragenKomplexGesundheitErg.KindInfos.Count - 1, warnHinweis);
                                }

                            }
                        }

                    }
                }

                // Attachments group. It is prepared even when the health group was not built, and
                // it is added only if some attachments exist.
                var _FragenKomplexSonstigesErg = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragAnlagen", "Anlagen zum Antrag");
                _FragenKomplexSonstigesErg.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
                Boolean _AnlagenEnthalten = false;
                var _vn = TAA.GetVersicherungsnehmerAlsPerson();
                // Attachments for the policyholder are collected separately only when the
                // policyholder is not an insured person. Otherwise the loop below covers
                // them as "Kunde".
                if (!_vpListe.Any(vp => vp.PartnerID == TAA.Versicherungsnehmer.PartnerID) && (_vn != null))
                {
                    // Only the policyholder's first risk check is looked at. A "Sonstige" complex
                    // titled "Gesundheit und Risiko" does not count as attachments.
                    BT_Risikopruefung _rp = null;

                    if (_vn.GetRisikopruefung() != null && (_vn.GetRisikopruefung().Count > 0))
                    {
                        _rp = _vn.GetRisikopruefung()[0];
                        BT_Fragenkomplex _fragenKomplexSonstiges = SucheFragenkomplex(_rp.Fragenkomplex, BT_EnumFragenkomplexArtErweitert.Sonstige);
                        if (_fragenKomplexSonstiges != null && _fragenKomplexSonstiges.Bezeichnung == "Gesundheit und Risiko")
                            _fragenKomplexSonstiges = null;

                        if (_fragenKomplexSonstiges != null)
                        {
                            _AnlagenEnthalten = true;
                            // Fields are built only after the user has answered yes. Otherwise
                            // _AnlagenEnthalten only brings up the yes/no question below.
                            if (Antrag.ZusatzFormulareAusfuellenJN == true)
                            {
                                BT_ErfassungsfeldInfo _VersicherungsnehmerErfe =
                                    BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschrift", "Kunde");

                                // The index counts every element, not only outline points. IDs
                                // such as "Formulare[3]" therefore keep the element's position in
                                // the complex.
                                Int32 elementIndex = 0;
                                foreach (BT_Element _el in _fragenKomplexSonstiges.Element)
                                {
                                    elementIndex++;
                                    if (_el is BT_Gliederungspunkt)
                                    {
                                        String zeitParameternameFuerID = "Formulare[" + elementIndex.ToString() + "]";
                                        List<BT_ErfassungsfeldInfo> _erfeListe = allgAntragOF.GetEfiAusGliederungspunkt((_el as BT_Gliederungspunkt), zeitParameternameFuerID, "", false, true, false, true, true);
                                        _VersicherungsnehmerErfe.KindInfos.AddRange(_erfeListe);
                                    }
                                }
                                _FragenKomplexSonstigesErg.KindInfos.Add(_VersicherungsnehmerErfe);
                            }
                        }
                    }
                }
                // A person who is the policyholder gets a "Kunde" subgroup. Anyone else gets a
                // numbered title, e.g. "2. versicherte Person" followed by the date in brackets.
                // The title becomes "mitversicherte Person" when any product is a basis pension
                // with survivor pension.
                for (Int32 vpIndex = 1; vpIndex <= _vpListe.Count; vpIndex++)
                {
                    var _vpP = _vpListe[vpIndex - 1];
                    BT_ErfassungsfeldInfo _erfeVP;
                    if (_vpP.PartnerID == TAA.Versicherungsnehmer.PartnerID)
                    {
                        _erfeVP = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschrift", "Kunde");
                    }
                    else
                    {
                        string anschriftVP = (vpIndex).ToString() + ". versicherte Person";
                        foreach (var _element in TAA.GetLebenElementarProdukte())
                        {
                            if (_element.HatHinterbliebenenrente() && _element.IstBasisRente())
                            {
                                anschriftVP = "mitversicherte Person";
                                break;
                            }
                        }
                        if (!String.IsNullOrEmpty(_vpP.Geburtsdatum))
                            anschriftVP = anschriftVP + " (" + _vpP.Geburtsdatum_Datum + ")";
                        if (vpIndex == 1)
                            _erfeVP = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftVP", anschriftVP);
                        else
                            _erfeVP = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftVP2", anschriftVP);
                    }
                    if (_vpP.GetRisikopruefung() != null && (_vpP.GetRisikopruefung().Count > 0))
                    {
                        // Here the attachments complex is chosen by type Sonstige and a title
                        // containing "Anlagen". It only counts when it holds at least one outline
                        // point.
                        var _fragenKomplexSonstiges = _vpP.GetRisikopruefung()[0].Fragenkomplex
                                     .FirstOrDefault(f =>
                                     f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige &&
                                     f.Bezeichnung.Contains("Anlagen"));
                        if (_fragenKomplexSonstiges != null && _fragenKomplexSonstiges.Element.OfType<BT_Gliederungspunkt>().Count() > 0)
                        {
                            _AnlagenEnthalten = true;
                            if (Antrag.ZusatzFormulareAusfuellenJN == true)
                            {
                                #region Anlagen Person 1 - Person bis 10
                                var elementIndex = 0;
                                foreach (BT_Element _tmpElement in _fragenKomplexSonstiges.Element)
                                {
                                    elementIndex++;
                                    if (_tmpElement is BT_Gliederungspunkt)
                                    {
                                        var zeitParameternameFuerID = "Formulare[" + elementIndex.ToString() + "]";
                                        var parameternamefuerID = "VP" + vpIndex.ToString();


                                        // The "rechneMich" flag is read from the complex's first
                                        // element only and then applied to every outline point in
                                        // it.
                                        Boolean _rechneMich = _fragenKomplexSonstiges.Element[0].TechnischeInfo.Where(_t => _t.ID == "rechneMich").Any();
                                        List<BT_ErfassungsfeldInfo> _erfeVPAnlagen = allgAntragOF.GetEfiAusGliederungspunkt(
                                            _tmpElement as BT_Gliederungspunkt, zeitParameternameFuerID, parameternamefuerID, _rechneMich, true, false, true, true);
                                        _erfeVP.KindInfos.AddRange(_erfeVPAnlagen);
                                    }
                                }
                                #endregion Anlagen Person 1 - Person bis 10
                                _erfeVP.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
                                _FragenKomplexSonstigesErg.KindInfos.Add(_erfeVP);
                            }
                        }
                    }
                }

                // The yes/no question goes to index 0 of the group. When it is already answered,
                // the field is marked as needing an update. Otherwise a condition on the group
                // asks for an update once the answer is true.
                if (_AnlagenEnthalten)
                {
                    var anlageJN_Efi = new BT_ErfassungsfeldInfo<Boolean?>()
                    {
                        Schluessel = "AnlagenErfassenJN",
                        AnzeigeText = "Erforderliche Formulare ausfüllen?",
                        PflichtFeld = true,
                        Wert = Antrag.ZusatzFormulareAusfuellenJN,
                    };
                    if (Antrag.ZusatzFormulareAusfuellenJN != null)
                        anlageJN_Efi.UpdateNoetig = true;
                    else
                    {
                        List<BT_EfiBedingung> listeAnlagenUpdateNoetig = new List<BT_EfiBedingung>()
                        {
                            new BT_EfiBedingung("AnlagenErfassenJN", BT_Zugriff.Wert, BT_Vergleich.Gleich, true)
                        };
                        BT_BedingungGenerator _updateNoetigBed = BT_BedingungFabrik.AddUpdateNoetig(BT_Verknuepfung.Und, listeAnlagenUpdateNoetig, "AnlagenErfassenJN");
                        _FragenKomplexSonstigesErg.AddBedingung(_updateNoetigBed);
                    }
                    _FragenKomplexSonstigesErg.KindInfos.Insert(0, anlageJN_Efi);
                    personenInfos.Add(_FragenKomplexSonstigesErg);
                    // The group stays hidden while the first check has no result and the question
                    // has no answer.
                    var _ersteAp = Antrag.GetErsteAntragspruefung();
                    if (_ersteAp != null && _ersteAp.Pruefergebnis == null)
                    {
                        if (anlageJN_Efi.Wert == null)
                        {
                            _FragenKomplexSonstigesErg.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
                        }
                    }
                }

                // A pre-inquiry whose check already has a result gets a "Weiteres Vorgehen" group
                // with the protocol fields and the request fields, provided the combo has no
                // "Fehler" child.
                if (_ap != null)
                {
                    if (_ap.Voranfrage == true)
                    {
                        if (!_antragsart.KindInfos.Any(k => k.Schluessel == "Fehler") && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
                        {
                            BT_Antragspruefung _apErgebnis = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                            if (_apErgebnis != null && _apErgebnis.Pruefergebnis != null && _apErgebnis.Pruefergebnis != null)
                            {
                                BT_ErfassungsfeldInfo _weiteresVorgehenInfos = BT_ErfassungsfeldFabrik.InfoOberpunkt("WeiteresVorgehen", "Weiteres Vorgehen");
                                _weiteresVorgehenInfos.AddKennzeichen(BT_Kennzeichen.KopfDuennerStrich);
                                _weiteresVorgehenInfos.KindInfos.AddRange(GetErfassungsfelderProtokoll());
                                _weiteresVorgehenInfos.KindInfos.AddRange(GetErfassungsfelderAnfrageGD());
                                personenInfos.Add(_weiteresVorgehenInfos);
                            }
                        }
                    }
                }
                #endregion Gesundheitsfragan
            }
            else
            {
                //--------------------------------------
                // keine Gesundheitsfragen gefordert
                BT_ErfassungsfeldInfo _keineGesundheitsfragenNoetigInfo = new BT_ErfassungsfeldInfo()
                {
                    Schluessel = "KeineGesundheitsfragenNoetig",
                    AnzeigeText = "Für diesen Tarif sind keine Gesundheitsfragen zu beantworten."
                };
                // Tariff without health questions: only the notice in the person-data group. Any
                // earlier check result is cleared.
                _keineGesundheitsfragenNoetigInfo.AddTo(persoenInfo);
                _ap = Antrag.GetErsteAntragspruefung();
                if (_ap != null)
                {
                    _ap.Pruefergebnis = null;
                }
            }

            // Final pass over the top-level groups only. The early return after an unaccepted
            // instruction never reaches it.
            foreach (BT_ErfassungsfeldInfo _efi in personenInfos)
            {
                SetAufklappen(_efi);
            }

            return personenInfos;
        }
    }
}
